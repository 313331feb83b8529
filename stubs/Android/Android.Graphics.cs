// Stand-in for Mono.Android's Android.Graphics: Color, Point, Bitmap (with its Config and
// CompressFormat), BitmapFactory, Canvas, Paint and Typeface, as the Android head calls them.
// Bitmaps are real here: SkiaSharp decodes, scales, draws and encodes them. The application's own
// resources are not packaged here, so a bitmap decoded from a resource is blank (1x1), as the
// placeholder images are. A typeface loads no font: nothing is drawn with text.
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public int ToArgb()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }
    }

    public class Point : Java.Lang.Object
    {
        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        private SKBitmap native;

        internal Bitmap(SKBitmap native)
        {
            this.native = native;
            HasAlpha = native.AlphaType != SKAlphaType.Opaque;
        }

        internal SKBitmap Native
        {
            get { return native ?? throw new Java.Lang.Exception("Can't use a recycled bitmap"); }
        }

        public int Width
        {
            get { return Native.Width; }
        }

        public int Height
        {
            get { return Native.Height; }
        }

        public bool HasAlpha { get; set; }

        public bool IsRecycled
        {
            get { return native == null; }
        }

        public Config GetConfig()
        {
            return Config.From(Native.ColorType);
        }

        public void PrepareToDraw()
        {
        }

        /// <summary>
        /// Frees the pixels; the bitmap can't be used after.
        /// </summary>
        public void Recycle()
        {
            native?.Dispose();
            native = null;
        }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            var bitmap = new SKBitmap(width, height, config.ColorType, config.ColorType == SKColorType.Rgb565 ? SKAlphaType.Opaque : SKAlphaType.Premul);
            bitmap.Erase(SKColors.Transparent);
            return new Bitmap(bitmap);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var info = new SKImageInfo(dstWidth, dstHeight, src.Native.ColorType, src.Native.AlphaType);
            return new Bitmap(src.Native.Resize(info, filter ? SKFilterQuality.Medium : SKFilterQuality.None));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var image = SKImage.FromBitmap(Native))
            using (var data = image.Encode(format.Format, quality))
            {
                if (data == null)
                {
                    return false;
                }

                data.SaveTo(stream);
                return true;
            }
        }

        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Alpha8 = new Config(SKColorType.Alpha8);
            public static readonly Config Rgb565 = new Config(SKColorType.Rgb565);
            public static readonly Config Argb8888 = new Config(SKColorType.Rgba8888);

            private Config(SKColorType colorType)
            {
                ColorType = colorType;
            }

            internal SKColorType ColorType { get; }

            internal static Config From(SKColorType colorType)
            {
                switch (colorType)
                {
                    case SKColorType.Alpha8:
                        return Alpha8;
                    case SKColorType.Rgb565:
                        return Rgb565;
                    default:
                        return Argb8888;
                }
            }
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);
            public static readonly CompressFormat Webp = new CompressFormat(SKEncodedImageFormat.Webp);

            private CompressFormat(SKEncodedImageFormat format)
            {
                Format = format;
            }

            internal SKEncodedImageFormat Format { get; }
        }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Null when the bytes are no image, as on Android.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (data == null || length <= 0)
            {
                return null;
            }

            SKBitmap decoded;
            using (var bytes = SKData.CreateCopy(new MemoryStream(data, offset, length, false).ToArray()))
            using (var codec = SKCodec.Create(bytes))
            {
                decoded = codec == null ? null : SKBitmap.Decode(codec);
            }

            if (decoded == null)
            {
                return null;
            }

            var config = opts?.InPreferredConfig;
            if (config != null && config.ColorType != decoded.ColorType)
            {
                var converted = decoded.Copy(config.ColorType);
                if (converted != null)
                {
                    decoded.Dispose();
                    decoded = converted;
                }
            }

            return new Bitmap(decoded);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return DecodeByteArray(data, offset, length, null);
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts)
        {
            return Task.Run(() => DecodeByteArray(data, offset, length, opts));
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            return Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        }

        public class Options : Java.Lang.Object
        {
            public Bitmap.Config InPreferredConfig { get; set; }
        }
    }

    public sealed class Canvas : Java.Lang.Object
    {
        private readonly SKCanvas native;

        public Canvas(Bitmap bitmap)
        {
            native = new SKCanvas(bitmap.Native);
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            native.DrawBitmap(bitmap.Native, left, top);
        }

        protected override void Dispose(bool disposing)
        {
            native.Flush();
            native.Dispose();
        }
    }

    public class Paint : Java.Lang.Object
    {
    }

    public sealed class Typeface : Java.Lang.Object
    {
        private Typeface()
        {
        }

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            return new Typeface();
        }
    }
}
