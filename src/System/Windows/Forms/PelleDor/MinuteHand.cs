/*
 * Builds the minute hand's outline once, upright over the centre of the clock area, and turns it
 * to the time on each Transform call. The constructor scales the length, half-width and pivot-disc
 * radius from the base class's half edge length, adds them to the base path and stores a clone as
 * the unturned copy. Transform turns minutes plus seconds into degrees and passes them to the base
 * Rotate.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.PelleDor
{
    /// <summary>
    /// 专门用于绘制圆钟中指示分钟的分钟指针的类，继承自基类Hand
    /// </summary>
    public class MinuteHand : Hand
    {
        /// <summary>
        /// 分钟指针相对绘图区域半边长的长度比例
        /// </summary>
        private const double MINUTEHAND_LENGTHSCALE = 0.6568047337278107;
        /// <summary>
        /// 分钟指针相对绘图区域半边长的半宽比例
        /// </summary>
        private const double MINUTEHAND_HALFWIDTHSCALE = 0.020710059171597635;
        /// <summary>
        /// 中轴点附近圆形的半径相对绘图区域半边长的长度比例
        /// </summary>
        private const double MINUTEHAND_CIRCLERADIUSSCALE = 0.038461538461538464;

        /// <summary>
        /// 分钟指针的构造函数，从分钟指针路径即图形序列中获取基本路径数据
        /// </summary>
        /// <param name="clockRectangle">圆钟正文的绘图区域</param>
        /// <param name="handColor">指针的颜色</param>
        public MinuteHand(Rectangle clockRectangle, Color handColor)
            : base(clockRectangle, handColor)
        {
            // Each size is truncated to int and raised to at least 1, so even a tiny clock area
            // still gives a drawable path; with a half edge length of 100 the length is 65 and the
            // half-width 2.
            int length = (int)(clockAreaHalfEdgeLength * MINUTEHAND_LENGTHSCALE);
            int length_use = length > 1 ? length : 1;
            int halfWidth = (int)(clockAreaHalfEdgeLength * MINUTEHAND_HALFWIDTHSCALE);
            int halfWidth_use = halfWidth > 1 ? halfWidth : 1;

            // The left edge runs from the pivot up to the shoulder, which sits halfWidth*7/4 below
            // the tip (integer division, so 3 for a half-width of 2); the point list then carries
            // this figure on to the tip, down the right edge and back to the pivot.
            clockHandGraphicsPath.AddLine(clockAreaMiddleX - halfWidth_use, clockAreaMiddleY,
                clockAreaMiddleX - halfWidth_use, clockAreaMiddleY - length_use + halfWidth_use * 7 / 4);

            Point[] points =
            {
                new Point(clockAreaMiddleX, clockAreaMiddleY - length_use),
                new Point(clockAreaMiddleX + halfWidth_use, clockAreaMiddleY - length_use + halfWidth_use * 7 / 4),
                new Point(clockAreaMiddleX + halfWidth_use, clockAreaMiddleY),
                new Point(clockAreaMiddleX - halfWidth_use, clockAreaMiddleY)
            };
            clockHandGraphicsPath.AddLines(points);

            int radius = (int)(clockAreaHalfEdgeLength * MINUTEHAND_CIRCLERADIUSSCALE);
            int radius_use = radius > 1 ? radius : 1;
            Rectangle rectOfCircle = new Rectangle(
                clockAreaMiddleX - radius_use,
                clockAreaMiddleY - radius_use,
                2 * radius_use,
                2 * radius_use);
            // AddEllipse opens a separate closed figure, so the pivot disc belongs to the same
            // path as the outline.
            clockHandGraphicsPath.AddEllipse(rectOfCircle);

            clockHandGraphicsPathBase = clockHandGraphicsPath.Clone() as GraphicsPath;
        }

        /// <summary>
        /// 使指针转动一定的角度，角度值根据当前时间获得
        /// </summary>
        /// <param name="currentDateTime">由调用者提供的当前时间</param>
        public override void Transform (DateTime currentDateTime)
        {
            // Seconds are added as a fraction of a minute so the hand moves between minute marks:
            // at 12:30:30 this gives 30.5, and 30.5 / 60 * 360 = 183 degrees.
            double degrees = currentDateTime.Minute + currentDateTime.Second / 60.0;
            double angle = degrees / 60.0 * 360.0;

            Rotate(angle);
        }
    }
}
