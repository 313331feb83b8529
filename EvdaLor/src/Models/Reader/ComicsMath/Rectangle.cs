using System;

namespace EvdaLor.Models.Reader.ComicsMath
{
    /// <summary>
    /// Immutable rectangle. The reader model keeps it relative to a page or canvas, where Default
    /// (0, 0, 1, 1) is the whole page; the page views also use it in pixels (ConvertToAbs).
    /// </summary>
    public class Rectangle : IEquatable<Rectangle>
    {
        public static readonly Rectangle Default = new Rectangle(0, 0, 1, 1);

        private Rectangle(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public float Left { get; }
        public float Top { get; }
        public float Width { get; }
        public float Height { get; }

        /// <summary>
        /// Corners: X1/Y1 is the top-left, X2/Y2 the bottom-right.
        /// </summary>
        public float X1 => Left;
        public float Y1 => Top;
        public float X2 => Left + Width;
        public float Y2 => Top + Height;

        /// <summary>
        /// Doubles are accepted because the server sends frame positions as doubles.
        /// </summary>
        public static Rectangle ByWidhHeight(double left, double top, double width, double height)
        {
            return new Rectangle((float)left, (float)top, (float)width, (float)height);
        }

        public static Rectangle WithoutOffset(double width, double height)
        {
            return ByWidhHeight(0, 0, width, height);
        }

        /// <summary>
        /// 0 for a point inside or on the edge, otherwise the straight distance to the nearest
        /// edge or corner.
        /// </summary>
        public double DistanceTo(float x, float y)
        {
            var dx = Math.Max(Math.Max(Left - x, 0), x - X2);
            var dy = Math.Max(Math.Max(Top - y, 0), y - Y2);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Maps this relative rectangle into the given absolute area: Left 0.5 in an area 200 wide
        /// starting at 100 becomes 200.
        /// </summary>
        public Rectangle ConvertToAbs(Rectangle area)
        {
            return ByWidhHeight(
                area.Left + Left * area.Width,
                area.Top + Top * area.Height,
                Width * area.Width,
                Height * area.Height);
        }

        public Rectangle Scale(float scale)
        {
            return ByWidhHeight(Left * scale, Top * scale, Width * scale, Height * scale);
        }

        public Rectangle Shift(float dx, float dy)
        {
            return ByWidhHeight(Left + dx, Top + dy, Width, Height);
        }

        /// <summary>
        /// Grows one side, keeping the centre, until the sides have the proportions width:height.
        /// The other side is left as it is.
        /// </summary>
        public Rectangle ExpandToProportions(float width, float height)
        {
            if (width <= 0 || height <= 0 || Width <= 0 || Height <= 0)
            {
                return this;
            }
            var proportions = width / height;
            if (Width / Height < proportions)
            {
                var newWidth = Height * proportions;
                return ByWidhHeight(Left - (newWidth - Width) / 2, Top, newWidth, Height);
            }
            var newHeight = Width / proportions;
            return ByWidhHeight(Left, Top - (newHeight - Height) / 2, Width, newHeight);
        }

        /// <summary>
        /// Keeps a window (bounds) over this rectangle scaled by scale: along each axis the window
        /// is centred when it is larger than the scaled rectangle, and otherwise moved back inside
        /// it.
        /// </summary>
        public Rectangle Arrange(Rectangle bounds, float scale)
        {
            var area = Scale(scale);
            return ByWidhHeight(
                ArrangeAxis(bounds.Left, bounds.Width, area.Left, area.Width),
                ArrangeAxis(bounds.Top, bounds.Height, area.Top, area.Height),
                bounds.Width,
                bounds.Height);
        }

        /// <summary>
        /// Linear step from this rectangle to the target: coeff 0 gives this, 1 gives the target.
        /// </summary>
        public Rectangle TransformTo(Rectangle target, float coeff)
        {
            return ByWidhHeight(
                Left + (target.Left - Left) * coeff,
                Top + (target.Top - Top) * coeff,
                Width + (target.Width - Width) * coeff,
                Height + (target.Height - Height) * coeff);
        }

        public bool Equals(Rectangle other)
        {
            return !ReferenceEquals(other, null)
                && Left == other.Left && Top == other.Top && Width == other.Width && Height == other.Height;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Rectangle);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = Left.GetHashCode();
                hash = hash * 397 ^ Top.GetHashCode();
                hash = hash * 397 ^ Width.GetHashCode();
                return hash * 397 ^ Height.GetHashCode();
            }
        }

        public override string ToString()
        {
            return string.Format("[{0}; {1}; {2}x{3}]", Left, Top, Width, Height);
        }

        private static float ArrangeAxis(float start, float size, float areaStart, float areaSize)
        {
            if (size >= areaSize)
            {
                return areaStart - (size - areaSize) / 2;
            }
            return Math.Min(Math.Max(start, areaStart), areaStart + areaSize - size);
        }
    }
}
