/*
 * Frame stores one frame of a comic page as a row in the SQLite "frames" table, keeping its
 * rectangle as four separate float columns. Position converts between those columns and a
 * Rectangle and is not stored itself. Clone copies every field, including Id.
 */
using EvdaLor.Models.Reader.ComicsMath;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("frames")]
    public class Frame
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int Number { get; set; }
        public int PageIndex { get; set; }
        public int SingleId { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        /// <summary>
        /// Ignored by SQLite. Each get builds a new Rectangle from the four columns, and set writes
        /// its edges back into them.
        /// </summary>
        [Ignore]
        public Rectangle Position
        {
            get
            {
                return Rectangle.ByWidhHeight(this.Left, this.Top,this.Width, this.Height);
            }
            set
            {
                this.Top = value.Top;
                this.Left = value.Left;
                this.Width = value.Width;
                this.Height = value.Height;
            }
        }

        public Frame Clone()
        {
            return new Frame
            {
                Id = this.Id,
                PageIndex = this.PageIndex,
                SingleId = this.SingleId,
                Left = this.Left,Top = this.Top,
                Width = this.Width, Height = this.Height,
                Number = this.Number
            };
        }
    }
}
