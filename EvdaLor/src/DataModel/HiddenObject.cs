/*
 * Stores a findable object placed on a comic page in the "hiddenObject" table, with its bounds in
 * four float columns, its found flag and its remote and local image paths. Position packs and
 * unpacks those columns as a Rectangle, and InCanvasRectangle holds a separate rectangle that is
 * not stored.
 */
using EvdaLor.Models;
using EvdaLor.Models.Reader.ComicsMath;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("hiddenObject")]
    public class HiddenObject : IHasLocalFile
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int PageIndex { get; set; }

        public int SingleId { get; set; }

        public bool WasFound { get; set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public string Title { get; set; }

        public string RemotePath { get; set; }

        public string LocalPath { get; set; }

        /// <summary>
        /// True once LocalPath holds text other than whitespace; a null or blank path counts as not
        /// downloaded.
        /// </summary>
        [Ignore]
        public bool IsDownloaded => !string.IsNullOrWhiteSpace(LocalPath);

        [Ignore]
        public Rectangle Position
        {
            // Built from the four stored columns on each read.
            get { return Rectangle.ByWidhHeight(Left, Top, Width, Height); }
            // Writing a Rectangle splits it back into the four mapped columns, which are what the
            // table stores.
            set
            {
                Top = value.Top;
                Left = value.Left;
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// Not stored, and assignable only through SetInCanvasRectangle.
        /// </summary>
        [Ignore]
        public Rectangle InCanvasRectangle { get; private set; }

        /// <summary>
        /// Returns the same instance, so the call can be chained, for example inside a Select over
        /// many objects.
        /// </summary>
        public HiddenObject SetInCanvasRectangle(Rectangle rectangle)
        {
            InCanvasRectangle = rectangle;
            return this;
        }
    }
}
