/*
 * Draws the clock's second hand as a needle with a short tail behind the pivot, with an optional
 * shaded disc over the pivot and an optional line of text laid along an arc near the tip. The
 * constructors build the upright outline and, for the text overloads, measure each character with
 * the caller's Graphics and store an unturned text path. Transform sets the angle from the current
 * second and passes it to the base Rotate. Draw calls the base Draw, then paints the disc and
 * finally the text, which is rebuilt from its unturned copy at the angle the last Transform
 * stored, so Transform must run first for the text to follow the hand.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.PelleDor
{
    /// <summary>
    /// 专门用于绘制圆钟中指示秒钟的秒钟指针的类，继承自基类Hand
    /// </summary>
    public class SecondHand : Hand
    {
        /// <summary>
        /// 秒钟指针相对绘图区域半边长的长度比例
        /// </summary>
        private const double SECONDHAND_LENGTHSCALE = 0.834319526627219;
        /// <summary>
        /// 秒钟指针中指出来的一段针部分相对绘图区域半边长的长度比例
        /// </summary>
        private const double SECONDHAND_HANDLELENGTHSCALE = 0.1301775147928994;
        /// <summary>
        /// 秒钟指针相对绘图区域半边长的半宽比例
        /// </summary>
        private const double SECONDHAND_HALFWIDTHSCALE = 0.008875739644970414;
        /// <summary>
        /// 中轴点附近圆形1的半径相对绘图区域半边长的长度比例
        /// </summary>
        private const double SECONDHAND_CIRCLEONERADIUSSCALE = 0.029585798816568046;
        /// <summary>
        /// 对于秒针后带的一个弧形文字，设弧形文字中心线与秒针中心线的夹角初始为SECONDHAND_ARCTEXTSTARTANGLE度
        /// </summary>
        private const float SECONDHAND_ARCTEXTSTARTANGLE = -6.0f;
        /// <summary>
        /// 对于秒针后带的一个弧形文字，弧形文字相对绘图区域半边长的大小比例
        /// </summary>
        private const double SECONDHAND_TEXTSIZESCALE = 0.11242603550295859;

        /// <summary>
        /// 绘制指针时使用的前景颜色，通过该颜色绘制文字部分。
        /// </summary>
        private Color secondHandForeColor;

        /// <summary>
        /// 当前指针指针的角度
        /// </summary>
        private double secondHandAngle = 0.0;
        /// <summary>
        /// 是否绘制指针这一头端的圆形
        /// </summary>
        private bool isDrawCircle = true;
        /// <summary>
        /// 该指针的长度
        /// </summary>
        private int secondHandLength = 1;

        /// <summary>
        /// 该指针是否带有文字
        /// </summary>
        private bool isDrawArcText = false;
        /// <summary>
        /// 该指针所带的文字字符串
        /// </summary>
        private string secondHandArcTextString = "";
        /// <summary>
        /// 文字部分绘制时使用的字体名称，默认为Arial，应为已安装字体名称之一
        /// </summary>
        private System.Drawing.FontFamily secondHandArcTextFontFamily = new FontFamily("Arial");
        /// <summary>
        /// 绘制弧形文字时使用的字体风格
        /// </summary>
        private System.Drawing.FontStyle secondHandArcTextFontStyle = System.Drawing.FontStyle.Bold;
        /// <summary>
        /// 弧形文字部分即需要绘制的图形
        /// </summary>
        private GraphicsPath secondHandArcTextGraphicPath = new GraphicsPath();
        /// <summary>
        /// 弧形文字部分原始的未经转动的图形
        /// </summary>
        private GraphicsPath secondHandArcTextGraphicPathBase = null;
        /// <summary>
        /// 用于获取弧形文字部分最后绘制成的GraphicsPath值
        /// </summary>
        public GraphicsPath SecondHandTextGraphicsPath
        {
            // The returned path is replaced by a fresh clone, and the old one disposed, at the
            // start of every text draw, so a reference kept across draws points to a disposed
            // path; before the first draw it holds the unturned text, or is empty when no text was
            // given.
            get
            {
                return secondHandArcTextGraphicPath;
            }
        }

        /// <summary>
        /// 指示不带文字、带指针末端圆形的SecondHand构造函数。
        /// </summary>
        /// <param name="clockRectangle">圆钟正文的绘图区域</param>
        /// <param name="handColor">绘制指针时使用的颜色</param>
        public SecondHand (Rectangle clockRectangle, Color handColor)
            : base(clockRectangle, handColor)
        {
            // The length is kept in a field because the text layout later uses it as its radius;
            // with a half edge length of 100 this gives 83, a half-width of 0 raised to 1, and a
            // tail of 13, which has no minimum and may be 0.
            int length = (int)(clockAreaHalfEdgeLength * SECONDHAND_LENGTHSCALE);
            secondHandLength = length > 1 ? length : 1;
            int halfWidth = (int)(clockAreaHalfEdgeLength * SECONDHAND_HALFWIDTHSCALE);
            int halfWidth_use = halfWidth > 1 ? halfWidth : 1;
            int handlelength = (int)(clockAreaHalfEdgeLength * SECONDHAND_HANDLELENGTHSCALE);
            
            //绘制出秒钟指针的轮廓
            clockHandGraphicsPath.AddLine(clockAreaMiddleX - halfWidth_use, clockAreaMiddleY + handlelength,
                clockAreaMiddleX - halfWidth_use, clockAreaMiddleY - secondHandLength + halfWidth_use * 5 / 3);
            // Together with the opening AddLine these points trace one figure: left edge, tip,
            // right edge, down to the tail, a point halfWidth*5/3 beyond it (1 for a half-width of
            // 1), and back, so both the tip and the tail end in a point.
            Point[] points =
            {
                new Point(clockAreaMiddleX, clockAreaMiddleY - secondHandLength),
                new Point(clockAreaMiddleX + halfWidth_use, clockAreaMiddleY - secondHandLength + halfWidth_use * 5 / 3),
                new Point(clockAreaMiddleX + halfWidth_use, clockAreaMiddleY + handlelength),
                new Point(clockAreaMiddleX, clockAreaMiddleY + handlelength + halfWidth_use * 5 / 3),
                new Point(clockAreaMiddleX - halfWidth_use, clockAreaMiddleY + handlelength)
            };
            clockHandGraphicsPath.AddLines(points);

            // The clone is taken only after the outline is complete; the text path is kept
            // separately and is not part of it.
            clockHandGraphicsPathBase = clockHandGraphicsPath.Clone() as GraphicsPath;
        }
        /// <summary>
        /// 指示不带文字的秒钟指针构造函数，指示是否带指针末端圆形，调用当前类的基本构造函数。
        /// </summary>
        /// <param name="clockRectangle">圆钟正文的绘图区域</param>
        /// <param name="handColor">指针的颜色</param>
        /// <param name="isDrawRootCircle">是否绘制指针这一头端的圆形</param>
        public SecondHand(Rectangle clockRectangle, Color handColor, bool isDrawRootCircle)
            : this(clockRectangle, handColor)
        {
            // This runs after the chained constructor has built the outline and replaces the
            // default of true.
            isDrawCircle = isDrawRootCircle;
        }
        /// <summary>
        /// 指示带文字，所作处理为设置文字绘制有关的标志和值，并调用InitializeArcTextPath初始化弧形文字绘制区域。
        /// </summary>
        /// <param name="clockRectangle">圆钟正文的绘图区域</param>
        /// <param name="handColor">指针的颜色</param>
        /// <param name="text">弧形文字字符串</param>
        /// <param name="textFontFamily">绘制弧形文字时使用的字体</param>
        /// <param name="textFontStyle">绘制弧形文字时使用的字体风格</param>
        /// <param name="foreColor">弧形文字绘制时使用的颜色</param>
        /// <param name="formGraphics">弧形文字所依附的Form或Control对象的Graphics值</param>
        public SecondHand(Rectangle clockRectangle, Color handColor,
            string text, System.Drawing.FontFamily textFontFamily, System.Drawing.FontStyle textFontStyle,
            Color foreColor, Graphics formGraphics)
            : this(clockRectangle, handColor)
        {
            // The flag is only ever set next to a call to InitializeArcTextPath, so RotateText
            // always finds a non-null unturned text path when Draw reaches it.
            isDrawArcText = true;
            secondHandArcTextString = text;
            secondHandForeColor = foreColor; 
            secondHandArcTextFontFamily = textFontFamily;
            secondHandArcTextFontStyle = textFontStyle;

            // The caller's Graphics is only used for measuring and stays open, as in the overload
            // that takes isDrawRootCircle.
            InitializeArcTextPath(formGraphics);
        }
        /// <summary>
        /// 指示带文字指针，是否带指针末端圆形取决于isDrawRootCircle，调用当前类的其它构造函数。
        /// </summary>
        /// <param name="clockRectangle">圆钟正文的绘图区域</param>
        /// <param name="handColor">指针的颜色</param>
        /// <param name="isDrawRootCircle">是否绘制指针这一头端的圆形</param>
        /// <param name="text">弧形文字字符串</param>
        /// <param name="textFontFamily">绘制弧形文字时使用的字体</param>
        /// <param name="textFontStyle">绘制弧形文字时使用的字体风格</param>
        /// <param name="foreColor">弧形文字绘制时使用的颜色</param>
        /// <param name="formGraphics">弧形文字所依附的Form或Control对象的Graphics值</param>
        public SecondHand(Rectangle clockRectangle, Color handColor, bool isDrawRootCircle,
            string text, System.Drawing.FontFamily textFontFamily, System.Drawing.FontStyle textFontStyle,
            Color foreColor, Graphics formGraphics)
            : this(clockRectangle, handColor, isDrawRootCircle)
        {
            isDrawArcText = true;
            secondHandArcTextString = text;
            secondHandForeColor = foreColor; 
            secondHandArcTextFontFamily = textFontFamily;
            secondHandArcTextFontStyle = textFontStyle;

            InitializeArcTextPath(formGraphics);
        }

        /// <summary>
        /// 绘制当前指针，若isDrawCircle为true则调用DrawRootCircle绘制指针一端的圆形，
        /// 若isDrawArcText为true则调用DrawArcText绘制指针上的弧形文字。
        /// </summary>
        /// <param name="g">绘图时使用的Graphics对象</param>
        public override void Draw(Graphics g)
        {
            // The call order sets the stacking: the disc is painted over the pivot of the base
            // drawing, and the text over both.
            base.Draw(g);
            
            if (isDrawCircle)
                DrawRootCircle(g);
            if (isDrawArcText)
                DrawArcText(g);
            
        }
        /// <summary>
        /// 绘制隐藏在分针下，指针一端的一个圆形，完成指针的绘制美观效果。
        /// </summary>
        /// <param name="g">绘图时使用的Graphics对象</param>
        private void DrawRootCircle(Graphics g)
        {
            // The disc radius is recomputed on every draw from the same scale, truncated and
            // raised to 1; with a half edge length of 100 it is 2.
            int radius = (int)(clockAreaHalfEdgeLength * SECONDHAND_CIRCLEONERADIUSSCALE);
            int radius_use = radius > 1 ? radius : 1;
            Rectangle rectOfRootCircle = new Rectangle(clockAreaMiddleX - radius_use, clockAreaMiddleY - radius_use,
                2 * radius_use, 2 * radius_use);
            // The outer disc is shaded diagonally from white at the top-left to grey at the
            // bottom-right of its bounding square, which leaves a rim around the inner disc
            // painted next.
            using (LinearGradientBrush brushLG = new LinearGradientBrush(
                    new Point(clockAreaMiddleX - radius_use, clockAreaMiddleY - radius_use),
                    new Point(clockAreaMiddleX + radius_use, clockAreaMiddleY + radius_use),
                     Color.FromArgb(255, 255, 255, 255),
                     Color.FromArgb(255, 110, 110, 110)))
            {
                g.FillEllipse(brushLG, rectOfRootCircle);
            }

            using (GraphicsPath graphicPathForCircle = new GraphicsPath())
            {
                // The inner disc is one pixel smaller but never below 1, so at radius 1 both discs
                // coincide; its highlight is moved a third of the radius toward the lower right.
                int radius_inner = radius_use - 1 > 1 ? radius_use - 1 : 1;
                graphicPathForCircle.AddEllipse(clockAreaMiddleX - radius_inner, clockAreaMiddleY - radius_inner,
                    2 * radius_inner, 2 * radius_inner);
                using (PathGradientBrush brushPG = new PathGradientBrush(graphicPathForCircle))
                {
                    brushPG.CenterPoint = new PointF(brushPG.CenterPoint.X + radius_inner / 3f, brushPG.CenterPoint.Y + radius_inner / 3f);
                    brushPG.CenterColor = Color.FromArgb(255, 251, 251, 251);
                    Color[] colors = { Color.FromArgb(255, 177, 177, 177) };
                    brushPG.SurroundColors = colors;
                    Rectangle rectOfInnnerRootCircle = new Rectangle(clockAreaMiddleX - radius_inner, clockAreaMiddleY - radius_inner,
                                2 * radius_inner, 2 * radius_inner);
                    g.FillEllipse(brushPG, rectOfInnnerRootCircle);
                }
            }
        }
        /// <summary>
        /// 按当前秒针角度旋转并绘制秒针上带的一段弧形文字。
        /// </summary>
        /// <param name="g">绘图时使用的Graphics对象</param>
        private void DrawArcText(Graphics g)
        {
            //动态旋转所需要绘制的图形，维持曾原始的比较干净的图形
            RotateText(secondHandAngle);
            //分配一个画笔用于绘制
            using (SolidBrush textBrush = new SolidBrush(secondHandForeColor))
            {
                // The path filled here is the one RotateText has just rebuilt, so repeated draws
                // never stack rotations; the brush is created for each draw from the text colour.
                g.FillPath(textBrush, secondHandArcTextGraphicPath);
            }
        }
        /// <summary>
        /// 通过指定的Graphics值测量各字符的大小，计算出初始的各字母或数字的GraphicsPath坐标，
        /// 文字大小根据绘图区域半边长确定。
        /// </summary>
        /// <param name="g">绘图时使用的Graphics对象</param>
        private void InitializeArcTextPath(Graphics g)
        {
            // The text size in world units is the half edge length times its scale, kept at least
            // 0.1 so the font and AddString always receive a positive size.
            float textSize = (float)(clockAreaHalfEdgeLength * SECONDHAND_TEXTSIZESCALE);
            float textSize_use = textSize > 0.1f ? textSize : 0.1f;
            char[] wordChars = secondHandArcTextString.ToCharArray();
            float currentAngle = SECONDHAND_ARCTEXTSTARTANGLE;
            float increaseAngle = 0.0f;//记录上一个字母应该增加的角度，使之文字中心线与针中心线夹角增加，保持文字基线与弧形文字对应圆心半径直角
            //第一个字符在最右边，最后一个字符在最左边
            for (int wordChar = wordChars.Length - 1; (wordChar >= 0); wordChar--)
            {
                // Characters are laid out from last to first, each stepping further from the hand
                // in the negative rotation direction, so the last character lands nearest the
                // hand; a blank only widens the gap by the start angle of 6 degrees and leaves
                // increaseAngle unchanged, so the next glyph still steps past the previous glyph's
                // half-angle.
                string textChar = wordChars[wordChar].ToString();
                if (textChar.Trim() == "")
                    currentAngle += SECONDHAND_ARCTEXTSTARTANGLE;
                else
                {
                    SizeF charSize;
                    // The measuring font uses the same family, style, size and world unit as the
                    // later AddString call, so the measured width matches the glyph added to the
                    // path.
                    using (Font charFont = new Font(secondHandArcTextFontFamily, textSize_use, secondHandArcTextFontStyle, GraphicsUnit.World))
                        charSize = g.MeasureString(textChar, charFont);
                    // Half the glyph width over the radius at the glyph's inner edge gives the
                    // half-angle the glyph spans, so neighbouring glyphs step apart by the last
                    // one's half-angle and their own rather than a fixed angle.
                    float rightAngle = (float)(Math.Atan(charSize.Width / 2.0 / (secondHandLength - charSize.Height)));
                    rightAngle *= (float)(180.0 / Math.PI);
                    // Each glyph moves past the previous glyph's half-angle, its own and a fixed
                    // 0.7 degrees: for 10 by 12 glyphs on a radius of 83, atan(5 / 71) is about
                    // 4.03 degrees, so the first glyph lands at -6 - 0 - 4.03 - 0.7 = -10.73 and
                    // the next at -10.73 - 4.03 - 4.03 - 0.7 = -19.49.
                    float currentAngle_use = currentAngle - increaseAngle - rightAngle - 0.7f;
                    currentAngle = currentAngle_use;
                    increaseAngle = rightAngle;
                    Matrix matrix = new Matrix();
                    // Rotating about the clock centre moves the glyph along the circle of radius
                    // secondHandLength; the angle is relative to the upright hand, and RotateText
                    // later adds the hand's own angle.
                    matrix.RotateAt(currentAngle_use, new PointF(clockAreaMiddleX, clockAreaMiddleY));

                    using (GraphicsPath tempGraphicPath = new GraphicsPath())
                    {
                        // The glyph is centred on the vertical through the clock centre with the
                        // top of its layout on the tip line, so it hangs inward from the tip
                        // before it is turned.
                        tempGraphicPath.AddString(textChar, secondHandArcTextFontFamily, (int)secondHandArcTextFontStyle, textSize_use,
                            new PointF(clockAreaMiddleX - charSize.Width / 2, clockAreaMiddleY - secondHandLength),
                            StringFormat.GenericDefault);
                        tempGraphicPath.Transform(matrix);
                        secondHandArcTextGraphicPath.AddPath(tempGraphicPath, false);
                    }
                    matrix.Dispose();
                }
            }
            // The finished layout is kept as the unturned copy that RotateText clones on each
            // draw; with empty text both paths stay empty and nothing is filled.
            secondHandArcTextGraphicPathBase = secondHandArcTextGraphicPath.Clone() as System.Drawing.Drawing2D.GraphicsPath;
        }
        /// <summary>
        /// 旋转弧形文本，实际上创建文本对应的图形，并可以让创建后的文体图形围绕指定点旋转，旋转角度为angle，可为负。
        /// </summary>
        /// <param name="angle">设置针文字的角度；右方为正，针文字中心线与秒针中心线的夹角的度数</param>
        private void RotateText(double angle)
        {
            //先释放原有用于绘制的图形
            if (null != secondHandArcTextGraphicPath)
            {
                // The previous frame's rotated path is disposed before it is replaced, so only the
                // current clone is held.
                secondHandArcTextGraphicPath.Dispose();
                secondHandArcTextGraphicPath = null;
            }
            //以“原始的图形”的副本为绘制时的基础图形，以达到动态旋转的功能
            secondHandArcTextGraphicPath = secondHandArcTextGraphicPathBase.Clone() as GraphicsPath;
            //旋转文本
            using (Matrix textMatrix = new Matrix())
            {
                // The rotation always starts from the unturned copy and uses the full angle, for
                // example 90 degrees at 15 seconds, rather than adding to the previous frame's
                // turn.
                textMatrix.RotateAt((float)angle, new PointF(clockAreaMiddleX, clockAreaMiddleY));
                secondHandArcTextGraphicPath.Transform(textMatrix);
            }
        }
        /// <summary>
        /// 使指针转动一定的角度，角度值根据当前时间获得
        /// </summary>
        /// <param name="currentDateTime">由调用者提供的当前时间</param>
        public override void Transform(DateTime currentDateTime)
        {
            // Only whole seconds are used, so the hand jumps once per second: 45 seconds gives 45
            // / 60 * 360 = 270 degrees, a value also stored for the text.
            double degrees = currentDateTime.Second;
            secondHandAngle = degrees / 60.0 * 360.0;

            Rotate(secondHandAngle);
        }
    }
}
