/*
 * Page is a row of the "pages" table that records where a page file lives, both remotely and
 * locally. It counts as downloaded once Succsess stores a non-blank local path.
 */
using EvdaLor.Models;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("pages")]
    public class Page : IDownloadeble, IHasLocalFile
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int SingleId { get; set; }
        public int PagesCount { get; set; }
        public int Index { get; set; }
        public long FileSize { get; set; }

        [Ignore]
        public bool IsDownloaded
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.LocalPath);
            }
        }

        public string ExternalPath { get; set; }
        public string LocalPath { get; set; }

        public bool IsIsolated { get; set; }

        public void Succsess(string localPath)
        {
            LocalPath = localPath;
        }

        /// <summary>
        /// Returns the page itself as the object to persist.
        /// </summary>
        public object DbObject { get { return this; } }
    }
}
