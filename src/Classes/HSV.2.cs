/*
 * Stores a color as hue, saturation and value, each scaled into 0–255, and converts to and from
 * System.Drawing.Color. Every setter and the constructor clamp their inputs to that range; a hue
 * of 0–255 stands for 0–360 degrees. ToColor and FromColor use the six-sector hexcone formulas.
 * Both truncate when scaling, so a round trip can drift by a step.
 */
using System;
using System.Drawing;

namespace ElveBex.Classes
{
    public struct HSV
    {
        private int _hue;
        private int _saturation;
        private int _luminance;

        public int Hue
        {
            get { return _hue; }
            // Out-of-range values are clamped, not rejected: 300 becomes 255 and -5 becomes 0.
            set { if (value > byte.MaxValue) _hue = byte.MaxValue; else if (value < byte.MinValue) _hue = byte.MinValue; else _hue = value; }
        }

        public int Saturation
        {
            get { return _saturation; }
            set { if (value > byte.MaxValue) _saturation = byte.MaxValue; else if (value < byte.MinValue) _saturation = byte.MinValue; else _saturation = value; }
        }

        public int Luminance
        {
            get { return _luminance; }
            set { if (value > byte.MaxValue) _luminance = byte.MaxValue; else if (value < byte.MinValue) _luminance = byte.MinValue; else _luminance = value; }
        }

        public HSV(int h, int s, int v)
        {
            this._hue = h; if (this._hue > byte.MaxValue) this._hue = byte.MaxValue; else if (this._hue < byte.MinValue) this._hue = byte.MinValue;
            this._saturation = s; if (this._saturation > byte.MaxValue) this._saturation = byte.MaxValue; else if (this._saturation < byte.MinValue) this._saturation = byte.MinValue;
            this._luminance = v; if (this._luminance > byte.MaxValue) this._luminance = byte.MaxValue; else if (this._luminance < byte.MinValue) this._luminance = byte.MinValue;
        }

        public Color ToColor()
        {
            double r = 0.0;
            double g = 0.0;
            double b = 0.0;

            // The modulo folds hue 255 (360 degrees) back to 0, so both give red.
            double hue = this._hue / (double)byte.MaxValue * 360.0 % 360;
            double saturation = this._saturation / (double)byte.MaxValue;
            double luminance = this._luminance / (double)byte.MaxValue;

            // Zero saturation gives a gray whose channels all equal the value.
            if (saturation == 0)
            {
                r = luminance;
                g = luminance;
                b = luminance;
            }
            else
            {
                double point_c;
                double point_x;
                double point_y;
                double point_z;
                int point_condition;

                // The integer part of hue/60 picks sector 0–5, and point_z is the fraction inside
                // it. point_c, point_y and point_x are the channel levels at the sector's bottom,
                // falling and rising edges. Example: hue 0 with saturation and value 255 gives
                // sector 0 and z 0. That makes r 1, g point_x 0 and b point_c 0, which is pure
                // red.
                var temp_hue = hue / 60;
                point_condition = (int)Math.Floor(temp_hue);
                point_z = temp_hue - point_condition;
                point_c = luminance * (1 - saturation);
                point_y = luminance * (1 - saturation * point_z);
                point_x = luminance * (1 - saturation * (1 - point_z));

                switch (point_condition)
                {
                    case 0:
                        r = luminance;
                        g = point_x;
                        b = point_c;
                        break;

                    case 1:
                        r = point_y;
                        g = luminance;
                        b = point_c;
                        break;

                    case 2:
                        r = point_c;
                        g = luminance;
                        b = point_x;
                        break;

                    case 3:
                        r = point_c;
                        g = point_y;
                        b = luminance;
                        break;

                    case 4:
                        r = point_x;
                        g = point_c;
                        b = luminance;
                        break;

                    case 5:
                        r = luminance;
                        g = point_c;
                        b = point_y;
                        break;
                }
            }

            // Channels are truncated, so 0.999 becomes 254, not 255.
            return Color.FromArgb((int)(r * 255), (int)(g * 255), (int)(b * 255));
        }

        public static HSV FromColor(Color color)
        {
            double r = color.R / (double)byte.MaxValue;
            double g = color.G / (double)byte.MaxValue;
            double b = color.B / (double)byte.MaxValue;
            double mminimum = Math.Min(Math.Min(r, g), b);
            double mmaximum = Math.Max(Math.Max(r, g), b);

            double hue;
            double saturation;
            double luminance = mmaximum;

            double delta_max = mmaximum - mminimum;

            // Black or any gray has no defined hue, so hue and saturation are set to 0.
            if (mmaximum == 0 || delta_max == 0)
            {
                saturation = 0;
                hue = 0;
            }
            else
            {
                saturation = delta_max / mmaximum;

                // The hue comes from which channel is largest, as an offset in sixths: red 0,
                // green 2, blue 4. Example: pure green (0,255,0) gives 2, then 120 degrees, stored
                // as 85, so the result is HSV(85,255,255).
                if (r == mmaximum)
                    hue = (g - b) / delta_max;
                else if (g == mmaximum)
                    hue = 2 + (b - r) / delta_max;
                else
                    hue = 4 + (r - g) / delta_max;
            }

            hue *= 60;
            // Red as the maximum with blue above green gives a negative hue, which is wrapped into
            // 0–360 here.
            if (hue < 0.0) hue += 360;

            return new HSV((int)(hue / 360 * byte.MaxValue), (int)(saturation * byte.MaxValue), (int)(luminance * byte.MaxValue));
        }
    }
}
