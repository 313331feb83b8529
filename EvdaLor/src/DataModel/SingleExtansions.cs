/*
 * Builds the Xamarin.Forms formatted text for one line of a single's contents: an optional bold
 * episode number for a given series, then the single's name in the regular font. A second method
 * returns the same two-span layout filled with fixed values, both spans in the bold font.
 */
using System;
using System.Linq;
using EvdaLor.Localization;
using Xamarin.Forms;
using EvdaLor.Const;

namespace EvdaLor.DataModel
{
	public static class SingleExtansions
	{
		public static FormattedString GetFoliantContentsString(this Single single, int seriesId)
		{
			var result = new FormattedString();
			try
			{
				// Single throws when no episode, or more than one, has this series id; the empty
				// catch swallows that, so the result then holds only the name span.
				var possibleEpisode = single.Episodes.Single(e => e.SeriesId == seriesId);
				// An episode without a number also adds no span; for example, with Number 3 the
				// text is NumberFormat applied to 3 followed by a space.
				if (possibleEpisode.HasNumber)
				{
					result.Spans.Add(new Span
					{
						Text = string.Format(AppResources.NumberFormat, possibleEpisode.Number) + " ",
						FontSize = Fonts.MediumFontSize,
						FontFamily = Fonts.BoldFont,
						ForegroundColor = Themes.DarkFontColor
					});
				}
			}
			catch (Exception)
			{
			}

			result.Spans.Add(new Span
			{
				Text = single.Name,
				FontSize = Fonts.MediumFontSize,
				FontFamily = Fonts.RegularFont,
				ForegroundColor = Themes.DarkFontColor
			});
			return result;
		}

		/// <summary>
		/// Uses a fixed number, 10, and a literal name, and takes no single, so it needs no episode
		/// lookup.
		/// </summary>
		public static FormattedString GetFoliantContentsPrototypeString()
		{
			var result = new FormattedString();
			result.Spans.Add(new Span
			{
				Text = string.Format(AppResources.NumberFormat, 10) + " ",
				FontSize = Fonts.MediumFontSize,
				FontFamily = Fonts.BoldFont,
				ForegroundColor = Themes.DarkFontColor
			});

			result.Spans.Add(new Span
			{
				Text = "prototypeSingleName",
				FontSize = Fonts.MediumFontSize,
				FontFamily = Fonts.BoldFont,
				ForegroundColor = Themes.DarkFontColor
			});
			return result;
		}
	}
}
