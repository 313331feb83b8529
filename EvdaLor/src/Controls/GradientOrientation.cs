/*
 * Axis a gradient runs along: Vertical or Horizontal, numbered from zero.
 */
namespace EvdaLor.Controls
{
    public enum GradientOrientation
    {
        Vertical,
        Horizontal
    }
}
