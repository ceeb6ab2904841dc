/*
 * Models one clock hand as a GraphicsPath filled in a single colour. A concrete hand's constructor
 * builds its shape pointing straight up from the clock's middle and keeps a copy as a template.
 * Transform turns a time into an angle and calls Rotate, which replaces the current path with a
 * freshly rotated clone of that template. Draw fills whichever path is current, and HourHand
 * supplies a pointed bar with a hub disc.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.PelleDor
{
	/// <summary>
	/// Summary description for Hand.
	/// </summary>
	public abstract class Hand
	{
		/// <summary>
		/// Placeholder values that the constructor always overwrites.
		/// </summary>
		protected int clockAreaMiddleX = 150;
		protected int clockAreaMiddleY = 150;
		protected int clockAreaHalfEdgeLength = 150;

		/// <summary>
		/// Path as last rotated. It starts as the upright shape and is replaced by each Rotate.
		/// </summary>
		protected GraphicsPath clockHandGraphicsPath;
		public GraphicsPath HandGraphicsPath
		{
			get
			{
				return clockHandGraphicsPath;
			}
		}

		/// <summary>
		/// Upright template. The subclass constructor sets it after building the shape, and Rotate
		/// needs it to be non-null.
		/// </summary>
		protected GraphicsPath clockHandGraphicsPathBase;
		protected Color clockHandColor;

		public Hand(Rectangle clockRectangle, Color handColor)
		{
			int clockRectangleEdgeLength = 
				clockRectangle.Width < clockRectangle.Height 
				? clockRectangle.Width - 1 
				: clockRectangle.Height - 1;

			clockAreaMiddleX = clockRectangleEdgeLength / 2 + clockRectangle.X;
			clockAreaMiddleY = clockRectangleEdgeLength / 2 + clockRectangle.Y;
			clockAreaHalfEdgeLength = clockRectangleEdgeLength / 2;
			clockHandColor = handColor;
			// Winding fill makes the overlapping bar and hub disc fill as one solid shape;
			// alternate fill would leave their overlap empty.
			clockHandGraphicsPath = new GraphicsPath(FillMode.Winding);
			clockHandGraphicsPathBase = null;
		}

		public abstract void Transform(DateTime currentDateTime);

		public virtual void Draw(Graphics g)
		{
			using(SolidBrush sb = new SolidBrush(clockHandColor))
			{
				g.FillPath(sb, clockHandGraphicsPath);
			}
		}

		/// <summary>
		/// The angle is in degrees, turning clockwise on screen, with 0 at 12 o'clock. Each call
		/// starts from the template, so successive rotations do not add up.
		/// </summary>
		public void Rotate(double angle)
		{
			if(clockHandGraphicsPath != null)
			{
				clockHandGraphicsPath.Dispose();
				clockHandGraphicsPath = null;
			}

			clockHandGraphicsPath = clockHandGraphicsPathBase.Clone() as GraphicsPath;
			using(Matrix m = new Matrix())
			{
				m.RotateAt((float)angle, new PointF(clockAreaMiddleX, clockAreaMiddleY));
				clockHandGraphicsPath.Transform(m);
			}
		}
	}

	/// <summary>
	/// This is the hour hand.
	/// </summary>
	public class HourHand : Hand
	{
		// define some constants
		private const double HOURHAND_LENGTHSCALE = 0.4940828402366864;
		private const double HOURHAND_HALFWIDTHSCALE = 0.026627218934911243;
		private const double HOURHAND_CIRCLERADIUSSCALE = 0.047337278106508875;

		public HourHand(Rectangle clockRectangle, Color handColor) : base(clockRectangle, handColor)
		{
			// With a half edge of 100, the length is 49, the half width 2 and the hub radius 4.
			int handLength = (int)(clockAreaHalfEdgeLength * HOURHAND_LENGTHSCALE);
			int realHandLength = handLength > 1 ? handLength : 1;

			int halfHandWidth = (int)(clockAreaHalfEdgeLength * HOURHAND_HALFWIDTHSCALE);
			int realHalfHandWidth = halfHandWidth > 1 ? halfHandWidth : 1;

			// The outline runs up the left side, to the tip, down the right side and back along
			// the base.
			clockHandGraphicsPath.AddLine(clockAreaMiddleX - realHalfHandWidth, clockAreaMiddleY, clockAreaMiddleX - realHalfHandWidth, clockAreaMiddleY - realHandLength + realHalfHandWidth);
			Point[] linePoints = 
			{
				new Point(clockAreaMiddleX, clockAreaMiddleY - realHandLength),
				new Point(clockAreaMiddleX + realHalfHandWidth, clockAreaMiddleY - realHandLength + realHalfHandWidth),
				new Point(clockAreaMiddleX + realHalfHandWidth, clockAreaMiddleY),
				new Point(clockAreaMiddleX - realHalfHandWidth, clockAreaMiddleY)
			};
			clockHandGraphicsPath.AddLines(linePoints);

			int circleRadiusWidth = (int)(clockAreaHalfEdgeLength * HOURHAND_CIRCLERADIUSSCALE);
			int realCircleRadiusWidth = circleRadiusWidth > 1 ? circleRadiusWidth : 1;

			Rectangle gpRect = new Rectangle(
				clockAreaMiddleX - realCircleRadiusWidth, 
				clockAreaMiddleY - realCircleRadiusWidth, 
				2 * realCircleRadiusWidth, 
				2 * realCircleRadiusWidth);
			clockHandGraphicsPath.AddEllipse(gpRect);
			clockHandGraphicsPathBase = clockHandGraphicsPath.Clone() as GraphicsPath;
		}

		/// <summary>
		/// Display the time
		/// </summary>
		/// <param name="currentDateTime"></param>
		public override void Transform(DateTime currentDateTime)
		{
			// Hours above 12 lose 12, and the minutes add a fraction. For example, 15:30 gives
			// 3.5, and at 30 degrees per hour that is 105 degrees. Hour 0 gives 0 and hour 12
			// gives 360, which is the same position.
			double angleInHour = 
				(currentDateTime.Hour > 12 ? currentDateTime.Hour - 12 : currentDateTime.Hour) 
				+ currentDateTime.Minute / 60.0;
			double angle = angleInHour / 12.00 * 360.00;

			Rotate(angle);
		}
	}
}
