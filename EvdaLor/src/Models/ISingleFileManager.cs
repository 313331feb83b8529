/*
 * Download controller for one purchase: starts, pauses or aborts downloads, forces one ReaderFile,
 * reads a page image as bytes asynchronously, reports progress and completion, and deletes
 * content.
 */
using System;
using System.Threading.Tasks;

using EvdaLor.DataModel;
using EvdaLor.Models.Reader;
using EvdaLor.Utils;

namespace EvdaLor.Models
{
	public interface ISingleFileManager
	{
		bool IsCompleted { get; }

		ProgressReporter Progress { get; }

		void Unregister();
		void RaiseUpdateState();
		void ForceDownload(ReaderFile file);
		Task<byte[]> GetPageImageAsync(int pageNumber);

		void StartDownload();
		void AbortDownload();

		void SetRequestPagedState();

		void PauseDownload();
		void DeleteContent();
	}
}
