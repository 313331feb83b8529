/*
 * Hands out a per-purchase ISingleFileManager, deletes the local files of IHasLocalFile objects,
 * and can be started with user settings or stopped.
 */
using System.Collections.Generic;

using EvdaLor.DataModel;

namespace EvdaLor.Models
{
    public interface IFileManager
    {
        ISingleFileManager GetManager(PurchasedSingle single);
		void DeleteFiles(IEnumerable<IHasLocalFile> objects);

		void Stop();
		void Start(EvdaLor.DataModel.UserSettings settings);
		void SetSkipCloudSync(Page page);
    }
}
