/*
 * Links a single to a series in "singleInSeries", with its number and episode type.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("singleInSeries")]
    public class SeriesEpisode
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int SingleId { get; set; }

        public int SeriesId { get; set; }

        public int Number { get; set; }

        public bool HasNumber { get; set; }

        public EpisodeType EpisodeType { get; set; }
    }
}
