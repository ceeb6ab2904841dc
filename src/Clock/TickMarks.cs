using System;
using System.Drawing;
using System.Windows.Forms;

namespace Clock {
    public class TickMarks {
        public PointF origin;
        /// <summary>
        /// About 3π/2, so unit 0 lands straight above the centre on screen.
        /// </summary>
        private float thetaStart = 4.7115f;
        /// <summary>
        /// About 2π/60, one of 60 steps around the face.
        /// </summary>
        private float radian = 0.1047f;
        public int hourMarkDistance = 160;
        public int minuteMarkDistance = 158;

        /// <summary>
        /// Constructor
        /// </summary>
        public TickMarks(){}

        /// <summary>
        /// Draws minute markers each 1 min around clock face with MinuteMark image at specified distance.
        /// </summary>
        public void drawMinuteMarkers(Bitmap face, Bitmap minuteMark) {
            // Must run before any marker point is computed, since getMarkerPoint offsets from
            // origin.
            setOrigin(face);
            Graphics face_g = Graphics.FromImage(face);
            for (int minute = 0; minute <= 59; minute++) {
                PointF point = getMinuteMarkerPoint(minute);
                face_g.DrawImage(minuteMark, getRect(point, minuteMark));
            }
            face_g.Dispose();
        }

        /// <summary>
        /// Draws hour markers each 5 min around clock face with HourMark image at specified distance.
        /// </summary>
        public void drawHourMarkers(Bitmap face, Bitmap hourMark) {
            setOrigin(face);
            Graphics face_g = Graphics.FromImage(face);
            for (int hour = 1; hour <= 12; hour++) {
                PointF point = getHourMarkerPoint(hour);
                face_g.DrawImage(hourMark, getRect(point, hourMark));
            }
            face_g.Dispose();
        }

        /// <summary>
        /// Returns RectangleF shape of an image.
        /// </summary>
        private RectangleF getRect(PointF point, Image image) {
            // Centres the image on the point, e.g. a 10x20 image at (100,100) gives a rect at
            // (95,90).
            float x = point.X - image.Width / 2f;
            float y = point.Y - image.Height / 2f;
            RectangleF rect = new RectangleF(x, y, image.Width, image.Height);
            return rect;
        }

        /// <summary>
        /// Sets origin, taken from dimention of face image.
        /// </summary>
        private void setOrigin(Image face){
            this.origin.X= face.Width / 2f;
            this.origin.Y = face.Height / 2f;
        }

        /// <summary>
        /// Given at what hour marker is at, return hour marker point on a clock.
        /// </summary>
        private PointF getHourMarkerPoint(int hour) {
            // Subtracts 12 only once, and 0 maps to 12, so hour 12 gives unit 60, one full turn
            // onto unit 0.
            if (hour > 12) {
                hour = hour - 12;
            }
            else if (hour == 0) {
                hour = 12;
            }
            return getMarkerPoint(hour * 5, this.hourMarkDistance);
        }

        /// <summary>
        /// Given at what minute marker is at, return minute marker point on a clock.
        /// </summary>
        private PointF getMinuteMarkerPoint(int minute) {
            return getMarkerPoint(minute, this.minuteMarkDistance);
        }

        /// <summary>
        /// Generic method to get marker point available to use.
        /// </summary>
        private PointF getMarkerPoint(int timeNumber, int distance){
            // convert second to radian
            float radian = secondToRadians(timeNumber);
            // Using trig, calculate the x & y coordinate of each marker at given radian
            float x = distance * (float)Math.Cos(radian);
            // Screen y grows downward, so rising angles run clockwise.
            float y = distance * (float)Math.Sin(radian);
            // centering x & y to face center.
            PointF point = new PointF(x + origin.X, y + origin.Y);
            return point;
        }

        /// <summary>
        /// Converts given second to radians. 60 second is 2π or 6.283.
        /// </summary>
        private float secondToRadians(int second) {
            // Minute 15 gives 0.1047*15+4.7115 = 6.282, with cos near 1, right of centre.
            return this.radian * second + this.thetaStart;
        }
    }
}
