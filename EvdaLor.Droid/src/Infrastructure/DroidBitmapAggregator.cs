/*
 * Combines several bitmaps into one horizontal strip with all of them scaled to the size of the
 * first. One input is returned as it is, and a null single input or any failure gives the grey
 * logo resource instead.
 */
using System;
using Android.App;
using Android.Graphics;
using EvdaLor.Models.Reader;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Infrastructure
{
	internal class DroidBitmapAggregator : IDataAgreggator<Bitmap>
	{
		public Bitmap Aggregate(params Bitmap[] data)
		{
			try
			{
				// An empty array throws here, and the catch below turns that into the grey logo.
				if (data.Length == 0)
					throw new InvalidOperationException("data count = 0");

				if (data.Length == 1)
				{
					return data[0] ?? BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.main_logo_grey);
				}

				var height = data[0].Height;
				var width = data[0].Width;

				// Example: three inputs whose first is 400x600 give a 1200x600 result.
				var resultBitmap = Bitmap.CreateBitmap(width * data.Length, height, data[0].GetConfig());

				using (var comboImage = new Canvas(resultBitmap))
				{
					for (var i = 0; i < data.Length; i++)
					{
						// Every input is recycled after drawing, either inside GetScaled or by the
						// Recycle call here, so callers must not use the passed bitmaps
						// afterwards.
						using (var bitmap = GetScaled(data[i], width, height))
						{
							// Example: the second bitmap, 800x1200 in size, is scaled to 400x600
							// and drawn at x = 400.
							comboImage.DrawBitmap(bitmap, width * i, 0f, null);
							bitmap.Recycle();
						}
					}
				}

				// Marks the strip as opaque.
				resultBitmap.HasAlpha = false;
				resultBitmap.PrepareToDraw();

				return resultBitmap;
			}
			catch (Exception ex)
			{
				Logger.Error(ex.ToString(), nameof(Aggregate));

				return BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.main_logo_grey);
			}
		}

		private Bitmap GetScaled(Bitmap source, int width, int height)
		{
			// A bitmap that already has the target size comes back as the same object, and the
			// caller then recycles it.
			if (source.Width == width && source.Height == height)
			{
				return source;
			}

			var scaled = Bitmap.CreateScaledBitmap(source, width, height, true);
			source.Recycle();
			source.Dispose();
			return scaled;
		}
	}
}
