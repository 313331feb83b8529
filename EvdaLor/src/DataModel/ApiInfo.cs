/*
 * Stores the pair of base URLs in the "apiInfo" table and gives it value equality, so two
 * instances with the same two URLs compare equal and hash alike.
 */
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("apiInfo")]
    public class ApiInfo
    {
        public string SharedBaseUrl { get; set; }

        public string ProtectedBaseUrl { get; set; }

        /// <summary>
        /// The static string.Equals accepts nulls, so two null URLs count as equal.
        /// </summary>
        protected bool Equals(ApiInfo other)
        {
            return string.Equals(SharedBaseUrl, other.SharedBaseUrl) && string.Equals(ProtectedBaseUrl, other.ProtectedBaseUrl);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact runtime type match: an instance of a derived type never equals a plain
            // ApiInfo.
            if (obj.GetType() != GetType()) return false;
            return Equals((ApiInfo)obj);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 can overflow int; unchecked lets it wrap instead of throwing, and
            // a null URL adds 0.
            unchecked
            {
                return ((SharedBaseUrl != null ? SharedBaseUrl.GetHashCode() : 0) * 397) ^ (ProtectedBaseUrl != null ? ProtectedBaseUrl.GetHashCode() : 0);
            }
        }
    }
}
