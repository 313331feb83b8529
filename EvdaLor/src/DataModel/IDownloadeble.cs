/*
 * Download state with stored object, local and external paths; Succsess receives the local path.
 */
namespace EvdaLor.DataModel
{
	interface IDownloadeble
	{
		object DbObject { get; }

		bool IsDownloaded { get; }
		string LocalPath { get; }
		string ExternalPath { get; }

		void Succsess(string localPath);

	}
}
