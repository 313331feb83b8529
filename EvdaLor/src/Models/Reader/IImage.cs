/*
 * A native image of type T with its relative position; T is covariant.
 */
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
	public interface IImage<out T>
	{
		Rectangle RelativePosition { get; }
		T NativeImage { get; }
	}
}
