/*
 * Details-style widget view with a recommender header inserted through InserView.
 */
using EvdaLor.Const;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Widgets.Singles
{
    class RecomendedDetailsView : NoneHeaderDetailsView 
    {
        private readonly RecomenerInfoView recomenderView;
         
        public RecomendedDetailsView()
        {
            recomenderView = new RecomenerInfoView(SmallCover.CoverWidth, SmallCover.HeaderHeight);
            InserView(recomenderView);
        }
      
        public override void OnWigetChanged(SingleWidget widget)
        {
            // The base handling runs before the header reads the recommender fields from the
            // widget.
            base.OnWigetChanged(widget);
            recomenderView.SetRecomendation(widget);
        }
    }
}
