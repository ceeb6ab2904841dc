using System;
using System.Drawing;

namespace System.Windows.Forms.PelleDor
{
	public partial class Clock
	{
		/// <summary>
		/// Builds the face, the hands and their shadows for the control's current size.
		/// </summary>
		private void InitializeClockFaceAndHands()
		{
			int edgeLength = base.Width < base.Height ? base.Width : base.Height;
			// Below 7 px GDI+ cannot build the face; the last face and hands stay.
			if(edgeLength < 7)
				return;
			Rectangle clockRectangle = new Rectangle(0, 0, edgeLength, edgeLength);
			int shadowOffset = (int)(edgeLength * SHADOWOFFSETSCALE);
			shadowRectangle = new Rectangle(shadowOffset, shadowOffset, edgeLength, edgeLength);

			Color handColor = Color.FromArgb(255, 60, 60, 60);
			Color secondHandColor = Color.FromArgb(255, 200, 30, 30);
			Color shadowColor = Color.FromArgb(70, 100, 100, 100);

			clockFace = new ClockFace(clockRectangle);

			hourHandShadow = new HourHand(shadowRectangle, shadowColor);
			minuteHandShadow = new MinuteHand(shadowRectangle, shadowColor);
			secondHandShadow = new SecondHand(shadowRectangle, shadowColor, false);

			hourHand = new HourHand(clockRectangle, handColor);
			minuteHand = new MinuteHand(clockRectangle, handColor);
			using(Graphics g = this.CreateGraphics())
				secondHand = new SecondHand(clockRectangle, secondHandColor, 
					clockText, clockTextFontFamily, clockTextFontStyle, secondHandColor, g);

			// Hands keep showing the last time drawn.
			if(firstTick)
				FreshClockTime(lastDateTime);
		}

		/// <summary>
		/// Draws the advertisement tip in the lower half of the face, faded by advTipOpacity.
		/// </summary>
		private void PaintAdvertisementTip(Graphics g)
		{
			if(!showAdvTip)
				return;

			SizeF textSize = g.MeasureString(advTipText, this.Font);
			advTipRectangle = new Rectangle(
				(int)(clockRadius - textSize.Width / 2) - 4, 
				(int)(clockRadius * 1.4 - textSize.Height / 2) - 2, 
				(int)textSize.Width + 8, 
				(int)textSize.Height + 4);

			if(advTipOpacity > 0)
			{
				using(SolidBrush backBrush = new SolidBrush(Color.FromArgb(advTipOpacity, 255, 255, 225)))
				using(Pen borderPen = new Pen(Color.FromArgb(advTipOpacity, 120, 120, 120)))
				using(SolidBrush textBrush = new SolidBrush(Color.FromArgb(advTipOpacity, 0, 0, 0)))
				{
					g.FillRectangle(backBrush, advTipRectangle);
					g.DrawRectangle(borderPen, advTipRectangle);
					g.DrawString(advTipText, this.Font, textBrush, advTipRectangle.X + 4, advTipRectangle.Y + 2);
				}
			}
		}
	}
}
