using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Clock {
	public partial class Page : Canvas {
		/// <summary>
		/// Each lookup yields null if no element has that name or its type differs, since "as"
		/// never throws.
		/// </summary>
		private void InitializeComponent() {
			Minutes = this.FindName("Minutes") as Polygon;
			MinutesAngle = this.FindName("MinutesAngle") as RotateTransform;
			Hours = this.FindName("Hours") as Polygon;
			HoursAngle = this.FindName("HoursAngle") as RotateTransform;
			Seconds = this.FindName("Seconds") as Line;
			SecondsAngle = this.FindName("SecondsAngle") as RotateTransform;
		}
		/// <summary>
		/// Fields stay null until this load handler runs InitializeComponent.
		/// </summary>
		public void Page_Loaded(object o, EventArgs e) {
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
