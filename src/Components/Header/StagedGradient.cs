namespace ElveBex.Components.Header
{
	using System.Drawing;
	using System;

	/// <summary>
	/// Class to generate the color between two staged gradient colors.
	/// </summary>
	public static class StagedGradient
	{
		/// <summary>
        /// Gets the gradient color between the start and end color at the current position.
        /// </summary>
        /// <param name="colorStart">The starting color of the gradient.</param>
        /// <param name="colorEnd">The ending color of the gradient.</param>
        /// <param name="start">The position where the start color should be used.</param>
        /// <param name="end">The position where the end color should be used.</param>
        /// <param name="position">The position within the start and end.</param>
        /// <returns>The color which is within the gradient.</returns>
		public static Color GetColorAtPosition (Color colorStart, Color colorEnd, int start, int end, int position)
		{
			// Shifts the range to begin at zero. For example start 10, end 30, position 20 becomes
			// end 20, position 10.
			end -= start;
			position -= start;
			start -= start;
			// Positions outside the range clamp to the end colours, which also keeps end of zero
			// or less from reaching the division.
			if (position <= start) return colorStart;
			if (position >= end) return colorEnd;
			if (colorStart == colorEnd)
				return colorStart;

			// Channels are interpolated separately and rounded. For example R 19 to 74 at 0.5
			// gives 19 + round(27.5) = 47, since Math.Round rounds half to even. Alpha is not
			// blended and the result is opaque.
			var multiplier = (float)position / (float)end;
			return Color.FromArgb (colorStart.R + (int)Math.Round ((colorEnd.R - colorStart.R) * multiplier),
				colorStart.G + (int)Math.Round ((colorEnd.G - colorStart.G) * multiplier),
				colorStart.B + (int)Math.Round ((colorEnd.B - colorStart.B) * multiplier));
		}
	}
}
