// Stand-in for Mono.Android's Android.Content.Res: the device's resources (its display metrics and
// configuration), AssetManager and Orientation. The device here has the display that
// Resources.System.DisplayMetrics holds (density 1 and no size until a host sets them) and turns as
// an activity asks (Activity.RequestedOrientation). It holds none of the application's resources:
// a resource looked up by name is not found.
namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
        Square = 3,
    }

    public sealed class Resources : Java.Lang.Object
    {
        private Resources()
        {
        }

        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return 0;
        }

        public bool GetBoolean(int id)
        {
            throw new NotFoundException();
        }

        public int GetDimensionPixelSize(int id)
        {
            throw new NotFoundException();
        }

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException()
                : base("No such resource")
            {
            }
        }
    }

    public sealed class Configuration : Java.Lang.Object
    {
        internal Configuration()
        {
        }

        public Orientation Orientation { get; set; } = Orientation.Portrait;

        /// <summary>
        /// The display's size in dp.
        /// </summary>
        public int ScreenWidthDp
        {
            get { return (int)(Resources.System.DisplayMetrics.WidthPixels / Resources.System.DisplayMetrics.Density); }
        }

        public int ScreenHeightDp
        {
            get { return (int)(Resources.System.DisplayMetrics.HeightPixels / Resources.System.DisplayMetrics.Density); }
        }
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Device = new AssetManager();

        private AssetManager()
        {
        }
    }
}
