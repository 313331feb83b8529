/*
 * Stores files under the app's Personal folder, creating any subfolders a relative name needs.
 * Binary files are XOR-transformed with their byte index and a key on both write and read, so
 * reading with the same key restores the written bytes. Instance methods lock on the instance,
 * which serializes file access made through the same object.
 */
using System;
using System.IO;
using Android.OS;
using EvdaLor.Services;
using Environment = System.Environment;

namespace EvdaLor.Droid.Infrastructure
{
	internal class FileRepository : IFileRepository
	{
		public static string GetDbPath()
		{
			// GetFilePath creates the db subfolder, and the empty file created below makes sure
			// the path exists before it is returned.
			var dbPath = GetFilePath("db/club.db3");
			if (!File.Exists(dbPath))
			{
				File.Create(dbPath).Dispose();
			}
			
			return dbPath;
		}

		public long GetAvailableDiskSpace()
		{
			var stat = new StatFs(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
			if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr2)
			{
				var blockSize = stat.BlockSizeLong;
				// The smaller of the blocks available to the app and the free blocks is reported.
				var sizeAvailable = stat.AvailableBlocksLong * blockSize;
				var sizeFree = stat.FreeBlocksLong * blockSize;
				return Math.Min(sizeAvailable, sizeFree);
			}
			else
			{
#pragma warning disable 618
				// Declared as long so the multiplications below are done in 64 bits even though
				// the old block counts are ints.
				long blockSize = stat.BlockSize;
				var sizeAvailable = stat.AvailableBlocks * blockSize;
				var sizeFree = stat.FreeBlocks * blockSize;
				return Math.Min(sizeAvailable, sizeFree);
#pragma warning restore 618
			}
		}

		public bool CheckExists(string filename)
		{
			lock (this)
			{
				var path = GetFilePath(filename);
				return File.Exists(path);
			}
		}

		public long Write(string fileName, byte[] bytes, int key)
		{
			lock (this)
			{
				for (var i = 0; i < bytes.Length; i++)
				{
					// The caller's array is changed in place. The cast keeps the low 8 bits, so
					// index 258 acts like 2. Example: 0x10 at index 3 with key 5 becomes 0x16, and
					// reading it back gives 0x10 again.
					bytes[i] = (byte)(bytes[i] ^ i ^ key);
				}

				File.WriteAllBytes(GetFilePath(fileName), bytes);

				var info = new FileInfo(GetFilePath(fileName));
				return info.Length;
			}
		}

		public void Write(string fileName, string text, bool isAppend = true)
		{
			lock (this)
			{
				if (isAppend)
				{
					// AppendAllText creates the file if it is missing.
					File.AppendAllText(GetFilePath(fileName), text);
				}
				else
				{
					File.WriteAllText(GetFilePath(fileName), text);
				}
			}
		}

		public byte[] ReadBytes(string filename, int key)
		{
			lock (this)
			{
				try
				{
					var bytes = File.ReadAllBytes(GetFilePath(filename));

					for (var i = 0; i < bytes.Length; i++)
					{
						bytes[i] = (byte) (bytes[i] ^ i ^ key);
					}

					return bytes;
				}
				catch (FileNotFoundException)
				{
					// A missing file gives an empty array instead of an exception; a missing
					// folder cannot happen because GetFilePath creates it.
					return new byte[0];
				}
			}
		}

		public void Delete(string fileName)
		{
			lock (this)
			{
				File.Delete(GetFilePath(fileName));
			}
		}

		public string ReadText(string filename)
		{
			lock (this)
			{
				return File.ReadAllText(GetFilePath(filename));
			}
		}
		
		public void SetSkipCloudBackup(string filename)
		{
			// no iCloud on android
		}

		/// <summary>
		/// Example: "db/club.db3" becomes Personal/db/club.db3 after Personal/db is created, while
		/// a bare name goes straight into Personal.
		/// </summary>
		static string GetFilePath(string fileName)
		{
			var dirname = Path.GetDirectoryName(fileName);
			var filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			if (!string.IsNullOrWhiteSpace(dirname))
			{
				filePath = Path.Combine(filePath, dirname);

				if (!Directory.Exists(filePath))
				{
					Directory.CreateDirectory(filePath);
				}
			}

			return Path.Combine(filePath, Path.GetFileName(fileName));
		}
	}
}
