/*
 * Paints a static analog clock face once into an off-screen bitmap and then copies that bitmap
 * onto a Graphics each time Draw is called. The constructor derives a square edge length, a middle
 * point and a half edge length from the rectangle. DrawBmp then paints the background, 60 scale
 * marks, the layered outer rim and the inner concentric discs in that order, each layer over the
 * ones before it. Every size is the half edge length times a fixed ratio, truncated to int and
 * mostly clamped to at least 1, so the face scales with the control. Within this class DrawBmp
 * runs only from the constructor, so a new rectangle needs a new ClockFace.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.PelleDor
{
	/// <summary>
	/// Indicates the clock face.
	/// </summary>
	public class ClockFace
	{
		// define some constants
		private const double CLOCKFACE_CIRCLEONERADIUSSCALE = 0.6686390532544378;
		private const double CLOCKFACE_CIRCLETWORADIUSSCALE = 0.6449704142011834;
		private const double CLOCKFACE_CIRCLETHREERADIUSSCALE = 0.5088757396449705;
		private const double CLOCKFACE_EDGECIRCLERADIUSSCALE = 0.0650887573964497;
		private const double CLOCKFACE_LONGSCALELENGTHSCALE = 0.13609467455621302;
		private const double CLOCKFACE_SHORTSCALELENGTHSCALE = 0.11834319526627218;
		private const double CLOCKFACE_SCALEHALFWIDTHSCALE = 0.0029585798816568047;
		private const double CLOCKFACE_SHADOWOFFSETSCALE = 0.03550295857988166;
		
		/// <summary>
		/// Area the face occupies. It serves as the ellipse bounds while painting into the bitmap
		/// and as the destination in Draw.
		/// </summary>
		private Rectangle clockRectangle;
		/// <summary>
		/// Shorter side minus one, so the face is a square fitting the smaller dimension. It is
		/// also the bitmap's width and height.
		/// </summary>
		private int clockRectangleEdgeLength;

		/// <summary>
		/// Pre-rendered face, owned by this instance.
		/// </summary>
		private Bitmap clockFaceBmp;

		public ClockFace(Rectangle clockRectangle)
		{
			// Sizes are taken the way Hand's constructor takes them.
			this.clockRectangle = clockRectangle;
			// For a 201 x 150 rectangle the height is shorter, so the edge length is 149, the half
			// edge is 74 by integer division, and the middle lies 74 pixels right of and below the
			// rectangle's corner.
			clockRectangleEdgeLength = 
				clockRectangle.Width < clockRectangle.Height 
				? clockRectangle.Width - 1 
				: clockRectangle.Height - 1;

			clockAreaMiddleX = clockRectangleEdgeLength / 2 + clockRectangle.X;
			clockAreaMiddleY = clockRectangleEdgeLength / 2 + clockRectangle.Y;
			clockAreaHalfEdgeLength = clockRectangleEdgeLength / 2;

			DrawBmp();
		}
		
		/// <summary>
		/// Draw the clock face into the Bitmap
		/// </summary>
		private void DrawBmp()
		{
			// The old bitmap is disposed, so a redraw holds only one.
			if(clockFaceBmp != null)
				clockFaceBmp.Dispose();

			// The bitmap is edge length square, e.g. 200 x 200 for a 201 x 201 rectangle. A
			// shorter side of 1 or less gives a size of zero or below, which the Bitmap
			// constructor rejects with an exception.
			clockFaceBmp = new Bitmap(clockRectangleEdgeLength, clockRectangleEdgeLength);
			using(Graphics g = Graphics.FromImage(clockFaceBmp))
			{
				// Anti-aliasing smooths the many ellipse edges painted below.
				g.SmoothingMode = SmoothingMode.AntiAlias;
				// The call order sets the layering, because later steps paint over earlier ones:
				// background, marks, rim, then the discs in the centre.
				DrawClockFaceBackColor(g);
				DrawClockScales(g);
				DrawClockFaceEdges(g);
				DrawClockFaceCircles(g);
			}
		}

		/// <summary>
		/// Draw the Bitmap
		/// </summary>
		/// <param name="g"></param>
		public void Draw(Graphics g)
		{
			// The bitmap is copied at its own size with its top-left at the rectangle's top-left.
			// Nothing is scaled or re-rendered, so this is cheap on every paint.
			g.DrawImageUnscaled(clockFaceBmp, clockRectangle);
		}

		/// <summary>
		/// Every size and circle centre in the drawing methods is derived from these three values.
		/// </summary>
		protected int clockAreaMiddleX;
		protected int clockAreaMiddleY;
		protected int clockAreaHalfEdgeLength;
		
		/// <summary>
		/// Draw back color
		/// </summary>
		/// <param name="g"></param>
		private void DrawClockFaceBackColor(Graphics g)
		{
			// An opaque near-white disc that fills the rectangle's ellipse, as the base for all
			// later layers.
			using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 250, 250, 250)))
			{
				g.FillEllipse(sb, clockRectangle);
			}
		}

		/// <summary>
		/// Draw the eadges of the clock face
		/// </summary>
		/// <param name="g"></param>
		private void DrawClockFaceEdges(Graphics g)
		{
			// Rim width: with a half edge of 100 this is (int)6.5 = 6. The clamp keeps a rim of at
			// least 1 pixel on tiny clocks.
			int edgeWidth = (int)(clockAreaHalfEdgeLength * CLOCKFACE_EDGECIRCLERADIUSSCALE);
			int realEdgeWidth = edgeWidth > 1 ? edgeWidth : 1;
			// Inner bound of the outer rim, inset by the rim width on every side.
			Rectangle middleRectangle = new Rectangle(
				clockRectangle.Left + realEdgeWidth, 
				clockRectangle.Top + realEdgeWidth, 
				clockRectangle.Width - realEdgeWidth * 2, 
				clockRectangle.Height - realEdgeWidth * 2);

			// Under the path's default alternate fill mode, two nested ellipses in one path fill
			// only the ring between them.
			using(GraphicsPath gp = new GraphicsPath())
			{
				gp.AddEllipse(clockRectangle);
				gp.AddEllipse(middleRectangle);

				using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 120, 120, 120)))
				{
					g.FillPath(sb, gp);
				}

				using(GraphicsPath gp2 = new GraphicsPath())
				{
					// The gradient's ellipse has the clock's size but is centred on the
					// rectangle's top-left corner. Its area therefore covers only the upper-left
					// part of the clock.
					Rectangle gp2Rectangle = new Rectangle(
						clockRectangle.Left - clockRectangle.Width / 2, 
						clockRectangle.Top - clockRectangle.Height / 2, 
						clockRectangle.Width, 
						clockRectangle.Height);
					
					gp2.AddEllipse(gp2Rectangle);
					using(PathGradientBrush pgb = new PathGradientBrush(gp2))
					{
						// The centre point lies on a circle of the half edge length, 45 degrees up
						// and left of the middle: middle minus h/√2 in both axes. With h = 100
						// that is about 29.3 pixels from the left and top edges.
						pgb.CenterPoint = new PointF(
							(float)clockRectangle.Left + (float)clockAreaHalfEdgeLength - clockAreaHalfEdgeLength / (float)Math.Sqrt(2), 
							(float)clockRectangle.Top + (float)clockAreaHalfEdgeLength - clockAreaHalfEdgeLength / (float)Math.Sqrt(2));
						// Opaque white at the centre point fades to fully transparent white at the
						// gradient ellipse's border. This lays a highlight over the grey ring.
						pgb.CenterColor = Color.FromArgb(255, 255, 255, 255);
						Color[] colors = {Color.FromArgb(0, 255, 255, 255)};
						pgb.SurroundColors = colors;
						g.FillPath(pgb, gp);
					}
				}
			}

			// Draw the save eadge
			using(GraphicsPath gp = new GraphicsPath())
			{
				// Narrower ring, 4/11 of the rim width in integer maths, e.g. 6*4/11 = 2, clamped
				// to at least 1. It runs from that inset to the middle rectangle and is painted
				// darker over the first ring, leaving only a thin outer band of the lighter grey.
				int eadgeWidth = realEdgeWidth * 4 / 11;
				int realEadgeWidth = eadgeWidth > 1 ? eadgeWidth : 1;
				gp.AddEllipse(
					clockRectangle.Left + realEadgeWidth, 
					clockRectangle.Top + realEadgeWidth, 
					clockRectangle.Width - realEadgeWidth * 2, 
					clockRectangle.Height - realEadgeWidth * 2);
				gp.AddEllipse(middleRectangle);

				using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 102, 102, 102)))
				{
					g.FillPath(sb, gp);
				}

				using(GraphicsPath gp2 = new GraphicsPath())
				{
					Rectangle gp2Rectangle = new Rectangle(
						clockRectangle.Left - clockRectangle.Width / 2, 
						clockRectangle.Top - clockRectangle.Height / 2, 
						clockRectangle.Width, 
						clockRectangle.Height);
					
					gp2.AddEllipse(gp2Rectangle);
					using(PathGradientBrush pgb = new PathGradientBrush(gp2))
					{
						// This highlight centre sits one pixel further up and left than the first
						// one.
						pgb.CenterPoint = new PointF(
							(float)clockRectangle.Left + (float)clockAreaHalfEdgeLength - clockAreaHalfEdgeLength / (float)Math.Sqrt(2) - 1, 
							(float)clockRectangle.Top + (float)clockAreaHalfEdgeLength - clockAreaHalfEdgeLength / (float)Math.Sqrt(2) - 1);
						pgb.CenterColor = Color.FromArgb(255, 255, 255, 255);
						Color[] colors = {Color.FromArgb(0, 255, 255, 255)};
						pgb.SurroundColors = colors;
						g.FillPath(pgb, gp);
					}
				}
			}

			// Draw the middle eadge
			int middleEadgeWidth = realEdgeWidth * 5 / 11;
			// Ring just inside the middle rectangle, 5/11 of the rim width, e.g. 6*5/11 = 2. Its
			// inner bound, saveRectangle, is reused by the middle circle below.
			int realMiddleEadgeWidth = middleEadgeWidth > 1 ? middleEadgeWidth : 1;
			Rectangle saveRectangle = new Rectangle(
				middleRectangle.Left + realMiddleEadgeWidth, 
				middleRectangle.Top + realMiddleEadgeWidth, 
				middleRectangle.Width - realMiddleEadgeWidth * 2, 
				middleRectangle.Height - realMiddleEadgeWidth * 2);
			using(GraphicsPath gp = new GraphicsPath())
			{
				gp.AddEllipse(middleRectangle);
				gp.AddEllipse(saveRectangle);

				// A forward-diagonal gradient runs from dark grey at the middle rectangle's
				// top-left to light grey at its bottom-right.
				using(LinearGradientBrush lb = new LinearGradientBrush(
						  middleRectangle, 
						  Color.FromArgb(255, 100, 100, 100), 
						  Color.FromArgb(255, 190, 190, 190),
						  LinearGradientMode.ForwardDiagonal))
				{
					g.FillPath(lb, gp);
				}
			}

			// Draw the middle circle
			int shadowOffset = (int)(clockAreaHalfEdgeLength * CLOCKFACE_SHADOWOFFSETSCALE);
			// The shadow offset is 3 pixels for a half edge of 100. The second ellipse starts that
			// far right and down and is two offsets larger, so it reaches three offsets past
			// saveRectangle on the right and bottom. Alternate filling paints only what lies
			// inside exactly one of the two ellipses.
			using(GraphicsPath gp = new GraphicsPath())
			{
				gp.AddEllipse(saveRectangle);
				gp.AddEllipse(saveRectangle.Left + shadowOffset, 
					saveRectangle.Top + shadowOffset, 
					saveRectangle.Width + shadowOffset * 2, 
					saveRectangle.Height + shadowOffset * 2 );

				// Faint grey (alpha 30) at saveRectangle's corner fades to transparent at the
				// middle, giving a soft inner shadow.
				using(LinearGradientBrush lgb = new LinearGradientBrush(
						  new Point(saveRectangle.X, saveRectangle.Y), 
						  new Point(clockAreaMiddleX, clockAreaMiddleY),
						  Color.FromArgb(30, 200, 200, 200),
						  Color.FromArgb(0, 255, 255, 255)))
				{
					g.FillPath(lgb, gp);
				}
			}
		}

		/// <summary>
		/// Draw the circles on the clock face
		/// </summary>
		/// <param name="g"></param>
		private void DrawClockFaceCircles(Graphics g)
		{
			// Circle 1 (Greyish White)
			int circleOneRadiusWidth = (int)(clockAreaHalfEdgeLength * CLOCKFACE_CIRCLEONERADIUSSCALE);
			// Three concentric discs around the middle, each smaller and drawn over the one
			// before. With h = 100 their radii are 66, 64 and 50, each clamped to at least 1.
			int realCircleOneRadiusWidth = circleOneRadiusWidth > 1 ? circleOneRadiusWidth : 1;
			Rectangle circleOneRectangle = new Rectangle(
				clockAreaMiddleX - realCircleOneRadiusWidth, 
				clockAreaMiddleY - realCircleOneRadiusWidth, 
				realCircleOneRadiusWidth * 2, 
				realCircleOneRadiusWidth * 2);
			// Light at the top-left to darker at the bottom-right. The second disc reverses this,
			// so the 2-pixel band left between them shades the opposite way.
			using(LinearGradientBrush lgb = new LinearGradientBrush(
					  circleOneRectangle, 
					  Color.FromArgb(255, 240, 240, 240), 
					  Color.FromArgb(255, 209, 209, 209),
					  LinearGradientMode.ForwardDiagonal))
			{
				g.FillEllipse(lgb, circleOneRectangle);
			}

			// Circle 2
			int circleTwoRadiusWidth = (int)(clockAreaHalfEdgeLength * CLOCKFACE_CIRCLETWORADIUSSCALE);
			int realCircleTwoRadiusWidth = circleTwoRadiusWidth > 1 ? circleTwoRadiusWidth : 1;
			Rectangle circleTworectangle = new Rectangle(
				clockAreaMiddleX - realCircleTwoRadiusWidth, 
				clockAreaMiddleY - realCircleTwoRadiusWidth, 
				realCircleTwoRadiusWidth * 2, 
				realCircleTwoRadiusWidth * 2);
			using(LinearGradientBrush lgb = new LinearGradientBrush(
					  circleTworectangle, 
					  Color.FromArgb(255, 205, 205, 205), 
					  Color.FromArgb(255, 255, 255, 255),
					  LinearGradientMode.ForwardDiagonal))
			{
				g.FillEllipse(lgb, circleTworectangle);
			}

			// Circle 3 (Greyish White)
			int circleThreeRadiusWidth = (int)(clockAreaHalfEdgeLength * CLOCKFACE_CIRCLETHREERADIUSSCALE);
			int realCircleThreeRadiusWidth = circleThreeRadiusWidth > 1 ? circleThreeRadiusWidth : 1;
			Rectangle circleThreeRectangle = new Rectangle(
				clockAreaMiddleX - realCircleThreeRadiusWidth, 
				clockAreaMiddleY - realCircleThreeRadiusWidth, 
				realCircleThreeRadiusWidth * 2, 
				realCircleThreeRadiusWidth * 2);
			using(LinearGradientBrush lgb = new LinearGradientBrush(
					  circleThreeRectangle, 
					  Color.FromArgb(255, 255, 255, 255), 
					  Color.FromArgb(255, 210, 210, 210),
					  LinearGradientMode.ForwardDiagonal))
			{
				g.FillEllipse(lgb, circleThreeRectangle);
			}

			// Center 4 smaller circles
			for(int i = 2; i <= 5; i++)
			{
				// Radii shrink by eighths of circle three's unclamped radius, using integer
				// division. For a radius of 50, i = 2 to 5 gives 38, 32, 25 and 19.
				int circleInCircleRadiusWidth = circleThreeRadiusWidth - circleThreeRadiusWidth * i / 8;
				int realCircleInCircleRadiusWidth = circleInCircleRadiusWidth > 1 ? circleInCircleRadiusWidth : 1;
				Rectangle circleInCircleRectangle = new Rectangle(
					clockAreaMiddleX - realCircleInCircleRadiusWidth, 
					clockAreaMiddleY - realCircleInCircleRadiusWidth, 
					realCircleInCircleRadiusWidth * 2, 
					realCircleInCircleRadiusWidth * 2);
				// The start and end greys, 255 - 35*i/8 and 210 + 35*i/8, move toward each other
				// as i grows. For i = 2 they are 247 and 218; for i = 5 they are 234 and 231, so
				// the inner discs are flatter.
				using(LinearGradientBrush lgb = new LinearGradientBrush(
						  circleInCircleRectangle, 
						  Color.FromArgb(255, 255 - 35 * i / 8, 255 - 35 * i / 8, 255 - 35 * i / 8), 
						  Color.FromArgb(255, 210 + 35 * i / 8, 210 + 35 * i / 8, 210 + 35 * i / 8),
						  LinearGradientMode.ForwardDiagonal))
				{
					g.FillEllipse(lgb, circleInCircleRectangle);
				}
			}
		}
		
		/// <summary>
		/// Draw the scales on the clock face
		/// </summary>
		/// <param name="g"></param>
		private void DrawClockScales(Graphics g)
		{
			// With h = 100 the rim is 6, so long marks run from y = 6 down to 13 and short marks
			// from 6 to 11, starting from the rim's inner side.
			int eadgeWidth = (int)(clockAreaHalfEdgeLength * CLOCKFACE_EDGECIRCLERADIUSSCALE);
			int realEadgeWidth = eadgeWidth > 1 ? eadgeWidth : 1;

			int longScaleLength = (int)(clockAreaHalfEdgeLength * CLOCKFACE_LONGSCALELENGTHSCALE);
			int realLongScaleLength = longScaleLength > 1 ? longScaleLength : 1;

			int shortScaleLength = (int)(clockAreaHalfEdgeLength * CLOCKFACE_SHORTSCALELENGTHSCALE);
			int realShortScaleLength = shortScaleLength > 1 ? shortScaleLength : 1;

			// For a small half edge the product is below 0.5, so the value becomes -1 and
			// realScaleHalfWidth becomes 0; this selects the fixed narrow outlines below. For
			// example, h = 100 gives about 0.30. Otherwise the product is truncated and clamped to
			// at least 1.
			int scaleHalfWidth = clockAreaHalfEdgeLength * CLOCKFACE_SCALEHALFWIDTHSCALE < 0.5 
				? -1 
				: (int)(clockAreaHalfEdgeLength * CLOCKFACE_SCALEHALFWIDTHSCALE);
			int realScaleHalfWidth = scaleHalfWidth != -1 ? (scaleHalfWidth > 1 ? scaleHalfWidth : 1) : 0;

			using(GraphicsPath eadgeScalePath = new GraphicsPath())
			{
				if(realScaleHalfWidth > 0)
				{
					// Long mark: an outline four half widths wide, centred on the middle column,
					// from the rim down to the long length. FillPath closes the figure.
					eadgeScalePath.AddLine(
						clockAreaMiddleX - realScaleHalfWidth * 2, 
						realLongScaleLength, 
						clockAreaMiddleX - realScaleHalfWidth * 2, 
						realEadgeWidth);
					Point[] linePoints = 
					{
						new Point(clockAreaMiddleX + realScaleHalfWidth * 2, realEadgeWidth),
                        new Point(clockAreaMiddleX + realScaleHalfWidth * 2, realLongScaleLength),
						new Point(clockAreaMiddleX - realScaleHalfWidth * 2, realLongScaleLength)
					};
					eadgeScalePath.AddLines(linePoints);
				}
				else
				{
					// Fallback long mark with a fixed width of 2, from one pixel left to one pixel
					// right of the middle column.
					eadgeScalePath.AddLine(clockAreaMiddleX - 1, realLongScaleLength, clockAreaMiddleX - 1, realEadgeWidth);
					Point[] linePoints = 
					{
						new Point(clockAreaMiddleX + 1, realEadgeWidth),
						new Point(clockAreaMiddleX + 1, realLongScaleLength),
						new Point(clockAreaMiddleX - 1, realLongScaleLength)
					};
					eadgeScalePath.AddLines(linePoints);
				}

				using(GraphicsPath scalePath = new GraphicsPath())
				{
					// Short mark, two half widths wide. In the fallback its left edge sits on the
					// middle column, so it is 1 pixel wide.
					scalePath.AddLine(
						clockAreaMiddleX - realScaleHalfWidth, 
						realShortScaleLength, 
						clockAreaMiddleX - realScaleHalfWidth, 
						realEadgeWidth);
					if(realScaleHalfWidth > 0)
					{
						Point[] linePoints = 
						{
							new Point(clockAreaMiddleX + realScaleHalfWidth, realEadgeWidth),
							new Point(clockAreaMiddleX + realScaleHalfWidth, realShortScaleLength),
							new Point(clockAreaMiddleX - realScaleHalfWidth, realShortScaleLength)
						};
						scalePath.AddLines(linePoints);
					}
					else
					{
						Point[] linePoints = 
						{
							new Point(clockAreaMiddleX + 1, realEadgeWidth),
							new Point(clockAreaMiddleX + 1, realShortScaleLength),
							new Point(clockAreaMiddleX, realShortScaleLength)
						};
						scalePath.AddLines(linePoints);
					}

					// 60 scales
					for(int i = 0; i < 60; i++)
					{
						GraphicsPath gp = null;
						// Every fifth position (0, 5, ..., 55) gets the long mark, giving 12 long
						// and 48 short marks. Position 0 is the upright 12 o'clock mark.
						if(i % 5 != 0)
							gp = scalePath.Clone() as GraphicsPath;
						else
							gp = eadgeScalePath.Clone() as GraphicsPath;

						// Each copy is turned 6 degrees per step around the middle, so 60 steps
						// cover the full circle. The copies are transformed instead of the
						// templates, so both templates stay upright for the next step.
						Matrix m = new Matrix();
						m.RotateAt(i * 6, new PointF(clockAreaMiddleX, clockAreaMiddleY));
						gp.Transform(m);
						m.Dispose();

						using(SolidBrush sb = new SolidBrush(Color.FromArgb(255, 171, 171, 171)))
						{
							g.FillPath(sb, gp);
						}

						gp.Dispose();
						gp = null;
					}
				}
			}
		}
	}

}
