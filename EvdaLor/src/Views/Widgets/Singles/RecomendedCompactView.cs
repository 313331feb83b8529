/*
 * Compact cover view with a recommender header inserted as its first child; widget changes update
 * both the cover and the header.
 */
using EvdaLor.Const;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Widgets.Singles
{
    class RecomendedCompactView : NoneHeaderCompactView
    {
        private readonly RecomenerInfoView recomenderView;

        /// <summary>
        /// Uses the same cover width and popular-shelf widget size as PopularCompactView.
        /// </summary>
        public RecomendedCompactView() : base (SmallCover.CoverWidth, HelfHelper.GetWidgetSize(ShelfType.Popular, true))
        {
            recomenderView = new RecomenerInfoView(WidthRequest, SmallCover.HeaderHeight);
            recomenderView.HeightRequest += SmallCover.HeaderSpacing;
            Children.Insert(0, recomenderView);
        }

        public override void OnWigetChanged(SingleWidget widget)
        {
            // The base handling runs first, and then the header is filled from the same widget.
            base.OnWigetChanged(widget);
            recomenderView.SetRecomendation(widget);
        }
    }
}
