/*
 * Represents one entry of a friend activity feed and builds its display text. FormattedMessage
 * chooses a sentence from ActionType, ResultType and ObjectType, pairing a localized verb phrase
 * in the regular font with the name of the affected object in bold. Any combination not handled,
 * or any failure while building, falls back to the localized Message. ElapsedTime is computed from
 * the clock, so RaiseChanged must be called to have bound views read it again. GetNumber returns
 * an empty string until Init supplies a different function.
 */
using System;
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets;
using SQLite;
using Xamarin.Forms;

namespace EvdaLor.DataModel
{
    public class FriendAction : ObservableObject, IUserAction, IDateable
    {
        public int Id { get; set; }

        public User User { get; set; }

        public IContentItem AffectedItem { get; set; }

        public DateTime Date { get; set; }

        public int ObjectId { get; set; }

        public int ResultId { get; set; }

        public string MessageEn { get; set; }
        public string MessageRu { get; set; }

        [Ignore]
        public string Message
        {
            get { return LanguageHelper.Translate(MessageRu, MessageEn); }
        }

        public FriendActionType ActionType { get; set; }

        public FriendActionResult ResultType { get; set; }

        public FriendActionObject ObjectType { get; set; }

        public object ActionResult { get; set; }

        public IWidget AffectedWidget { get; set; }

        /// <summary>
        /// Starts as true for every new instance.
        /// </summary>
        public bool IsValid { get; set; } = true;

        /// <summary>
        /// Has no backing field, so only RaiseChanged announces that its value has moved on.
        /// </summary>
        public TimeSpan ElapsedTime
        {
            get { return DateTime.Now - Date; }
        }

        private bool isExpanded;

        [Ignore]
        public bool IsExpanded
        {
            get { return isExpanded; }
            set { SetProperty(ref isExpanded, value); }
        }

        [Ignore]
        public ICommand NavigateToContentCommand { get; set; }

        [Ignore]
        public ICommand NavigateToCommentCommand { get; set; }

        [Ignore]
        public ICommand ExpandCommand { get; set; }

        [Ignore]
        public ICommand NavigateToProflleCommand { get; set; }

        /// <summary>
        /// Builds a new FormattedString on each read instead of caching one.
        /// </summary>
        [Ignore]
        public FormattedString FormattedMessage
        {
            get
            {
                var formatedString = GetFormatedString(this);
                return formatedString;
            }
        }

        /// <summary>
        /// Default returns an empty string, so GetNumber works before Init is called.
        /// </summary>
        private Func<string> getNumber = () => string.Empty;

        public string GetNumber()
        {
            return getNumber();
        }

        public void RaiseChanged()
        {
            OnPropertyChanged("ElapsedTime");
        }

        /// <summary>
        /// Replaces the number source; later GetNumber calls use getNumberFunc.
        /// </summary>
        public void Init(Func<string> getNumberFunc)
        {
            getNumber = getNumberFunc;
        }

        /// <summary>
        /// Every branch adds two spans: a regular-font phrase that ends in a space, then the object
        /// name in bold, so the two read as one sentence.
        /// </summary>
        private FormattedString GetFormatedString(FriendAction action)
        {
            try
            {
                var result = new FormattedString();
                // Registering is checked first, so it wins over any ResultType and ObjectType
                // values.
                if (action.ActionType == FriendActionType.Registering)
                {
                    result.Spans.Add(new Span
                    {
                        Text = action.User.FullName + " " + AppResources.FeedUserRegistered+ " ",
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.RegularFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });

                    result.Spans.Add(new Span
                    {
                        Text = action.User.NickName,
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.BoldFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });
                }
                else if (action.ResultType == FriendActionResult.Comment && action.ObjectType == FriendActionObject.News)
                {
                    result.Spans.Add(new Span
                    {
                        Text = AppResources.FeedUserCommentedNews + " ",
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.RegularFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });

                    // If AffectedItem is not a News, the as cast yields null and reading Title
                    // throws; the catch below then returns Message.
                    result.Spans.Add(new Span
                    {
                        Text = (action.AffectedItem as News).Title,
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.BoldFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });
                }
                else if (action.ResultType == FriendActionResult.PageComment && action.ObjectType == FriendActionObject.Single)
                {
                    result.Spans.Add(new Span
                    {
                        Text = AppResources.FeedUserCommentedPage + " ",
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.RegularFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });

                    // Same cast rule for AffectedWidget: anything other than a SingleWidget ends
                    // in the catch and the plain message.
                    result.Spans.Add(new Span
                    {
                        Text = (action.AffectedWidget as SingleWidget).InReviewMessageName,
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.BoldFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });
                }
                else if (action.ResultType == FriendActionResult.Review && action.ObjectType == FriendActionObject.Series)
                {
                    // With a null Review or null Text, the lifted comparison null > 0 is false, so
                    // the rated text is chosen. Only non-empty review text gives the reviewed
                    // text.
                    var b = (action.ActionResult as Review)?.Text?.Length > 0 ? AppResources.FeedUserReviewedSeries : AppResources.FeedUserRatedSeries;

                    result.Spans.Add(new Span
                    {
                        Text = b + " ",
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.RegularFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });

                    result.Spans.Add(new Span
                    {
                        Text = (action.AffectedItem as Series).Name,
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.BoldFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });
                }
                else if (action.ResultType == FriendActionResult.Review && action.ObjectType == FriendActionObject.Single)
                {
                    // Same choice as for series: empty, null or missing review text means rated,
                    // and non-empty text means reviewed.
                    var b = (action.ActionResult as Review)?.Text?.Length > 0
                        ? AppResources.FeedUserReviewedSingle
                        : AppResources.FeedUserRatedSingle;

                    result.Spans.Add(new Span
                    {
                        Text = b + " ",
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.RegularFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });

                    result.Spans.Add(new Span
                    {
                        Text = (action.AffectedWidget as SingleWidget).InReviewMessageName,
                        FontSize = Fonts.MediumFontSize,
                        FontFamily = Fonts.BoldFont,
                        ForegroundColor = Themes.DarkFontColor,
                    });
                }
                else
                {
                    // The localized string is converted implicitly into a FormattedString.
                    result = Message;
                }
                return result;
            }
            catch (Exception)
            {
                // Any exception, such as a null User or a failed cast, gives the unformatted
                // localized message instead of an error.
                return Message;
            }
        }
    }
}
