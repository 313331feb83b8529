using System;
using EvdaLor.DataModel;
using EvdaLor.Localization;

namespace EvdaLor.Converters
{
	/// <summary>
	/// Text for how far an issue has been read: "New" before it is opened, the percentage while it
	/// is being read, "Read" once finished; empty without a state.
	/// </summary>
	public static class ReadingProgressConverter
	{
		public static string Convert(ReadingState state)
		{
			if (state == null)
			{
				return string.Empty;
			}
			if (!state.IsOpened && !state.IsRead)
			{
				return LanguageHelper.Translate("Новый", "New");
			}
			var percents = state.ReadingPercents;
			if (state.IsRead || percents >= 100)
			{
				return LanguageHelper.Translate("Прочитано", "Read");
			}
			return Math.Max(0, percents) + "%";
		}
	}
}
