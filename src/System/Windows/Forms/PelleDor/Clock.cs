using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Threading;
using System.Diagnostics;

namespace System.Windows.Forms.PelleDor
{
	/// <summary>
	/// Summary description for Clock.
	/// </summary>
	[ToolboxBitmap(typeof(Clock))]
	[Designer(typeof(ClockDesigner))]
	[DefaultProperty("ClockText")]
	[DefaultEvent("ClockTick")]
	[ToolboxItem(true)]
	public partial class Clock : UserControl
	{
		// define some constants
		private const double SHADOWOFFSETSCALE = 0.01775147928994083;

		private double clockRadius;
		private int advTipOpacity = 0;
		private int maxAdvTipOpacity = 180;
		private string clockText = "www.clockvendor.example/DAQ";
		private string webPageAddress = "www.clockvendor.example";
		private string advTipText = "Get a DAQ!";
		private bool firstTick = false;
		private bool clockRunning = false;
		private bool showAdvTip = false;

		private Rectangle advTipRectangle;

		private DateTime lastDateTime;
		private Thread clockThread;

		private ClockFace clockFace;
		private HourHand hourHand;
		private MinuteHand minuteHand;
		private SecondHand secondHand;

		private HourHand hourHandShadow;
		private MinuteHand minuteHandShadow;
		private SecondHand secondHandShadow;

		private Rectangle shadowRectangle;
		
		private FontFamily clockTextFontFamily = new FontFamily("Arial");
		private FontStyle clockTextFontStyle = FontStyle.Bold;

		private Timer showPageTimer;
		private Timer hidePageTimer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This is the constructor.
		/// </summary>
		public Clock()
		{
			InitializeComponent();

			// Transparent back color needs this style set first, or assigning it throws.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			this.BackColor = Color.Transparent;

			// Calculate the clock radius
			double clockRadiusCandidate
				= base.Width < base.Height ? (base.Width - 1) / 2.00 : (base.Height - 1) / 2.00;
			// Radius is clamped to at least 1 so tiny controls still have a usable hit-test
			// circle.
			clockRadius = clockRadiusCandidate > 1.00 ? clockRadiusCandidate : 1.00;
			firstTick = false;

			// Styles
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

			Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A running clock thread would keep the process alive and go on using the control.
				if(clockRunning)
					Stop();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.showPageTimer = new System.Windows.Forms.Timer(this.components);
			this.hidePageTimer = new System.Windows.Forms.Timer(this.components);
			// 
			// showPageTimer
			// 
			this.showPageTimer.Interval = 15;
			this.showPageTimer.Tick += new System.EventHandler(this.showPageTimer_Tick);
			// 
			// hidePageTimer
			// 
			this.hidePageTimer.Interval = 15;
			this.hidePageTimer.Tick += new System.EventHandler(this.hidePageTimer_Tick);
			// 
			// Clock
			// 
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "Clock";
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseMove);
			this.MouseLeave += new System.EventHandler(this.Clock_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseDown);

		}

		/// <summary>
		/// Indicates whether the clock is running.
		/// </summary>
		[Browsable(false)]
		public bool Running
		{
			get
			{
				return clockRunning;
			}
		}

		/// <summary>
		/// Specify the text to show in the clock.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("www.clockvendor.example/DAQ")]
		[Description("Specify the text to show in the clock.")]
		public string ClockText
		{
			get
			{
				return this.clockText;
			}
			set
			{
				this.clockText = value;
				InitializeClockFaceAndHands();
				Invalidate();
			}
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		[Description("Determines whether to show the advertisement tip.")]
		[Bindable(true)]
		public bool ShowAdvertisementTip
		{
			get
			{
				return showAdvTip;
			}
			set
			{
				showAdvTip = value;
			}
		}

		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("Get a DAQ!")]
		[Description("The text shown on the advertisement tip.")]
		public string AdvertisementText
		{
			get
			{
				return advTipText;
			}
			set
			{
				advTipText = value;
			}
		}

