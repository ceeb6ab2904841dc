using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.PelleDor;

// A form hosting the analog clock control.
static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        var form = new Form { Text = "PelleDor.Clock", ClientSize = new Size(340, 340) };
        var clock = new System.Windows.Forms.PelleDor.Clock { ShowAdvertisementTip = true };
        form.Controls.Add(clock);
        // ClockTick comes from the clock's own thread, which may tick once more while the form closes.
        clock.ClockTick += (sender, e) =>
        {
            if (form.IsHandleCreated)
                form.BeginInvoke((Action)(() => form.Text = e.CurrentDateTime.ToLongTimeString()));
        };
        // The clock takes a new size only while visible.
        form.Shown += (sender, e) =>
        {
            clock.Dock = DockStyle.Fill;
            clock.Start();
        };
        form.FormClosing += (sender, e) => clock.Stop();
        Application.Run(form);
    }
}
