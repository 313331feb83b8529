/*
 * Disposable canvas: initialize with a background, draw images, end drawing, get the image.
 */
using System;

namespace EvdaLor.Models.Reader
{
	public interface IImageCanvas<T> : IDisposable
	{
        void Initialize(T backgroundImage);

        void EndDraw();
		void DrawImage(IImage<T> image);
		T GetImage();
	}
}
