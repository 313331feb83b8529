/*
 * Immutable pair of coordinates: a point's position on the canvas and its matching position on the
 * display.
 */
namespace EvdaLor.Models.Reader.ComicsMath
{
    public class CanvasPoint
    {
        public readonly float CanvasX, CanvasY;
        public readonly float DisplayX, DisplayY;
        public CanvasPoint(float canvasX, float canvasY, float displayX, float displayY)
        {
            CanvasY = canvasY;
            CanvasX = canvasX;
            DisplayX = displayX;
            DisplayY = displayY;
        }
    }
}
