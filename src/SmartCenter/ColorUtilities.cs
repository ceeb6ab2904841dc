using System;
using System.Linq;
using System.Windows.Media;
using System.Windows.Controls;

namespace SmartCenter
{
    class ColorUtilities
    {
        /// <summary>
        /// Alpha, hue, saturation and lightness, each scaled to 0-255 so that one fits in a byte.
        /// Hue 255 stands for 360 degrees.
        /// </summary>
        public class HSLColor
        {
            private byte _A;
            private byte _H;
            private byte _S;
            private byte _L;

            public byte A
            {
                get { return _A; }
                set { _A = value; }
            }

            public byte H
            {
                get { return _H; }
                set { _H = value; }
            }

            public byte S
            {
                get { return _S; }
                set { _S = value; }
            }

            public byte L
            {
                get { return _L; }
                set { _L = value; }
            }

            public HSLColor(byte a, byte h, byte s, byte l)
            {
                _A = a;
                _H = h;
                _S = s;
                _L = l;
            }

            public static HSLColor FromAhsl(byte a, byte h, byte s, byte l)
            {
                HSLColor hsl = new HSLColor(a, h, s, l);
                return hsl;
            }

            public override string ToString()
            {
                // Prints the four bytes as #AAHHSSLL in hex, which is not an RGB string.
                return ('#' + _A.ToString("X2") + _H.ToString("X2") + _S.ToString("X2") + _L.ToString("X2"));
            }
        }

        public static Color Blend(HSLColor hsl, byte saturation, byte lightness)
        {
            // Scales the saturation by saturation/255 and replaces the lightness outright.
            // Example: S 200 with saturation 128 gives 200*128/255 ≈ 100.
            HSLColor blend = new HSLColor(hsl.A, hsl.H, Convert.ToByte(Convert.ToSingle(hsl.S) * (Convert.ToSingle(saturation) / Convert.ToSingle(255))), lightness);
            return (FromHSL(blend));
        }

        public static HSLColor ToHSL(Color rgb)
        {
            // Goes through System.Drawing.Color to use its GetHue, GetSaturation and
            // GetBrightness. GetBrightness is HSL lightness, not HSV value.
            System.Drawing.Color drawingColor = System.Drawing.Color.FromArgb(Convert.ToInt32(rgb.A), Convert.ToInt32(rgb.R), Convert.ToInt32(rgb.G), Convert.ToInt32(rgb.B));
            // Hue 0-360 becomes 0-255, so 180 degrees gives 127.5, which Convert.ToByte rounds to
            // 128 by banker's rounding. Precision is lost on a round trip.
            return (HSLColor.FromAhsl(drawingColor.A, Convert.ToByte((drawingColor.GetHue() / 360f) * 255), Convert.ToByte((drawingColor.GetSaturation() / 1f) * 255), Convert.ToByte((drawingColor.GetBrightness() / 1f) * 255)));
        }

        public static Color FromHSL(HSLColor hsl)
        {
            byte a;
            float h;
            float s;
            float l;

            // convert to floats for calculations

            a = hsl.A;
            // Byte hue back to degrees: 128 gives about 180.7.
            h = (Convert.ToSingle(hsl.H) / 255f) * 360f;
            s = (Convert.ToSingle(hsl.S) / 255f);
            l = (Convert.ToSingle(hsl.L) / 255f);

            // check for valid ranges

            if ((0 > a) || (255 < a) || (0 > h) || (360 < h) || (0 > s) || (1 < s) || (0 > l) || (1 < l))
            {
                // none of these are a valid color
                return (Color)ColorConverter.ConvertFromString("#00000000");
            }
            else if (0 == s)
            {
                // no saturation gives a shade of grey
                return (Color.FromArgb(a, Convert.ToByte(l * 255f), Convert.ToByte(l * 255f), Convert.ToByte(l * 255f)));
            }
            else
            {
                // create base variables for calculation
                // the farther from 0.5 lightness is, the closer to pure white our base goes
                float l2; // base for r, g, or b
                float s2; // dealt with below
                float m2; // base for r, g, or b

                // hue/60 determines which hex segment our color falls into; 0-5 inclusive where 0 = red

                if (0.5 < l)
                {
                    // For lightness above 0.5 this is the upper channel value l+s-l*s. For example
                    // l=0.75 and s=0.5 give 0.875.
                    l2 = l - ((l) * (s)) + s;
                    // Lower channel value 2l minus the upper one: 0.625 in the same example.
                    m2 = l + ((l) * (s)) - s;
                }
                else
                {
                    // For lightness at or below 0.5 the upper channel value is l*(1+s).
                    l2 = l + ((l) * (s));
                    m2 = l - ((l) * (s));
                }

                // get hue/60 to determine which hex segment we are dealing with
                float hue = (float)Math.Floor((h / 60f));
                // Hues from 300 up are moved to negative degrees so that sextant 5 interpolates
                // around red.
                if (300 <= h)
                {
                    h = h - 360f;
                }
                h = h / 60f;
                // Makes h an offset from the centre hue of the current primary/secondary pair, so
                // sextants 0/1, 2/3 and 4/5 share one ramp.
                h = h - ((float)(2f * (Math.Floor(((hue + 1f) % 6f) / 2f))));

                // variable used to equalize r, g, or b when iterating through each hex based on hue

                if (0 == (hue % 2))
                {
                    s2 = (((h) * (l2 - m2)) + m2);
                }
                else
                {
                    s2 = (m2 - ((h) * (l2 - m2)));
                }

                byte l2_ihold = Convert.ToByte(l2 * 255f);
                byte m2_ihold = Convert.ToByte(m2 * 255f);
                // Convert.ToByte rounds to nearest and throws OverflowException outside 0-255, so
                // values must stay within range.
                byte s2_ihold = Convert.ToByte(s2 * 255f);

                // Each sextant puts the upper, lower and middle values into a different R, G, B
                // order. The default also covers sextant 0.
                switch ((int)hue)
                {
                    case 1:
                        return (Color.FromArgb(a, s2_ihold, l2_ihold, m2_ihold));
                    case 2:
                        return (Color.FromArgb(a, m2_ihold, l2_ihold, s2_ihold));
                    case 3:
                        return (Color.FromArgb(a, m2_ihold, s2_ihold, l2_ihold));
                    case 4:
                        return (Color.FromArgb(a, s2_ihold, m2_ihold, l2_ihold));
                    case 5:
                        return (Color.FromArgb(a, l2_ihold, m2_ihold, s2_ihold));
                    default:
                        return (Color.FromArgb(a, l2_ihold, s2_ihold, m2_ihold));
                }
            }
        }

        /// <summary>
        /// Keeps RGB and replaces only the alpha.
        /// </summary>
        public static Color Fade(Color color, byte alpha)
        {
            return (Color.FromArgb(alpha, color.R, color.G, color.B));
        }

        public static Color Shade(Color from, Color to, byte by)
        {
            // shades one color by another using even alpha channel blending
            // such that blended = (1-mask) * from + mask * to

            double I = by / (double)255;
            double C = 1 - I;
            byte A = (byte)((C * from.A) + (I * to.A));
            byte R = (byte)((C * from.R) + (I * to.R));
            byte G = (byte)((C * from.G) + (I * to.G));
            byte B = (byte)((C * from.B) + (I * to.B));

            return (Color.FromArgb(A, R, G, B));
        }
    }
}
