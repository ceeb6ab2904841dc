using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Clock.My;

namespace Clock
{
    [DesignerGenerated]
    public partial class Form1 : Form
    {
        private Color tempColor;
        private Point mousePoint;
        private IContainer components;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("Timer1")]
        private Timer _Timer1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ContextMenuStrip1")]
        private ContextMenuStrip _ContextMenuStrip1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ShowDateTimeInUTCToolStripMenuItem")]
        private ToolStripMenuItem _ShowDateTimeInUTCToolStripMenuItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolStripSeparator1")]
        private ToolStripSeparator _ToolStripSeparator1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("FontToolStripMenuItem")]
        private ToolStripMenuItem _FontToolStripMenuItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("BackcolorToolStripMenuItem")]
        private ToolStripMenuItem _BackcolorToolStripMenuItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("FontDialog1")]
        private FontDialog _FontDialog1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolStripSeparator2")]
        private ToolStripSeparator _ToolStripSeparator2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ExitToolStripMenuItem")]
        private ToolStripMenuItem _ExitToolStripMenuItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolStripMenuItem1")]
        private ToolStripMenuItem _ToolStripMenuItem1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ColorDialog1")]
        private ColorDialog _ColorDialog1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [AccessedThroughProperty("ToolStripMenuItem2")]
        private ToolStripMenuItem _ToolStripMenuItem2;
        #region Windows Form Designer generated code

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // This procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Label1 = new Label();
            ContextMenuStrip1 = new ContextMenuStrip(components);
            ShowDateTimeInUTCToolStripMenuItem = new ToolStripMenuItem();
            ToolStripSeparator1 = new ToolStripSeparator();
            FontToolStripMenuItem = new ToolStripMenuItem();
            BackcolorToolStripMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem2 = new ToolStripMenuItem();
            ToolStripSeparator2 = new ToolStripSeparator();
            ToolStripMenuItem1 = new ToolStripMenuItem();
            ExitToolStripMenuItem = new ToolStripMenuItem();
            Timer1 = new Timer(components);
            FontDialog1 = new FontDialog();
            ColorDialog1 = new ColorDialog();
            ContextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.BackColor = MySettings.Default.Backcolor;
            Label1.ContextMenuStrip = ContextMenuStrip1;
            Label1.DataBindings.Add(new Binding("Font", MySettings.Default, "Font", true, DataSourceUpdateMode.OnPropertyChanged));
            Label1.DataBindings.Add(new Binding("ForeColor", MySettings.Default, "Forecolor", true, DataSourceUpdateMode.OnPropertyChanged));
            Label1.DataBindings.Add(new Binding("BackColor", MySettings.Default, "Backcolor", true, DataSourceUpdateMode.OnPropertyChanged));
            Label1.Font = MySettings.Default.Font;
            Label1.ForeColor = MySettings.Default.Forecolor;
            Label1.Location = new Point(0, 0);
            Label1.Name = "Label1";
            Label1.Size = new Size(48, 18);
            Label1.TabIndex = 0;
            Label1.Text = "Clock";
            Label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ContextMenuStrip1
            // 
            ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { ShowDateTimeInUTCToolStripMenuItem, ToolStripSeparator1, FontToolStripMenuItem, BackcolorToolStripMenuItem, ToolStripMenuItem2, ToolStripSeparator2, ToolStripMenuItem1, ExitToolStripMenuItem });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new Size(198, 170);
            // 
            // ShowDateTimeInUTCToolStripMenuItem
            // 
            ShowDateTimeInUTCToolStripMenuItem.Checked = MySettings.Default.ShowUTC;
            ShowDateTimeInUTCToolStripMenuItem.CheckOnClick = true;
            ShowDateTimeInUTCToolStripMenuItem.Name = "ShowDateTimeInUTCToolStripMenuItem";
            ShowDateTimeInUTCToolStripMenuItem.Size = new Size(197, 22);
            ShowDateTimeInUTCToolStripMenuItem.Text = "Show Date/Time in UTC";
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(194, 6);
            // 
            // FontToolStripMenuItem
            // 
            FontToolStripMenuItem.Name = "FontToolStripMenuItem";
            FontToolStripMenuItem.Size = new Size(197, 22);
            FontToolStripMenuItem.Text = "Font && forecolor";
            // 
            // BackcolorToolStripMenuItem
            // 
            BackcolorToolStripMenuItem.Name = "BackcolorToolStripMenuItem";
            BackcolorToolStripMenuItem.Size = new Size(197, 22);
            BackcolorToolStripMenuItem.Text = "Backcolor";
            // 
            // ToolStripMenuItem2
            // 
            ToolStripMenuItem2.Checked = MySettings.Default.Glassform;
            ToolStripMenuItem2.CheckOnClick = true;
            ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            ToolStripMenuItem2.Size = new Size(197, 22);
            ToolStripMenuItem2.Text = "Glass form";
            // 
            // ToolStripSeparator2
            // 
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new Size(194, 6);
            // 
            // ToolStripMenuItem1
            // 
            ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            ToolStripMenuItem1.Size = new Size(197, 22);
            ToolStripMenuItem1.Text = "Clock ver2.01";
            // 
            // ExitToolStripMenuItem
            // 
            ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            ExitToolStripMenuItem.Size = new Size(197, 22);
            ExitToolStripMenuItem.Text = "Exit";
            // 
            // Timer1
            // 
            Timer1.Interval = 1000;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(7.0f, 15.0f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gray;
            ClientSize = new Size(261, 117);
            ControlBox = false;
            Controls.Add(Label1);
            DataBindings.Add(new Binding("Location", MySettings.Default, "LocationMainform", true, DataSourceUpdateMode.OnPropertyChanged));
            Font = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.None;
            Location = MySettings.Default.LocationMainform;
            Margin = new Padding(3, 4, 3, 4);
            Name = "Form1";
            TopMost = true;
            TransparencyKey = Color.Gray;
            ContextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                MouseEventHandler eventHandler = new MouseEventHandler(Label1_MouseDown);
                MouseEventHandler eventHandler1 = new MouseEventHandler(Label1_MouseMove);
                Label label = _Label1;
                if (label is object)
                {
                    label.MouseDown -= eventHandler;
                    label.MouseMove -= eventHandler1;
                }

                _Label1 = value;
                label = _Label1;
                if (label is object)
                {
                    label.MouseDown += eventHandler;
                    label.MouseMove += eventHandler1;
                }
            }
        }

        internal virtual Timer Timer1
        {
            get
            {
                return _Timer1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(Timer1_Tick);
                if (_Timer1 is object)
                {
                    _Timer1.Tick -= eventHandler;
                }

                _Timer1 = value;
                if (_Timer1 is object)
                {
                    _Timer1.Tick += eventHandler;
                }
            }
        }

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            get
            {
                return _ContextMenuStrip1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        internal virtual ToolStripMenuItem ShowDateTimeInUTCToolStripMenuItem
        {
            get
            {
                return _ShowDateTimeInUTCToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(ShowDateTimeInUTCToolStripMenuItem_Click);
                if (_ShowDateTimeInUTCToolStripMenuItem is object)
                {
                    _ShowDateTimeInUTCToolStripMenuItem.Click -= eventHandler;
                }

                _ShowDateTimeInUTCToolStripMenuItem = value;
                if (_ShowDateTimeInUTCToolStripMenuItem is object)
                {
                    _ShowDateTimeInUTCToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator1
        {
            get
            {
                return _ToolStripSeparator1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }

        internal virtual ToolStripMenuItem FontToolStripMenuItem
        {
            get
            {
                return _FontToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(FontToolStripMenuItem_Click);
                if (_FontToolStripMenuItem is object)
                {
                    _FontToolStripMenuItem.Click -= eventHandler;
                }

                _FontToolStripMenuItem = value;
                if (_FontToolStripMenuItem is object)
                {
                    _FontToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        internal virtual ToolStripMenuItem BackcolorToolStripMenuItem
        {
            get
            {
                return _BackcolorToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(BackcolorToolStripMenuItem_Click);
                if (_BackcolorToolStripMenuItem is object)
                {
                    _BackcolorToolStripMenuItem.Click -= eventHandler;
                }

                _BackcolorToolStripMenuItem = value;
                if (_BackcolorToolStripMenuItem is object)
                {
                    _BackcolorToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        internal virtual FontDialog FontDialog1
        {
            get
            {
                return _FontDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _FontDialog1 = value;
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator2
        {
            get
            {
                return _ToolStripSeparator2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator2 = value;
            }
        }

        internal virtual ToolStripMenuItem ExitToolStripMenuItem
        {
            get
            {
                return _ExitToolStripMenuItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(ExitToolStripMenuItem_Click);
                if (_ExitToolStripMenuItem is object)
                {
                    _ExitToolStripMenuItem.Click -= eventHandler;
                }

                _ExitToolStripMenuItem = value;
                if (_ExitToolStripMenuItem is object)
                {
                    _ExitToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        internal virtual ToolStripMenuItem ToolStripMenuItem1
        {
            get
            {
                return _ToolStripMenuItem1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripMenuItem1 = value;
            }
        }

        internal virtual ColorDialog ColorDialog1
        {
            get
            {
                return _ColorDialog1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ColorDialog1 = value;
            }
        }

        internal virtual ToolStripMenuItem ToolStripMenuItem2
        {
            get
            {
                return _ToolStripMenuItem2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(ToolStripMenuItem2_Click);
                if (_ToolStripMenuItem2 is object)
                {
                    _ToolStripMenuItem2.Click -= eventHandler;
                }

                _ToolStripMenuItem2 = value;
                if (_ToolStripMenuItem2 is object)
                {
                    _ToolStripMenuItem2.Click += eventHandler;
                }
            }
        }

        #endregion
    }
}
