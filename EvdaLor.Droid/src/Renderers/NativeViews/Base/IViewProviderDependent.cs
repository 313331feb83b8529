/*
 * Lets a view receive the ViewProvider it depends on after construction.
 */
namespace EvdaLor.Droid.Renderers.NativeViews.Base
{
    interface IViewProviderDependent
    {
        void SetViewProvider(ViewProvider provider);
    }
}
