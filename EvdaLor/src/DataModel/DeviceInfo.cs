/*
 * Captures the device's identity and screen metrics once, in readonly fields set by the
 * constructor, and formats them as a short text report.
 */
using Xamarin.Forms;

namespace EvdaLor.DataModel
{
    public class DeviceInfo
    {
        public readonly string Id;
        public readonly string OsVersion;
        public readonly string Model;
        public readonly double DialogShadowSize;
        public readonly double Width;
        public readonly double Height;
        public readonly double MenuHeight;
        public readonly double Scale;
        public readonly double CarrierHeight;
        /// <summary>
        /// Field initializer, so it reads Device.OS when the instance is built, before the
        /// constructor body runs.
        /// </summary>
        public readonly TargetPlatform OS = Device.OS;
        public readonly bool IsPhone;

        /// <summary>
        /// dialogShadowSize is optional and defaults to 0.0; IsPhone is not passed in but read from
        /// Device.Idiom.
        /// </summary>
        public DeviceInfo(string id, string osVersion, string model, double width, double height, double scale,
            double carrierHeight, double menuHeight, double dialogShadowSize = 0.0)
        {
            Id = id;
            OsVersion = osVersion;
            Model = model;
            Width = width;
            Height = height;
            Scale = scale;
            CarrierHeight = carrierHeight;
            DialogShadowSize = dialogShadowSize;
            MenuHeight = menuHeight;
            IsPhone = Device.Idiom == TargetIdiom.Phone;
        }

        public override string ToString()
        {
            // Width and Height are multiplied by Scale; a width of 375 at scale 2 prints as 750.
            // The idiom is argument {4}, so it appears after the model.
            return string.Format("OS: {0}\nModel: {1} ({4})\nScreen: {2}x{3}\n", OsVersion, Model,
                Width*Scale, Height*Scale, IsPhone ? "phone" : "tablet");
        }
    }
}
