/*
 * Holds a pair of small and large avatar URLs, fixed at construction because both setters are
 * private.
 */
using EvdaLor.Const;

namespace EvdaLor.DataModel
{
    public class AvatarData {
        public string SmallUrl { get; private set; }
        public string LargeUrl { get; private set; }

        public AvatarData(string smallUrl, string largeUrl) {
            SmallUrl = smallUrl;
            LargeUrl = largeUrl;
        }
    }
}
