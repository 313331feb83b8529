// Stand-in for Mono.Android's Android.Graphics: Color, Point, Bitmap (with its Config and
// CompressFormat), BitmapFactory, Canvas, Paint, Typeface, the rectangles, points, Matrix, Path and
// shaders, as the Android head calls them.
// Bitmaps are real here: SkiaSharp decodes, scales, draws and encodes them. The application's own
// resources are not packaged here, so a bitmap decoded from a resource is blank (1x1), as the
// placeholder images are. A typeface loads no font: nothing is drawn with text; a canvas draws
// bitmaps and moves, and no shapes or paths.
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
            : this((argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff, (argb >> 24) & 0xff)
        {
        }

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

        public static Color Transparent { get; } = new Color(0, 0, 0, 0);

        public static Color Black { get; } = new Color(0, 0, 0, 255);

        public static Color White { get; } = new Color(255, 255, 255, 255);

        public int ToArgb()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(red, green, blue, alpha);
        }

        public static implicit operator int(Color color)
        {
            return color.ToArgb();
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

        public static Bitmap DecodeStream(Stream stream)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            return DecodeByteArray(bytes.ToArray(), 0, (int)bytes.Length);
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
            Width = bitmap.Width;
            Height = bitmap.Height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// Always the full bitmap size, whatever has been translated, scaled or clipped, while
        /// Android returns the current clip in local coordinates.
        /// </summary>
        public Rect ClipBounds
        {
            get { return new Rect(0, 0, Width, Height); }
        }

        /// <summary>
        /// The paint is ignored, so its alpha and filters are not applied, unlike Android's Canvas,
        /// which draws the bitmap through the given paint.
        /// </summary>
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
            native.DrawBitmap(bitmap.Native, left, top);
        }

        /// <summary>
        /// The paint is ignored here too. A null source rectangle means the whole bitmap, as on
        /// Android, and the source is scaled to fill the destination rectangle.
        /// </summary>
        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
        {
            native.DrawBitmap(bitmap.Native, src == null ? new SKRect(0, 0, bitmap.Width, bitmap.Height) : new SKRect(src.Left, src.Top, src.Right, src.Bottom), new SKRect(dst.Left, dst.Top, dst.Right, dst.Bottom));
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
            DrawBitmap(bitmap, src, new RectF(dst.Left, dst.Top, dst.Right, dst.Bottom), paint);
        }

        public int Save()
        {
            return native.Save();
        }

        /// <summary>
        /// The flags are ignored and everything is saved, as with the plain Save.
        /// </summary>
        public int Save(SaveFlags saveFlags)
        {
            return native.Save();
        }

        public void Restore()
        {
            native.Restore();
        }

        public void Translate(float dx, float dy)
        {
            native.Translate(dx, dy);
        }

        public void Scale(float sx, float sy)
        {
            native.Scale(sx, sy);
        }

        /// <summary>
        /// Empty here, while Android multiplies the current transform by the matrix.
        /// </summary>
        public void Concat(Matrix matrix)
        {
        }

        /// <summary>
        /// Nothing is clipped and the result is always true, while Android narrows the clip and
        /// returns false when the resulting clip is empty.
        /// </summary>
        public bool ClipRect(RectF rect, Region.Op op)
        {
            return true;
        }

        /// <summary>
        /// As with ClipRect, the path clips nothing and the result is always true.
        /// </summary>
        public bool ClipPath(Path path)
        {
            return true;
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawPaint(Paint paint)
        {
        }

        protected override void Dispose(bool disposing)
        {
            native.Flush();
            native.Dispose();
        }
    }

    [System.Flags]
    public enum SaveFlags
    {
        Matrix = 1,
    }

    public class Region : Java.Lang.Object
    {
        public enum Op
        {
            Difference = 0,
        }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        /// <summary>
        /// The flags are ignored, so AntiAlias stays false even when PaintFlags.AntiAlias is
        /// passed, unlike Android's Paint, which sets it from the flags.
        /// </summary>
        public Paint(PaintFlags flags)
        {
        }

        public Color Color { get; set; }

        /// <summary>
        /// Alpha and Color are kept apart here: setting one leaves the other unchanged, while on
        /// Android setting the alpha changes the colour's alpha byte, and setting the colour
        /// changes the alpha.
        /// </summary>
        public int Alpha { get; set; } = 255;

        public float StrokeWidth { get; set; }

        public bool AntiAlias { get; set; }

        public float TextSize { get; set; }

        public int[] DrawableState { get; set; }

        public Typeface Typeface { get; private set; }

        public Shader Shader { get; private set; }

        public Style PaintStyle { get; private set; }

        public void SetStyle(Style style)
        {
            PaintStyle = style;
        }

        public Typeface SetTypeface(Typeface typeface)
        {
            return Typeface = typeface;
        }

        public Shader SetShader(Shader shader)
        {
            return Shader = shader;
        }

        /// <summary>
        /// An estimate rather than a measurement of glyph advances: each character counts as half
        /// the text size, so "abcd" at a text size of 20 gives 4 * 20 / 2 = 40. Null or empty text
        /// gives 0.
        /// </summary>
        public float MeasureText(string text)
        {
            return (text?.Length ?? 0) * TextSize / 2;
        }

        public enum Style
        {
            Fill = 0,
            Stroke = 1,
            FillAndStroke = 2,
        }
    }

    [System.Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
    }

    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width()
        {
            return Right - Left;
        }

        public int Height()
        {
            return Bottom - Top;
        }

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Set(left, top, right, bottom);
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        public float Width()
        {
            return Right - Left;
        }

        public float Height()
        {
            return Bottom - Top;
        }

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class PointF : Java.Lang.Object
    {
        public float X { get; set; }

        public float Y { get; set; }

        public void Set(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class Matrix : Java.Lang.Object
    {
        public const int MscaleX = 0;

        public void Set(Matrix src)
        {
        }

        /// <summary>
        /// None of the matrix operations change anything here; the matrix always stays the
        /// identity, while Android's Matrix updates its values and returns true.
        /// </summary>
        public bool PostTranslate(float dx, float dy)
        {
            return true;
        }

        public bool PostScale(float sx, float sy, float px, float py)
        {
            return true;
        }

        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf)
        {
            return true;
        }

        /// <summary>
        /// The array is left as it is, while Android fills it with the matrix's nine values.
        /// </summary>
        public void GetValues(float[] values)
        {
        }

        /// <summary>
        /// Copies src into dst unchanged, which is the identity mapping; Android's Matrix maps the
        /// rectangle through its transform instead.
        /// </summary>
        public bool MapRect(RectF dst, RectF src)
        {
            dst.Set(src.Left, src.Top, src.Right, src.Bottom);
            return true;
        }

        public enum ScaleToFit
        {
            Fill = 0,
        }
    }

    public class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y)
        {
        }

        public void LineTo(float x, float y)
        {
        }

        public void Close()
        {
        }

        public void AddRect(float left, float top, float right, float bottom, Direction dir)
        {
        }

        public void SetFillType(FillType ft)
        {
        }

        public enum Direction
        {
            Ccw = 1,
        }

        public enum FillType
        {
            EvenOdd = 1,
        }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode
        {
            Mirror = 2,
        }
    }

    public class RadialGradient : Shader
    {
        /// <summary>
        /// The arguments are not kept, unlike Android's RadialGradient, which builds a shader from
        /// them.
        /// </summary>
        public RadialGradient(float centerX, float centerY, float radius, Color centerColor, Color edgeColor, TileMode tileMode)
        {
        }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class Xfermode : Java.Lang.Object
    {
    }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
        }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            Clear = 0,
        }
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
