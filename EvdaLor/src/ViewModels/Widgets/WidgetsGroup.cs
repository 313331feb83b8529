/*
 * Groups single widgets into titled, observable groups by release year and chooses which groups
 * start active. YearGroupBuilder creates one year group per release year on demand and adds each
 * widget once. Each year group recomputes its subtitle from its singles' numbers whenever its
 * collection changes. The two activators then mark the latest-year groups active; one of them
 * limits the choice to groups that contain a purchased single whenever any do.
 */
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using System.Collections.Generic;
using System.Linq;

namespace EvdaLor.ViewModels.Widgets
{
    class WidgetsGroup : ObservableObject
    {
        public WidgetsGroup(string title)
        {
            Title = title;
            IsActive = false;
            ShowHeader = false;
            Wigets = new UICollection<IWidget>(true);
        }

        private bool showHeader;


        public bool ShowHeader
        {
            get { return showHeader; }
            set { SetProperty(ref showHeader, value); }
        }

        public string Title { get; private set; }

        private bool isActive;
        public bool IsActive
        {
            get { return isActive; }
            set { SetProperty(ref isActive, value); }
        }

        public UICollection<IWidget> Wigets { get; }
    }


    class SingleLibraryGroupActivator : IInitialGroupActivator
    {
        public IEnumerable<WidgetsGroup> ActivateGroups(IEnumerable<WidgetsGroup> groups)
        {
            // Every group must be a YesrSinglesWigetsGroup and every widget a SingleWidget, or the
            // casts throw.
            var singlesGroup = groups.Cast<YesrSinglesWigetsGroup>().ToList();

            var singlesGroupsSave = singlesGroup;

            if (singlesGroup.Count == 0)
            {
                return singlesGroup;
            }

            var purchasedSingles = singlesGroupsSave.Where(g => g.Wigets.Any(s => ((SingleWidget)s).Data.PurchasedSingle != null)).ToList();

            // If no group holds a purchased single, all groups are candidates.
            if (purchasedSingles.Count != 0)
            {
                singlesGroupsSave = purchasedSingles;
            }

            try
            {
                // Every candidate with the highest year is activated. The full list is returned
                // either way, including when activation throws.
                var maxYear = singlesGroupsSave.Max(g => g.Year);

                foreach (var group in singlesGroupsSave.Where(g => g.Year == maxYear))
                {
                    group.IsActive = true;
                }
            }
            catch (System.Exception)
            {
                return singlesGroup;
            }

            return singlesGroup;
        }
    }

    class YearGroupActivator : IInitialGroupActivator
    {
        public IEnumerable<WidgetsGroup> ActivateGroups(IEnumerable<WidgetsGroup> groups)
        {
            var singlesGroupsSave = groups.Cast<YesrSinglesWigetsGroup>().ToList();

            // An empty input is returned as is, since Max would throw on an empty sequence.
            if (singlesGroupsSave.Count == 0)
            {
                return singlesGroupsSave;
            }

            var maxYear = singlesGroupsSave.Max(g => g.Year);

            foreach (var group in singlesGroupsSave.Where(g => g.Year == maxYear))
            {
                group.IsActive = true;
            }

            return singlesGroupsSave;
        }
    }

    class YesrSinglesWigetsGroup : WidgetsGroup
    {
        private string subTitle;

        public YesrSinglesWigetsGroup(int year)
            : base(string.Format("Выпуски {0}", year))
        {
            Year = year;

            // The subtitle is recomputed on every Changed event of the collection.
            Wigets.Changed += OnCollectionChanged;
        }

        public int Year { get; }

        public string SubTitle
        {
            get { return subTitle; }
            set { SetProperty(ref subTitle, value); }
        }

        void OnCollectionChanged(IWidget item, int index, System.Collections.Specialized.NotifyCollectionChangedAction action)
        {
            if (Wigets.Count == 0)
            {
                SubTitle = "";
                return;
            }

            var min = int.MaxValue;

            var max = int.MinValue;

            // Foliant singles do not count toward the range. Example: numbers 3, 5 and 7 give the
            // range format with 3 and 7, a lone 4 gives the single-number format, and foliants
            // alone leave the subtitle empty.
            foreach (SingleWidget single in Wigets)
            {
                if (single.Data.IsFoliant) continue;

                min = System.Math.Min(single.Number, min);
                max = System.Math.Max(single.Number, max);
            }

            if (max == int.MinValue)
            {
                SubTitle = string.Empty;
                return;
            }

            if (max == min)
            {
                SubTitle = string.Format(AppResources.NumberFormat, max);
                return;
            }

            SubTitle = string.Format(AppResources.NumberRangeFormat, min, max);
        }
    }

    class YearGroupBuilder : IWigetGroupBuilder
    {
        #region Fields

        /// <summary>
        /// Holds one group per release year, kept for the builder's lifetime so that repeated
        /// widgets land in the same group.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, YesrSinglesWigetsGroup> groups =
            new System.Collections.Generic.Dictionary<int, YesrSinglesWigetsGroup>();

        #endregion


        #region IWigetGroupBuilder implementation

        public WidgetsGroup AddWiget(IWidget widget)
        {
            var group = GetGroup(widget);

            // A widget already in its group is not added again; the group is returned either way.
            if (!group.Wigets.Contains(widget))
            {
                group.Wigets.Add(widget);
            }

            return group;
        }

        WidgetsGroup GetGroup(IWidget widget)
        {
            // The year comes from the single's release date; the widget must be a SingleWidget.
            var year = ((SingleWidget)widget).Data.ReleaseDate.Year;

            YesrSinglesWigetsGroup group;

            if (!groups.TryGetValue(year, out group))
            {
                group = new YesrSinglesWigetsGroup(year);
                groups.Add(year, group);
            }

            return group;
        }

        #endregion
    }
}
