/*
 * Exposes the shadow size that ShadowGenerator reads to build or reuse shadows.
 */
namespace EvdaLor.Droid.Controls.Shadow
{
    interface IShadowView
    {
        int ShadowSize { get; }
    }
}
