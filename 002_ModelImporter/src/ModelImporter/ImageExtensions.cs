using System.Drawing;

namespace ModelImporter
{
	public static class ImageExtensions
	{
		/// <summary>
		/// A new bitmap of the image drawn at the given size.
		/// </summary>
		public static Image ResizeImage (this Image image, Size size)
		{
			return new Bitmap (image, size);
		}
	}
}
