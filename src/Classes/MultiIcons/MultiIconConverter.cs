/*
 * Reads the image sizes stored in a multi-image Icon and renders the best-matching image into a
 * bitmap or icon of a requested size. MultiIcon saves the icon to a memory stream and parses its
 * directory into MultiIconHeader entries. MultiIconConverter asks MultiIcon for the nearest stored
 * size, loads that image, scales it by the chosen mode and aligns it inside the target canvas.
 * SystemMultiIcons picks a bundled resource icon by Windows version number and scales the 16- and
 * 32-pixel base sizes by a DPI factor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElveBex.Classes.MultiIcons
{
	public class MultiIconConverter
	{
		/// <summary>
		/// Wraps ToImage and turns its bitmap into an Icon through GetHicon. The intermediate
		/// bitmap is disposed afterwards, and null comes back whenever ToImage returns null.
		/// </summary>
		public static Icon ToIcon(Icon source, Size size, MultiIconConverterScalingModes scalingMode,
			ContentAlignment alignment = ContentAlignment.MiddleCenter, bool disposeSource = false)
		{
			Icon result = null;

			using (Bitmap bitmap = ToImage(source, size, scalingMode, alignment, disposeSource))
			{
				if (bitmap != null)
					result = Icon.FromHandle(bitmap.GetHicon());
			}

			return result;
		}

		/// <summary>
		/// Returns null when source is null, when no stored size is usable, or when the loaded
		/// image is not exactly the chosen stored size. Nearest mode prefers the largest stored
		/// size that fits within the request. Every other mode prefers the smallest stored size
		/// that covers the request, so scaling there mostly shrinks the image.
		/// </summary>
		public static Bitmap ToImage(Icon source, Size size, MultiIconConverterScalingModes scalingMode,
			ContentAlignment alignment = ContentAlignment.MiddleCenter, bool disposeSource = false)
		{
			if (source == null)
				return null;

			Bitmap result = null;

			MultiIcon icons = new MultiIcon(source);
			Size requestedSize = icons.GetNearestSize(size, scalingMode == MultiIconConverterScalingModes.Nearest ?
				MultiIconSizePreferences.Smaller : MultiIconSizePreferences.Larger);
			if (!requestedSize.IsEmpty)
			{
				using (Icon icon = new Icon(source, requestedSize))
				{
					// Only an image of exactly the chosen stored size is drawn. On a mismatch
					// result stays null.
					if (icon.Size == requestedSize)
					{
						// The canvas always has the requested size. The image is drawn inside it,
						// and any margins stay transparent.
						result = new Bitmap(size.Width, size.Height);

						using (Graphics graphics = Graphics.FromImage(result))
						{
							#region Determine size
							Size resultSize;
							switch (scalingMode)
							{
								// Scales by the smaller of the two factors so the whole image
								// fits. Example: stored 32x32 into a 48x24 canvas gives factors
								// 1.5 and 0.75, so height limits the scale and the result is
								// 24x24.
								case MultiIconConverterScalingModes.KeepAspectRatio:
									SizeF zoomFactor = new SizeF((float)size.Width / requestedSize.Width, (float)size.Height / requestedSize.Height);
									if (zoomFactor.Width < zoomFactor.Height)
										resultSize = new Size(size.Width, (int)System.Math.Round(requestedSize.Height * zoomFactor.Width));
									else if (zoomFactor.Width > zoomFactor.Height)
										resultSize = new Size((int)System.Math.Round(requestedSize.Width * zoomFactor.Height), size.Height);
									else
										resultSize = size;
									break;
								// Draws the stored image at its own size. It can therefore be
								// smaller than the canvas, or clipped when only larger sizes were
								// stored.
								case MultiIconConverterScalingModes.Nearest:
									resultSize = requestedSize;
									break;
								// Any other mode stretches the image to fill the whole canvas and
								// ignores its aspect ratio.
								default:
									resultSize = size;
									break;
							}
							#endregion

							#region Determine position
							Point resultPosition = new Point();

							// Horizontal and vertical placement are chosen independently from the
							// same alignment. Centring uses integer division, so an odd leftover
							// puts the extra pixel on the right or bottom. For example, a canvas
							// width of 48 and an image width of 24 give X 12.
							switch (alignment)
							{
								case ContentAlignment.TopLeft:
								case ContentAlignment.MiddleLeft:
								case ContentAlignment.BottomLeft:
									resultPosition.X = 0;
									break;
								case ContentAlignment.TopRight:
								case ContentAlignment.MiddleRight:
								case ContentAlignment.BottomRight:
									resultPosition.X = size.Width - resultSize.Width;
									break;
								default:
									resultPosition.X = (size.Width - resultSize.Width) / 2;
									break;
							}

							switch (alignment)
							{
								case ContentAlignment.TopLeft:
								case ContentAlignment.TopCenter:
								case ContentAlignment.TopRight:
									resultPosition.Y = 0;
									break;
								case ContentAlignment.BottomLeft:
								case ContentAlignment.BottomCenter:
								case ContentAlignment.BottomRight:
									resultPosition.Y = size.Height - resultSize.Height;
									break;
								default:
									resultPosition.Y = (size.Height - resultSize.Height) / 2;
									break;
							}
							#endregion

							#region Draw icon
							graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
							graphics.CompositingQuality = CompositingQuality.HighQuality;
							graphics.DrawImage(icon.ToBitmap(), new Rectangle(resultPosition, resultSize));
							#endregion
						}
					}
				}
			}

			// The source is disposed only on request, and only after MultiIcon and the Icon
			// constructor have finished reading it.
			if (disposeSource)
				source.Dispose();

			return result;
		}
	}

	/// <summary>
	/// Reads one 16-byte ICO directory entry: width and height bytes, then colour count, reserved
	/// byte, planes, bit count, data size and data offset. The last six fields are skipped so the
	/// reader lands on the next entry. A stored 0, which in ICO means 256, produces an empty Size
	/// that the size searches skip.
	/// </summary>
	public class MultiIconHeader
	{
		public byte Width { get; }

		public byte Height { get; }

		public MultiIconHeader(System.IO.BinaryReader binaryReader)
		{
			//	https://social.msdn.microsoft.com/Forums/vstudio/en-US/926203cf-53fb-4f7f-a1a2-ec6a168c08e3/get-icon-width-and-height-resolution-for-each-image-in-icon-file

			Width = binaryReader.ReadByte();
			Height = binaryReader.ReadByte();
			binaryReader.ReadByte();
			binaryReader.ReadByte();
			binaryReader.ReadInt16();
			binaryReader.ReadInt16();
			binaryReader.ReadInt32();
			binaryReader.ReadInt32();
		}

		public override string ToString()
		{
			return new Size(Width, Height).ToString();
		}
	}

	public class MultiIcon : System.Collections.Generic.List<MultiIconHeader>
	{
		/// <summary>
		/// Saves the icon to memory and rewinds the stream. The reserved and type words of the ICO
		/// header are skipped, and the image count then decides how many directory entries are
		/// read.
		/// </summary>
		public MultiIcon(Icon icon)
		{
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
			{
				icon.Save(memoryStream);
				memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);

				using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(memoryStream))
				{
					binaryReader.ReadInt16();
					binaryReader.ReadInt16();
					short numberOfIcons = binaryReader.ReadInt16();
					for (int i = 0; i < numberOfIcons; i++)
						Add(new MultiIconHeader(binaryReader));
				}
			}
		}

		public Size GetNearestSize(Size requestedSize, MultiIconSizePreferences iconSizePreference)
		{
			if (iconSizePreference == MultiIconSizePreferences.Larger)
				return GetNearestSizePreferLarger(requestedSize);
			else
				return GetNearestSizePreferSmaller(requestedSize);
		}

		/// <summary>
		/// An exact match wins at once. Otherwise a stored size that covers the request replaces
		/// the current pick if it is no larger in both dimensions. If nothing covers the request,
		/// the largest stored size is used. With 16, 32 and 48 stored, a request of 24 gives 32 and
		/// a request of 64 gives 48. Size.Empty comes back only when every entry is empty.
		/// </summary>
		Size GetNearestSizePreferLarger(Size requestedSize)
		{
			Size result = Size.Empty;
			Size largest = Size.Empty;

			foreach (MultiIconHeader header in this)
			{
				Size resultSize = new Size(header.Width, header.Height);
				if (!resultSize.IsEmpty)
				{
					if (resultSize == requestedSize)
					{
						result = resultSize;
						break;
					}

					if (resultSize.Width >= requestedSize.Width && resultSize.Height >= requestedSize.Height)
						if (result.IsEmpty || (resultSize.Width <= result.Width && resultSize.Height <= result.Height))
							result = resultSize;

					if (largest.IsEmpty || (resultSize.Width >= largest.Width && resultSize.Height >= largest.Height))
						largest = resultSize;
				}
			}
			if (result.IsEmpty)
				result = largest;

			return result;
		}

		/// <summary>
		/// Mirrors the larger-preferring search. It takes the largest stored size within the
		/// request, and otherwise the smallest stored size. With 16, 32 and 48 stored, a request of
		/// 40 gives 32 and a request of 8 gives 16.
		/// </summary>
		Size GetNearestSizePreferSmaller(Size requestedSize)
		{
			Size result = Size.Empty;
			Size smallest = Size.Empty;

			foreach (MultiIconHeader header in this)
			{
				Size resultSize = new Size(header.Width, header.Height);
				if (!resultSize.IsEmpty)
				{
					if (resultSize == requestedSize)
					{
						result = resultSize;
						break;
					}

					if (resultSize.Width <= requestedSize.Width && resultSize.Height <= requestedSize.Height)
						if (result.IsEmpty || (resultSize.Width >= result.Width && resultSize.Height >= result.Height))
							result = resultSize;

					if (smallest.IsEmpty || (resultSize.Width <= smallest.Width && resultSize.Height <= smallest.Height))
						smallest = resultSize;
				}
			}
			if (result.IsEmpty)
				result = smallest;

			return result;
		}
	}

	/// <summary>
	/// Each property picks the "5" resource for a major version below 6, the "6" resource for 6.0
	/// and 6.1, and the "10" resource for 6.2 and above.
	/// </summary>
	public class SystemMultiIcons
	{
		public static Icon Information
		{
			get
			{
				if (System.Environment.OSVersion.Version.Major < 6)
					return Resource.Information5;
				else if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor < 2)
					return Resource.Information6;
				else
					return Resource.Information10;
			}
		}

		public static Icon Error
		{
			get
			{
				if (System.Environment.OSVersion.Version.Major < 6)
					return Resource.Error5;
				else if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor < 2)
					return Resource.Error6;
				else
					return Resource.Error10;
			}
		}

		public static Icon Question
		{
			get
			{
				if (System.Environment.OSVersion.Version.Major < 6)
					return Resource.Question5;
				else if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor < 2)
					return Resource.Question6;
				else
					return Resource.Question10;
			}
		}

		public static Icon Warning
		{
			get
			{
				if (System.Environment.OSVersion.Version.Major < 6)
					return Resource.Warning5;
				else if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor < 2)
					return Resource.Warning6;
				else
					return Resource.Warning10;
			}
		}

		public static Icon Find
		{
			get
			{
				if (System.Environment.OSVersion.Version.Major < 6)
					return Resource.Find5;
				else if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor < 2)
					return Resource.Find6;
				else
					return Resource.Find10;
			}
		}

		static Size SmallIconSize
		{
			get
			{
				return new Size(16, 16);
			}
		}

		static Size LargeIconSize
		{
			get
			{
				return new Size(32, 32);
			}
		}

		public static Size GetSmallIconSize(SizeF dpiScale)
		{
			return GetIconSize(SmallIconSize, dpiScale);
		}

		public static Size GetLargeIconSize(SizeF dpiScale)
		{
			return GetIconSize(LargeIconSize, dpiScale);
		}

		/// <summary>
		/// Rounds each scaled side to the nearest integer. For example, 16 at a scale of 1.25 gives
		/// 20, and 32 at 1.5 gives 48.
		/// </summary>
		public static Size GetIconSize(Size iconSize, SizeF dpiScale)
		{
			return new Size(
				(int)System.Math.Round(iconSize.Width * dpiScale.Width),
				(int)System.Math.Round(iconSize.Height * dpiScale.Height));
		}
	}
}
