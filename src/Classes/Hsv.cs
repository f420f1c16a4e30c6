/*
 * Holds a colour as three integers, hue, saturation and brightness, each clamped to 0..255 by both
 * the constructor and the setters, and converts between that form and System.Drawing.Color.
 * ToColor scales hue to degrees and the other two to fractions, picks one of six 60-degree sectors
 * and assigns the channels from it. FromColor works back from the largest and smallest RGB
 * channels. The brightness kept is the largest channel, not the mean of largest and smallest. Both
 * directions truncate, so a round trip can shift a value.
 */
using System;
using System.Drawing;

namespace ElveBex.Classes
{
    public struct Hsv
    {
        #region private members

        /// <summary>
        /// A default(Hsv) has all three fields at 0, which ToColor turns into black.
        /// </summary>
        private int _hue;

        private int _saturation;

        private int _luminance;

        #endregion

        #region accessors

        /// <summary>
        ///     Hue value, scaled from 0 - 255.
        /// </summary>
        public int Hue
        {
            get { return _hue; }
            set
            {
                // Out-of-range values are clamped, not rejected: 300 stores 255 and -5 stores 0.
                if (value > 255)
                    _hue = 255;
                else if (value < 0)
                    _hue = 0;
                else
                    _hue = value;
            }
        }

        /// <summary>
        ///     Saturation value, scaled from 0 - 255.
        /// </summary>
        public int Saturation
        {
            get { return _saturation; }
            set
            {
                if (value > 255)
                    _saturation = 255;
                else if (value < 0)
                    _saturation = 0;
                else
                    _saturation = value;
            }
        }

        /// <summary>
        ///     Luminance value, scaled from 0 - 255.
        /// </summary>
        public int Luminance
        {
            get { return _luminance; }
            set
            {
                if (value > 255)
                    _luminance = 255;
                else if (value < 0)
                    _luminance = 0;
                else
                    _luminance = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Applies the same 0..255 clamping as the setters, so values built here and values set
        /// later obey one range.
        /// </summary>
        public Hsv(int h, int s, int v)
        {
            _hue = h;
            if (_hue > 255)
                _hue = 255;
            else if (_hue < 0)
                _hue = 0;

            _saturation = s;
            if (_saturation > 255)
                _saturation = 255;
            else if (_saturation < 0)
                _saturation = 0;

            _luminance = v;
            if (_luminance > 255)
                _luminance = 255;
            else if (_luminance < 0)
                _luminance = 0;
        }

        #endregion

        #region utilities

        /// <summary>
        ///     Converts from HSL space to RGB space.
        /// </summary>
        public Color ToColor()
        {
            double r = 0, g = 0, b = 0;

            // Hue 255 scales to 360 and the modulo turns it into 0, so hue 0 and hue 255 both give
            // red.
            var H = ((double) _hue/255.0)*360.0%360.0; //H is given from 0 to 360
            var S = _saturation/255d; //S and L from 0 to 1
            var L = _luminance/255d;

            // With no saturation every channel equals the brightness, so Hsv(x, 0, 255) gives
            // white whatever the hue.
            if (S == 0) //Achromatic (grey)
                r = g = b = L;
            else
            {
                var H_ = H/60.0; //H_ is from 0 to 6
                var I = (int) Math.Floor(H_); //Largest integer <= H_
                var F = H_ - I; //Fractional part of h_
                var P = L*(1.0 - S);
                var Q = L*(1.0 - S*F);
                var T = L*(1.0 - S*(1.0 - F));

                switch (I)
                {
                    case 0:
                        r = L;
                        g = T;
                        b = P;
                        break;

                    case 1:
                        r = Q;
                        g = L;
                        b = P;
                        break;

                    case 2:
                        r = P;
                        g = L;
                        b = T;
                        break;

                    case 3:
                        r = P;
                        g = Q;
                        b = L;
                        break;

                    case 4:
                        r = T;
                        g = P;
                        b = L;
                        break;

                    case 5:
                        r = L;
                        g = P;
                        b = Q;
                        break;
                }
            }
            // The (int) cast truncates toward zero, so channels are never rounded up.
            return Color.FromArgb((int) (r*255.0), (int) (g*255.0), (int) (b*255.0));
        }

        /// <summary>
        ///     Converts from RGB space to HSL space.
        /// </summary>
        public static Hsv FromColor(Color color)
        {
            double r = ((double) color.R)/255.0;
            double g = ((double) color.G)/255.0;
            double b = ((double) color.B)/255.0;

            double h, s, l;

            var min = Math.Min(Math.Min(r, g), b);
            var max = Math.Max(Math.Max(r, g), b);
            l = max;
            var d = max - min;

            // Black (max 0) and greys (no spread between channels) get saturation 0 and hue 0.
            if (max == 0 || d == 0)
            {
                s = 0;
                h = 0;
            }
            else
            {
                s = d/max;
                // Red is checked first, then green, then blue, so a tie for the largest channel
                // goes to the earlier one. Blue (0, 0, 255) gives h = 4, which becomes 240 degrees
                // and hue 170.
                if (r == max)
                    h = (g - b)/d;
                else if (g == max)
                    h = 2 + (b - r)/d;
                else
                    h = 4 + (r - g)/d;
            }

            h *= 60;
            // Magenta (255, 0, 255) gives h = -1, then -60, shifted here to 300 degrees.
            // 300/360*255 then truncates to hue 212.
            if (h < 0d)
                h += 360;


            //0-360 -> 0-255
            return new Hsv((int) ((h/360.0)*255.0), (int) (s*255.0), (int) (l*255.0));
        }

        #endregion
    }
}