		[Bindable(true)]
		[Category("Appearance")]
		[DefaultValue("www.clockvendor.example")]
		[Description("The homepage URL to open when the advertisement tip is clicked.")]
		public string WebAddress
		{
			get
			{
				return webPageAddress;
			}
			set
			{
				webPageAddress = value;
			}
		}

		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				clockTextFontFamily = new FontFamily(value.Name);
				clockTextFontStyle = value.Bold ? FontStyle.Bold : FontStyle.Regular;
				InitializeClockFaceAndHands();
				Invalidate();
			}
		}
		
		/// <summary>
		/// This is the ClockTick event
		/// </summary>
		[Bindable(true)]
		[Category("Behavior")]
		[Description("Occurs when the clock ticks.")]
		public event ClockTickEventHandler ClockTick;

		/// <summary>
		/// Called on the clock thread, this raises ClockTick on the control's own thread once the
		/// control has a window; a tick that reaches that thread after Stop is dropped.
		/// </summary>
		protected virtual void OnClockTick(ClockTickEventArgs e)
		{
			if(InvokeRequired)
				Invoke(new Action<ClockTickEventArgs>(OnClockTick), e);
			else if(clockRunning && ClockTick != null)
				ClockTick(this, e);
		}

		/// <summary>
		/// Start the clock.
		/// </summary>
		public void Start()
		{
			// A second Start leaves the running clock thread as it is.
			if(clockRunning)
				return;
			clockRunning = true;
			// The clock loop runs on a separate thread; FreshClockTime and OnClockTick hand its
			// work to the control's thread.
			clockThread = new Thread(new ThreadStart(this.RedrawClock));
			clockThread.Start();
		}

		/// <summary>
		/// Stop the clock.
		/// </summary>
		public void Stop()
		{
			// Throws if Start was never called.
			clockThread.Abort();
			clockRunning = false;
		}

		/// <summary>
		/// Redraw the clock immediately only once.
		/// </summary>
		public void Redraw()
		{
			FreshClockTime(DateTime.Now);
		}

		/// <summary>
		/// Redraw the clock
		/// </summary>
		private void RedrawClock()
		{
			// Polls every 100 ms and acts only when the second changes, so a tick runs at most 100
			// ms late.
			while(true)
			{
                DateTime clockDateTime = DateTime.Now;

				// The first pass always draws and ticks, so the hands show immediately after
				// Start.
				if(firstTick)
				{
					if(lastDateTime.Second != clockDateTime.Second)
					{
						lastDateTime = clockDateTime;
						FreshClockTime(clockDateTime);
						OnClockTick(new ClockTickEventArgs(clockDateTime));
					}
				}
				else
				{
					lastDateTime = clockDateTime;
					FreshClockTime(clockDateTime);
					OnClockTick(new ClockTickEventArgs(clockDateTime));
					firstTick = true;
				}

				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Shadows and hands must have been created before this is called, or it throws on a null
		/// reference. From the clock thread the hands are turned on the control's own thread, so
		/// OnPaint never draws them half turned.
		/// </summary>
		private void FreshClockTime(DateTime now)
		{
			if(InvokeRequired)
			{
				Invoke(new Action<DateTime>(FreshClockTime), now);
				return;
			}
			hourHandShadow.Transform(now);
			minuteHandShadow.Transform(now);
			secondHandShadow.Transform(now);

			hourHand.Transform(now);
			minuteHand.Transform(now);
			secondHand.Transform(now);

			// Invalidate(false) skips the child controls and only marks this control for
			// repainting.
			Invalidate(false);
		}

		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint(e);

			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Shadows are drawn before the hands so the hands cover them.
			clockFace.Draw(e.Graphics);

			hourHandShadow.Draw(e.Graphics);
			minuteHandShadow.Draw(e.Graphics);
			secondHandShadow.Draw(e.Graphics);

			hourHand.Draw(e.Graphics);
			minuteHand.Draw(e.Graphics);
			secondHand.Draw(e.Graphics);

			PaintAdvertisementTip(e.Graphics);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Face and hands are rebuilt only while visible; a clock resized while hidden gets
			// them rebuilt when it becomes visible (OnVisibleChanged).
			if(this.Visible)
			{
				InitializeClockFaceAndHands();
				if(!firstTick) 
					Invalidate();
		 

				// Calculate the clock radius
				double clockRadiusCandidate
					= base.Width < base.Height ? (base.Width - 1) / 2.00 : (base.Height - 1) / 2.00;
				clockRadius = clockRadiusCandidate > 1.00 ? clockRadiusCandidate : 1.00;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(this.Visible)
				OnResize(e);
		}

		private void Clock_MouseMove(object sender, MouseEventArgs e) 
		{
			if(this.showAdvTip)
			{
				// Determines whether the cursor is in the display region
				if(Math.Sqrt(((int)clockRadius - e.X) * ((int)clockRadius - e.X) + ((int)clockRadius - e.Y) * ((int)clockRadius - e.Y)) < clockRadius)
				{
					hidePageTimer.Enabled = false;
					showPageTimer.Enabled = true;
				}
				else
				{
					showPageTimer.Enabled = false;
					hidePageTimer.Enabled = true;
				}

				// Determines whether the cursor is over the ad region
				if(e.X > advTipRectangle.Left && e.X < advTipRectangle.Right 
					&& e.Y > advTipRectangle.Top && e.Y < advTipRectangle.Bottom)
					this.Cursor = System.Windows.Forms.Cursors.Hand;
				else
					this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void Clock_MouseDown(object sender, MouseEventArgs e) 
		{
			if(this.showAdvTip)
			{
				// Determines whether the user has clicked the ad region
				if(this.Cursor == Cursors.Hand)
				{
					ProcessStartInfo pInfo = new ProcessStartInfo("IExplore.exe");
					// Quotes are stripped and the address wrapped in quotes so it reaches the
					// browser as one argument; null becomes an empty argument.
					pInfo.Arguments = "\"" + (webPageAddress ?? string.Empty).Replace("\"", string.Empty) + "\"";
					Process process = new Process();
					process.StartInfo = pInfo;
					process.Start();
					process.Dispose();
				}
			}
		}

		private void Clock_MouseLeave(object sender, EventArgs e) 
		{
			if(this.showAdvTip)
			{
				showPageTimer.Enabled = false;
				hidePageTimer.Enabled = true;
			}
		}

		private void showPageTimer_Tick(object sender, System.EventArgs e)
		{
			// Fades in 16 per 15 ms tick up to 180; the last step is cut short, so 180 is reached
			// exactly after 12 ticks.
			int step = 16;

			if(advTipOpacity + step > maxAdvTipOpacity)
			{
				step = maxAdvTipOpacity - advTipOpacity;
			}

			if(advTipOpacity < maxAdvTipOpacity)
			{
				advTipOpacity += step;
				Invalidate();
			}
			else
			{
				showPageTimer.Enabled = false;
			}
		}

		private void hidePageTimer_Tick(object sender, System.EventArgs e)
		{
			int step = 16;

			// The final step is trimmed so opacity never drops below 0.
			if(advTipOpacity - step < 0)
			{
				step = advTipOpacity;
			}

			if(advTipOpacity > 0)
			{
				advTipOpacity -= step;
				Invalidate();
			}
			else
			{
				hidePageTimer.Enabled = false;
			}
		}
	}
}
