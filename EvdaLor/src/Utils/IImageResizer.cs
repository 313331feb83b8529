/*
 * Contract that resizes a media file or a byte array to a width and height, returning bytes.
 */
using Plugin.Media.Abstractions;

namespace EvdaLor.Utils
{
	public interface IImageResizer
	{
		byte[] Resize(MediaFile file, int width, int height);

		byte[] Resize(byte[] array, int width, int height);
	}
}
