/*
 * Persists the page mode and read mode chosen for each single in "localReadingState", one row per
 * SingleId, and copies them to and from a ReadingState.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("localReadingState")]
    internal class LocalReadingState
    {
        /// <summary>
        /// Used when a single has no saved row: Centrefold pages and Focused reading.
        /// </summary>
        public static LocalReadingState Default(int singleId)
        {
            return new LocalReadingState
            {
                PageMode = ReaderPageMode.Centrefold,
                ReadMode = ReaderReadMode.Focused,
                SingleId = singleId
            };
        }

        /// <summary>
        /// Takes LocalizedSingleId from the state as the row key.
        /// </summary>
        public static LocalReadingState GetFrom(ReadingState state)
        {
            return new LocalReadingState
            {
                PageMode = state.PageMode,
                ReadMode = state.ReadMode,
                SingleId = state.LocalizedSingleId
            };
        }

        /// <summary>
        /// Writes only the two modes back and leaves the state's single id untouched.
        /// </summary>
        public void ApplyTo(ReadingState state)
        {
            state.ReadMode = ReadMode;
            state.PageMode = PageMode;
        }

        [PrimaryKey]
        public int SingleId { get; set; }

        public ReaderPageMode PageMode { get; set; }

        public ReaderReadMode ReadMode { get; set; }
    }
}
