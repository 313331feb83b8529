/*
 * Renders FastCell list cells and reuses native views per parent through FastCellCache. If the
 * list offers a convertView that the cache knows, the cache rebinds that view to the incoming
 * cell. Otherwise a new FastCell of the same runtime type is created and prepared with the item's
 * binding context. The base ViewCellRenderer renders it, and the new cell is cached together with
 * its view.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.Collections.FastCell), typeof(EvdaLor.Droid.Renderers.FastCellRenderer))]
namespace EvdaLor.Droid.Renderers
{
    using System;
    using Android.Content;
    using Android.Views;
    using EvdaLor.Controls.Collections;
    using EvdaLor.Droid.Infrastructure;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    public class FastCellRenderer : ViewCellRenderer
    {       
        protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
        {
            var cache = FastCellCache.Instance.GetCellCache(parent);
            FastCell fCell = item as FastCell;
            Android.Views.View view = convertView;
            
            if (view != null && cache.IsCached(view))
            {                                      
                cache.RecycleCell(view, fCell);                
            } else
            {
                // Activator needs a FastCell subtype with a public parameterless constructor and
                // throws otherwise. Copying Parent puts the new cell in the same tree as the item.
                var newCell = (FastCell)Activator.CreateInstance(item.GetType());
                newCell.Parent = item.Parent;
                newCell.PrepareCell(item.BindingContext);
                view = base.GetCellCore(newCell, convertView, parent, context);
                cache.CacheCell(newCell, view);
            }

            return view;
        }
    }                       
}
