/*
 * Converts images to and from byte arrays, writes image bytes to a file whose extension comes from
 * the decoded format, and lets the user pick a picture file for a PictureEdit or PictureBox. Only
 * JPEG, PNG, BMP, GIF and icon formats are recognised when saving or naming.
 */
namespace Avatar {
	using DevExpress.XtraEditors;
	using System;
	using System.Collections.Concurrent;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Windows.Forms;

	internal class ImageHelper {
		public static byte[] ImageToBytes(Image image) {
			if (image == null)
				return null;

			ImageFormat imageFormat = image.RawFormat;

			using (MemoryStream ms = new MemoryStream()) {
				// Only these five raw formats are written; any other, such as an in-memory bitmap,
				// writes nothing, and an empty array is returned.
				if (imageFormat.Equals(ImageFormat.Jpeg)) {
					image.Save(ms, ImageFormat.Jpeg);
				} else if (imageFormat.Equals(ImageFormat.Png)) {
					image.Save(ms, ImageFormat.Png);
				} else if (imageFormat.Equals(ImageFormat.Bmp)) {
					image.Save(ms, ImageFormat.Bmp);
				} else if (imageFormat.Equals(ImageFormat.Gif)) {
					image.Save(ms, ImageFormat.Gif);
				} else if (imageFormat.Equals(ImageFormat.Icon)) {
					image.Save(ms, ImageFormat.Icon);
				}
				byte[] buffer = new byte[ms.Length];
				// After Save the stream position sits at the end, so it is rewound before its
				// bytes are copied out.
				ms.Seek(0, SeekOrigin.Begin);
				ms.Read(buffer, 0, buffer.Length);
				return buffer;
			}
		}

		public static Image BytesToImage(byte[] buffer) {
			// The stream is left open because Image.FromStream needs it for the lifetime of the
			// image.
			MemoryStream ms = new MemoryStream(buffer);
			return Image.FromStream(ms);
		}

		public static Image BytesToImage(object obj) {
			// DBNull gives null; any other object that is not a byte[] throws
			// InvalidCastException.
			if (obj is DBNull) {
				return null;
			} else {
				return BytesToImage((byte[])obj);
			}
		}

		public static string CreateImageFromBytes(string fileName, byte[] buffer) {
			string file = fileName;
			Image image = BytesToImage(buffer);
			ImageFormat imageFormat = image.RawFormat;
			// The bytes are decoded only to learn their format, so PNG data saved as "logo"
			// becomes "logo.png"; an unrecognised format gets no extension, and the original bytes
			// are written unchanged after the folder is created.
			if (imageFormat.Equals(ImageFormat.Jpeg)) {
				file += ".jpeg";
			} else if (imageFormat.Equals(ImageFormat.Png)) {
				file += ".png";
			} else if (imageFormat.Equals(ImageFormat.Bmp)) {
				file += ".bmp";
			} else if (imageFormat.Equals(ImageFormat.Gif)) {
				file += ".gif";
			} else if (imageFormat.Equals(ImageFormat.Icon)) {
				file += ".ico";
			}
			image.Dispose();

			FileInfo fi = new FileInfo(file);
			Directory.CreateDirectory(fi.Directory.FullName);
			File.WriteAllBytes(file, buffer);

			return file;
		}

		/// <summary>
		/// 手动选择图片
		/// </summary>
		/// <param name="pe"></param>
		public static void SelectPicture(PictureEdit pe) {
			string dir = Path.Combine(Application.StartupPath, "Logo");

			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.InitialDirectory = dir;
			fileDialog.Title = "更换图片";
			fileDialog.Filter = "图片|*.jpg;*.png;*.bmp";
			if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				// Image.FromFile keeps the chosen file locked until the image is disposed.
				pe.Image = Image.FromFile(fileDialog.FileName);
			}
			fileDialog.Dispose();
		}

		/// <summary>
		/// 手动选择图片
		/// </summary>
		/// <param name="pb"></param>
		public static void SelectPicture(PictureBox pb) {
			string dir = Path.Combine(Application.StartupPath, "Logo");

			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.InitialDirectory = dir;
			fileDialog.Title = "更换图片";
			fileDialog.Filter = "图片|*.jpg;*.png;*.bmp";
			if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				pb.Image = Image.FromFile(fileDialog.FileName);
			}
			fileDialog.Dispose();
		}
	}
}
