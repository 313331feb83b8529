/*
 * Turns a flat list of series widgets into display rows of two per row, with an optional title
 * string first. Each SetCollection call replaces the whole contents: it clears, adds the title
 * only when the input is non-empty, then adds a TwoSeriesNode for each pair and a OneSeriesNode
 * for an odd widget left at the end. Each node reports its row size through Measure: full sub-page
 * width by the row height plus spacing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
    internal class SeriesGroupper : ObservableCollection<object>
    {
        public class OneSeriesNode : IMeasuarable
        {
            public SeriesWidget Widget { get; private set; }

            public OneSeriesNode(SeriesWidget widget)
            {
                Widget = widget;
            }

            public Xamarin.Forms.Size Measure()
            {
                return new Xamarin.Forms.Size(Const.SubPage.Width, Const.SmallCover.SeriesOneInRowHeight + Const.General.Spacing);
            }
        }

        public class TwoSeriesNode : IMeasuarable
        {
            public SeriesWidget LeftSeriesWidget { get; private set; }
            public SeriesWidget RightSeriesWidget { get; private set; }

            public TwoSeriesNode(SeriesWidget leftSeriesWidget, SeriesWidget rightSeriesWidget)
            {
                LeftSeriesWidget = leftSeriesWidget;
                RightSeriesWidget = rightSeriesWidget;
            }

            public Xamarin.Forms.Size Measure()
            {
                return new Xamarin.Forms.Size(Const.SubPage.Width, Const.SmallCover.SeriesTwoInRowHeight + Const.General.Spacing);
            }
        }

        private readonly string title;

        public SeriesGroupper(string title = null)
        {
            this.title = title;
        }

        public void SetCollection(IList<IWidget> series)
        {
            if (Count > 0)
                Clear();

            // Returning here leaves the collection empty, so an empty input shows no title either.
            if (series.Count == 0)
                return;
            
            if (title != null)
                Add(title);
            
            var buffer = new List<SeriesWidget>();
            foreach (var widget in series)
            {
                // The cast throws InvalidCastException for any item that is not a SeriesWidget.
                // Example: five widgets give title, Two(1,2), Two(3,4), One(5).
                buffer.Add((SeriesWidget) widget);
                if (buffer.Count == 2)
                {
                    Add(new TwoSeriesNode(buffer[0], buffer[1]));
                    buffer = new List<SeriesWidget>();
                }
            }

            if (buffer.Count == 1)
                Add(new OneSeriesNode(buffer[0]));
            else if (buffer.Count == 2)
                Add(new TwoSeriesNode(buffer[0], buffer[1]));
        }
    }
}
