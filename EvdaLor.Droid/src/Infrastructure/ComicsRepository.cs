/*
 * Loads comic page images from the file repository, by ReaderFile or by a plain file name, and
 * decodes them into bitmaps. Both lookups read key-decoded bytes through IFileRepository.ReadBytes
 * with the key given at construction, then decode in RGB565, which uses 2 bytes per pixel instead
 * of 4 for ARGB8888.
 */
using System.Threading.Tasks;
using Android.Graphics;
using EvdaLor.Models.Reader;
using EvdaLor.Services;

namespace EvdaLor.Droid.Infrastructure
{
	internal class ComicsRepository : IDataRepository<ReaderFile, Bitmap>, IDataRepository<string, Bitmap>
	{
		readonly IFileRepository fileRepo;
		readonly int key;

		public ComicsRepository(IFileRepository fileRepo, int key)
		{
			this.fileRepo = fileRepo;
			this.key = key;
		}

		public async Task<Bitmap> GetAsync(ReaderFile dataId)
		{
			var options = new BitmapFactory.Options
			{
				InPreferredConfig = Bitmap.Config.Rgb565,
			};
			var byteArrayAsync = GetByteArray(dataId);
			// BitmapFactory returns null for bytes it cannot decode, including an empty array.
			var bitmap = await BitmapFactory.DecodeByteArrayAsync(byteArrayAsync, 0, byteArrayAsync.Length, options);

			return bitmap;
		}

		public async Task<Bitmap> GetAsync(string dataId)
		{
			var options = new BitmapFactory.Options
			{
				InPreferredConfig = Bitmap.Config.Rgb565,
			};
			var byteArrayAsync = fileRepo.ReadBytes(dataId, key);
			var bitmap = await BitmapFactory.DecodeByteArrayAsync(byteArrayAsync, 0, byteArrayAsync.Length, options);

			return bitmap;
		}

		public void Reset()
		{
		}

		/// <summary>
		/// A ReaderFile is resolved through its LocalPath, so both GetAsync overloads end up
		/// reading the same files.
		/// </summary>
		byte[] GetByteArray(ReaderFile source)
		{
			return fileRepo.ReadBytes(source.LocalPath, key);
		}
	}
}
