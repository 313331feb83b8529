/*
 * Builds the promotion block shown in the reader, laid out for phone or tablet according to the
 * current device idiom, and fills it from the reader's promotion view model.
 */
namespace EvdaLor.Droid.Widgets.Reader
{
    using System.Linq;

    using Android.Content;

    using Xamarin.Forms;

    using ViewModels.Reader;

    internal static class PromotionViewFactory
    {
        public static PromotionView CreatePromotionView(IReaderPromotionViewModel promotionViewModel, Context context)
        {
            var idiom = Device.Idiom == TargetIdiom.Phone ? PromotedType.Phone : PromotedType.Tablet;
            var promotionblock = new PromotionView(context, idiom, idiom);
            // A next single takes precedence. The series is promoted only when there is no next
            // single, and nothing is promoted when both are null.
            if (promotionViewModel.NextSingle != null)
            {
                promotionblock.AddPromotedSingle(promotionViewModel.NextSingle);
            }
            else if (promotionViewModel.CurrentSeries != null)
            {
                promotionblock.AddPromotedSeries(promotionViewModel.CurrentSeries);
            }

            if (promotionViewModel.RelatedSingles != null)
            {
                // Related singles are added regardless of the branch above and are copied into a
                // list first.
                promotionblock.AddRelatedSingleCollection(promotionViewModel.RelatedSingles.ToList());
            }

            return promotionblock;
        }
    }
}
