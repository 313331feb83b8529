/*
 * Holds one achievement row from the local SQLite-net table "achivement", keeping every text in
 * Russian and English columns and exposing computed, non-stored properties for display. The
 * display properties are marked Ignore, so they are rebuilt on each read from the stored columns
 * and are never written back.
 */
using EvdaLor.Localization;
using SQLite;

namespace EvdaLor.DataModel
{
    [Table("achivement")]
    public class Achievement
    {
        [PrimaryKey]
        public int Id { get; set; }

        public bool IsNew { get; set; }

        public string TitleEn { get; set; }
        public string TitleRu { get; set; }
        public string SubTitleEn { get; set; }
        public string SubTitleRu { get; set; }
        public string DescriptionEn { get; set; }
        public string DescriptionRu { get; set; }
        public string SmallImage { get; set; }
        public string LargeImageOn { get; set; }
        public string LargeImageOff { get; set; }

        public int CurrentProgress { get; set; }
        public int MaxProgress { get; set; }
        public bool IsAchived { get; set; }
        public AchivemtType Type { get; set; }



        /// <summary>
        /// Type Badge gets the badge success text; every other AchivemtType value gets the skin
        /// success text.
        /// </summary>
        [Ignore]
        public string AchivedMessage
        {
            get { return  Type == AchivemtType.Badge ? AppResources.AchievementBageSuccessMessage : AppResources.AchievementSkinSuccessMessage; }
        }

        /// <summary>
        /// Chooses between the two stored image paths by IsAchived, so the picture follows the
        /// achieved state without being stored twice.
        /// </summary>
        [Ignore]
        public string LargeImage
        {
            get { return IsAchived ? LargeImageOn : LargeImageOff; }
        }

        /// <summary>
        /// Passes the Russian variant first and the English one second to LanguageHelper.Translate,
        /// the same order used by SubTitle and Description below.
        /// </summary>
        [Ignore]
        public string Title
        {
            get { return LanguageHelper.Translate(TitleRu, TitleEn); }
        }

        [Ignore]
        public string SubTitle
        {
            get { return LanguageHelper.Translate(SubTitleRu, SubTitleEn); }
        }

        [Ignore]
        public string Description
        {
            get { return LanguageHelper.Translate(DescriptionRu, DescriptionEn); }
        }
    }
}
