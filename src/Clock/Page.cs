/*
 * Sets each clock hand's animation to start at the current local time. InitializeComponent must
 * run first, because it looks up the hands, transforms and animations by name; Page_Loaded then
 * writes the start and end angles into the three animations.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Clock {
	public partial class Page : Canvas {
		public Page() {
		}

		private Polygon Minutes;
		private RotateTransform MinutesAngle;
		private Polygon Hours;
		private RotateTransform HoursAngle;
		private Line Seconds;
		private RotateTransform SecondsAngle;

		protected virtual DoubleAnimation hourAnimation { get; set; }

		protected virtual DoubleAnimation minuteAnimation { get; set; }

		protected virtual DoubleAnimation secondAnimation { get; set; }

		protected virtual RotateTransform hourHandTransform { get; set; }

		protected virtual Path MinuteHand { get; set; }

		protected virtual RotateTransform minuteHandTransform { get; set; }

		protected virtual Path SecondHand { get; set; }

		protected virtual RotateTransform secondHandTransform { get; set; }

		private void InitializeComponent() {
			Minutes = this.FindName("Minutes") as Polygon;
			MinutesAngle = this.FindName("MinutesAngle") as RotateTransform;
			Hours = this.FindName("Hours") as Polygon;
			HoursAngle = this.FindName("HoursAngle") as RotateTransform;
			Seconds = this.FindName("Seconds") as Line;
			SecondsAngle = this.FindName("SecondsAngle") as RotateTransform;
			hourAnimation = FindName("hourAnimation") as DoubleAnimation;
			minuteAnimation = FindName("minuteAnimation") as DoubleAnimation;
			secondAnimation = FindName("secondAnimation") as DoubleAnimation;
			hourHandTransform = FindName("hourHandTransform") as RotateTransform;
			MinuteHand = FindName("MinuteHand") as Path;
			minuteHandTransform = FindName("minuteHandTransform") as RotateTransform;
			SecondHand = FindName("SecondHand") as Path;
			secondHandTransform = FindName("secondHandTransform") as RotateTransform;
		}
		/// <summary>
		/// If FindName finds no match, or finds an element of another type, the field stays null
		/// and setting From below throws a NullReferenceException.
		/// </summary>
		public void Page_Loaded(object o, EventArgs e) {
			// Required to initialize variables
			InitializeComponent();

			DateTime currentTime = Microsoft.VisualBasic.DateAndTime.Now;

			// Each hour is 30 degrees and each minute adds half a degree, plus a 180-degree
			// offset; for example, 3:30 gives 90 + 15 + 180 = 285.
			double hourFrom = currentTime.Hour / 12.0 * 360.0 + currentTime.Minute / 2.0 + 180.0;
			double minuteFrom = currentTime.Minute / 60.0 * 360.0 + 180.0;
			double secondFrom = currentTime.Second / 60.0 * 360.0 + 180.0;

			hourAnimation.From = hourFrom;
			// Ending 360 degrees later makes the animation sweep exactly one full turn from the
			// start angle.
			hourAnimation.To = hourFrom + 360.0;

			minuteAnimation.From = minuteFrom;
			minuteAnimation.To = minuteFrom + 360.0;

			secondAnimation.From = secondFrom;
			secondAnimation.To = secondFrom + 360.0;
		}
	}
}
