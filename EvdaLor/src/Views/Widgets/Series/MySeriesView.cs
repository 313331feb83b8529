/*
 * Small series cover sized to the shelf's fixed series item size.
 */
using EvdaLor.Const;

namespace EvdaLor.Views.Widgets.Series
{
    internal class MySeriesView : SeriesSmallCoverView
    {
        public MySeriesView() : base(Shelf.SeriesInShelfSize.Width, Shelf.SeriesInShelfSize.Height)
        {
        }
    }
}
