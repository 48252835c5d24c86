using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace IconTests
{
	/// <summary>
	/// Provides header utility functions for ICO conversion
	/// </summary>
	internal static class IconUtility
	{
		#region Constants
		/// <summary>
		/// 16 Invariant common icon sizes for windows operating systems.
		/// 24 Invariant common icon sizes for windows operating systems.
		/// 32 Invariant common icon sizes for windows operating systems.
		/// 48 Invariant common icon sizes for windows operating systems.
		/// 64 Invariant common icon sizes for windows operating systems.
		/// 96 Invariant common icon sizes for windows operating systems.
		/// 128 Invariant common icon sizes for windows operating systems.
		/// 256 Invariant common icon sizes for windows operating systems.
		/// 512 Invariant most extensive icon size.
		/// </summary>
		private static readonly Int32[] SIZES = new Int32[] { 16, 24, 32, 48, 64, 96, 128, 256, 512 };

		/// <summary>
		/// Common dialog image types invariant culture recognized by windows operating systems.
		/// </summary>
		public const string IMGFILTERDLG =
			"Common Image Types *.*|*.ico;*.jpg;*.jpeg;*.bmp;*.png;" +
			"|JPEG (*.jpg)|*.jpeg;*.jpg|Bitmap (*.bmp)|*.bmp|PNG (*.png)|*.png;|Icon (*.ico)|*.ico;";
		#endregion

		#region Members
		/// <summary>
		/// Number of frames written to the file, one for each entry of the sizes array.
		/// </summary>
		private const int FRAMES = 9;
		#endregion

		#region Methods
		/// <summary>
		/// Save as ico the bitmap with resolutions from the list created.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="image"></param>
		/// <param name="overwrite"></param>
		/// <returns>True or false if saving was successful.</returns>
		internal static Boolean SaveHeader(String fileName, Image image, Boolean overwrite)
		{
			if (image == null) return false;
			if (String.IsNullOrEmpty(fileName)) return false;
			List<HeaderEntry> headerEntries = null;
			HeaderDir headerDir = null;
			HeaderEntry headerEntry = null;
			try
			{
				// An existing file without overwrite returns false. Any other failure throws to
				// the caller, since there is no catch.
				if (File.Exists(fileName) && !overwrite) return false;
				headerDir = new HeaderDir();
				// A case-insensitive ".ico" extension writes an icon; any other extension writes a
				// cursor.
				if (Path.GetExtension(fileName).Equals(".ico", StringComparison.OrdinalIgnoreCase))
					headerDir.Format = FileFormat.Icon;
				else
					headerDir.Format = FileFormat.Cur;
				// FRAMES must not exceed SIZES.Length, because each frame index reads SIZES[i].
				headerDir.ImageCount = FRAMES;
				// The first image starts right after the directory and all entries.
				int headerSize = HeaderEntry.EntriesMaxSize * FRAMES + HeaderDir.Size;
				headerEntries = new List<HeaderEntry>(headerDir.ImageCount);
				using (MemoryStream mStream = new MemoryStream())
				{
					for (int i = 0; i < FRAMES; ++i)
					{
						// The stream is emptied for each frame, so it holds only that frame's PNG
						// bytes.
						mStream.SetLength(0L);
						// Each frame is scaled to a square, so a non-square source is stretched.
						using (Bitmap bmp = new Bitmap(image, new Size(SIZES[i], SIZES[i])))
						{
							bmp.Save(mStream, ImageFormat.Png);
							headerEntry = new HeaderEntry();
							// These fields are one byte each, so 256 and 512 cannot fit. The ICO
							// format reads 0 as 256.
							headerEntry.Width = i >= 7 ? (byte)0 : (byte)SIZES[i];
							headerEntry.Height = i >= 7 ? (byte)0 : (byte)SIZES[i];
							// For the 32-bit bitmap made here, the palette is normally empty,
							// giving 0.
							headerEntry.PaletteEntryCount = (byte)bmp.Palette.Entries.Length;
							headerEntry.NumberOfPlanes = 0;
							headerEntry.PixelFormat = 32;
							headerEntry.ImageDataSize = (uint)mStream.Length;
							// Each image follows the one before it: offset = previous offset +
							// previous size. If the first starts at H and is 900 bytes, the second
							// starts at H + 900.
							if (headerEntries.Count > 0)
								headerEntry.ImageFileOffset = headerEntries[i - 1].ImageDataSize
								   + headerEntries[i - 1].ImageFileOffset;
							else headerEntry.ImageFileOffset = (uint)headerSize;
							headerEntry.SetData(mStream.ToArray());
							if (!headerEntries.Contains(headerEntry)) headerEntries.Add(headerEntry);
						}
					}
				}
				headerEntries.TrimExcess();
				using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
				{
					// The directory, then all entries, then the image data, all in the same order.
					// The offsets computed above depend on this order.
					writer.Write(headerDir.GetInstanceBytes());
					foreach (HeaderEntry entry in headerEntries)
						if (entry != null) writer.Write(entry.GetInstanceBytes());
					foreach (HeaderEntry entry in headerEntries)
					{
						if (entry != null)
						{
							byte[] data = entry.GetData();
							if (data != null)
							{
								writer.Write(data);
								Array.Clear(data, 0, data.Length);
							}
						}
					}
				}
			}
			finally
			{
				headerEntry = null;
				headerDir = null;
				if (headerEntries != null) headerEntries.Clear();
				headerEntries = null;
			}
			return true;
		}
		#endregion
	}
}
