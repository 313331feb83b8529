// Stand-in for Mono.Android's Java.Util: Locale, the device's language, which here is the culture
// of the process (java.util.Locale spells "en-US" as "en_US").
namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private readonly string name;

        private Locale(string name)
        {
            this.name = name;
        }

        public static Locale Default
        {
            get { return new Locale(System.Globalization.CultureInfo.CurrentCulture.Name.Replace("-", "_")); }
        }

        public override string ToString()
        {
            return name;
        }

        public string ToLanguageTag()
        {
            return name.Replace("_", "-");
        }
    }
}
