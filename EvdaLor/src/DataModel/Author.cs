/*
 * Maps the "author" table, tying an author name to a single by SingleId.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("author")]
    public class Author
    {
        [PrimaryKey]
        public int Id { get; set; }

        public int SingleId { get; set; }

        public string Name { get; set; }
    }
}
