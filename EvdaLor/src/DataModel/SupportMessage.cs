/*
 * A support chat message with its author display data and a clock-based age.
 */
using System;
using Xamarin.Forms;

namespace EvdaLor.DataModel
{
    public class SupportMessage
    {
        public int Id { get; set; }
        public bool IsViewed { get; set; }
        public bool IsMyMessage { get; set; }
        public string Text { get; set; }
        public DateTime SendAt { get; set; }

        public TimeSpan ElapsedTime
        {
            // Computed from the clock on each read.
            get { return DateTime.Now - SendAt; }
        }

        public FormattedString Nickname { get; set; }

        public string AvatarUrl { get; set; }
    }
}
