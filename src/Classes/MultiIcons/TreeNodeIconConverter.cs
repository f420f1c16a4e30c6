/*
 * Draws small badges for tree nodes: a filled circle in the trace-1 or trace-2 colour with a white
 * digit. The badge is returned as a bitmap or an icon, and GetIconSize scales the 14-pixel base
 * size by the DPI factor.
 */
using System.Drawing;

namespace ElveBex.Classes.MultiIcons
{
	//	https://stackoverflow.com/questions/1471607/how-to-resize-embedded-icon-in-net

	public class TreeNodeIconConverter
	{
		/// <summary>
		/// Horizontal shift of the second badge. At zero it sits exactly over the first badge.
		/// </summary>
		const int OffsetTrace2 = 0;

		static Size IconSize
		{
			get
			{
				return new Size(14, 14);
			}
		}

		public static Icon ToIcon(System.IntPtr handle, TreeNodeIcons icon, Size size)
		{
			Icon result = null;

			using (Bitmap bitmap = ToImage(handle, icon, size))
			{
				if (bitmap != null)
					result = Icon.FromHandle(bitmap.GetHicon());
			}

			return result;
		}

		/// <summary>
		/// None returns a blank, transparent bitmap of the requested size. CheckedBoth draws both
		/// badges in the same spot, and the "2" badge is drawn last, so it covers the "1" badge.
		/// </summary>
		public static Bitmap ToImage(System.IntPtr handle, TreeNodeIcons icon, Size size)
		{
			Bitmap result = new Bitmap(size.Width, size.Height);

			if (icon == TreeNodeIcons.None)
				return result;

			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

				// The circle uses the height for both of its sides, inset by one pixel, so on a
				// canvas wider than it is tall the badge sits at the left.
				if (icon == TreeNodeIcons.Checked1 || icon == TreeNodeIcons.CheckedBoth)
				{
					using (Brush brush = new SolidBrush(Constants.FunctionParameterTrace1))
						graphics.FillEllipse(brush, new Rectangle(1, 1, size.Height - 2, size.Height - 2));

					using (Brush brush = new SolidBrush(Color.White))
					{
						SizeF text = graphics.MeasureString("1", new Font(SystemFonts.MessageBoxFont.FontFamily, 6.75f));
						// Centres the digit by its measured size, with small +1 and +2 nudges in x
						// and y to adjust its optical position.
						PointF textPosition = new PointF((size.Height - text.Width + 1) / 2, (size.Height - text.Height + 2) / 2);

						graphics.DrawString("1", new Font(SystemFonts.MessageBoxFont.FontFamily, 6.75f), brush, textPosition);
					}
				}

				if (icon == TreeNodeIcons.Checked2 || icon == TreeNodeIcons.CheckedBoth)
				{
					using (Brush brush = new SolidBrush(Constants.FunctionParameterTrace2))
						graphics.FillEllipse(brush, new Rectangle(1, 1, size.Height - 2, size.Height - 2));

					using (Brush brush = new SolidBrush(Color.White))
					{
						SizeF text = graphics.MeasureString("2", new Font(SystemFonts.MessageBoxFont.FontFamily, 6.75f));
						PointF textPosition = new PointF(OffsetTrace2 + (size.Height - text.Width + 1) / 2, (size.Height - text.Height + 2) / 2);

						graphics.DrawString("2", new Font(SystemFonts.MessageBoxFont.FontFamily, 6.75f), brush, textPosition);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Scales each side of 14 and rounds it with Math.Round's default to-even rule. At a scale
		/// of 1.25, 17.5 becomes 18.
		/// </summary>
		public static Size GetIconSize(SizeF dpiScale)
		{
			return new Size(
				(int)System.Math.Round(IconSize.Width * dpiScale.Width),
				(int)System.Math.Round(IconSize.Height * dpiScale.Height));
		}
	}
}
