/*
 * Hosts the Clock control filling a 340x340 form. It starts when the form is shown, stops as the
 * form closes, and each tick writes the long time into the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.PelleDor;

// A form hosting the analog clock control.
static class Program
{
    /// <summary>
    /// Windows Forms requires a single-threaded apartment main thread.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        var form = new Form { Text = "PelleDor.Clock", ClientSize = new Size(340, 340) };
        var clock = new System.Windows.Forms.PelleDor.Clock { Dock = DockStyle.Fill, ShowAdvertisementTip = true };
        form.Controls.Add(clock);
        // ClockTick comes on the form's thread.
        clock.ClockTick += (sender, e) => form.Text = e.CurrentDateTime.ToLongTimeString();
        form.Shown += (sender, e) => clock.Start();
        form.FormClosing += (sender, e) => clock.Stop();
        Application.Run(form);
    }
}
