// Stands in for the EvdaLor backend: the shape of catalog.json, the data file the in-memory store is
// seeded from at start (the catalogue, the shop layout, news, badges, skins, achievements and a few
// users with what they did).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using EvdaLor.API;

namespace EvdaLor.Server
{
    public class Catalog
    {
        public List<LanguageData> Languages { get; set; } = new List<LanguageData>();
        public List<LevelData> Levels { get; set; } = new List<LevelData>();
        public List<PriceData> PriceCategories { get; set; } = new List<PriceData>();
        public List<AuthorData> Authors { get; set; } = new List<AuthorData>();
        public List<SeriesData> Series { get; set; } = new List<SeriesData>();
        public List<BundleData> Bundles { get; set; } = new List<BundleData>();
        public List<ShelfData> Shelves { get; set; } = new List<ShelfData>();
        public List<PromotionData> Promotions { get; set; } = new List<PromotionData>();
        public List<NewsData> News { get; set; } = new List<NewsData>();
        public List<BadgeData> Badges { get; set; } = new List<BadgeData>();
        public List<SkinData> Skins { get; set; } = new List<SkinData>();
        public List<AchievementData> Achievements { get; set; } = new List<AchievementData>();
        public List<GameAccountData> GameAccounts { get; set; } = new List<GameAccountData>();
        public List<UserData> Users { get; set; } = new List<UserData>();
        public List<int[]> Friendships { get; set; } = new List<int[]>();
        public List<ReviewData> Reviews { get; set; } = new List<ReviewData>();
        public List<NewsCommentData> NewsComments { get; set; } = new List<NewsCommentData>();
        public List<PageCommentData> PageComments { get; set; } = new List<PageCommentData>();

        public static Catalog Load(string path)
        {
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                AllowTrailingCommas = true,
            };
            options.Converters.Add(new JsonStringEnumConverter());
            return JsonSerializer.Deserialize<Catalog>(File.ReadAllText(path), options);
        }
    }

    public class LanguageData { public int Id { get; set; } public string Code { get; set; } public string Name { get; set; } }

    public class LevelData { public int Level { get; set; } public string Title { get; set; } public int RequiredScore { get; set; } }

    /// <summary>An empty TierId makes the category free: the app then skips the store and sends no receipt.</summary>
    public class PriceData { public int Id { get; set; } public string TierId { get; set; } = ""; public int Discount { get; set; } }

    public class AuthorData { public int Id { get; set; } public string Name { get; set; } }

    public class SeriesData
    {
        public int Id { get; set; }
        public int SeriesId { get; set; }
        public int LanguageId { get; set; } = 1;
        public string Title { get; set; }
        public string Description { get; set; } = "";
        public string Owner { get; set; } = "";
        public bool OwnBrand { get; set; } = true;
        public bool IsFinished { get; set; }
        /// <summary>The price category of a monthly subscription to the series, or none.</summary>
        public int? SubscriptionPriceCategory { get; set; }
        public List<SingleData> Singles { get; set; } = new List<SingleData>();
        [JsonIgnore] public long Version { get; set; } = 1;
    }

    public class SingleData
    {
        public int Id { get; set; }
        public int SingleId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; } = "";
        public int Episode { get; set; }
        public string ReleasedAt { get; set; }
        public int? PriceCategory { get; set; }
        public string Age { get; set; } = "12+";
        public List<int> Authors { get; set; } = new List<int>();
        public bool IsBook { get; set; }
        public List<int> Related { get; set; } = new List<int>();
        /// <summary>One entry per page (page numbers from 1): the page's frames as [x, y, width, height], relative to the page.</summary>
        public List<List<double[]>> Pages { get; set; } = new List<List<double[]>>();
        public List<HiddenObjectData> HiddenObjects { get; set; } = new List<HiddenObjectData>();
        [JsonIgnore] public int SeriesId { get; set; }
        [JsonIgnore] public long Version { get; set; } = 1;
    }

    public class HiddenObjectData
    {
        public int Id { get; set; }
        public int Page { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double W { get; set; }
        public double H { get; set; }
        public string Title { get; set; }
    }

    public class BundleData
    {
        public int Id { get; set; }
        public int PriceCategory { get; set; }
        public string TitleEn { get; set; }
        public string TitleRu { get; set; }
        public string DescriptionEn { get; set; } = "";
        public string DescriptionRu { get; set; } = "";
        public int SeriesId { get; set; }
        public int Year { get; set; }
        public List<int> Singles { get; set; } = new List<int>();
    }

    /// <summary>New, Popular and Free shelves are filled by the server; Custom ones list their singles.</summary>
    public class ShelfData
    {
        public int Id { get; set; }
        public ComicsShelfType Type { get; set; }
        public string TitleEn { get; set; }
        public string TitleRu { get; set; }
        public List<int> Singles { get; set; } = new List<int>();
    }

    public class PromotionData
    {
        public SpecialPromotionType Type { get; set; }
        public string Image { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public int? SeriesId { get; set; }
        public int? ShelfId { get; set; }
        public string Url { get; set; }
    }

    public class NewsData
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime Date { get; set; }
        public string Cover { get; set; }
        public List<string> Images { get; set; } = new List<string>();
    }

    public class BadgeData { public int Id { get; set; } public bool IsDefault { get; set; } public int Order { get; set; } }

    /// <summary>A skin becomes available when the user reaches its level.</summary>
    public class SkinData { public int Id { get; set; } public int RequiredLevel { get; set; } = 1; }

    /// <summary>Kind is what counts towards it: review, purchase, hiddenObject, friend or comment.</summary>
    public class AchievementData
    {
        public int Id { get; set; }
        public string Kind { get; set; }
        public int Max { get; set; } = 1;
        public AchievementRewardType Reward { get; set; } = AchievementRewardType.Badge;
        public int? BadgeId { get; set; }
        public string TitleEn { get; set; }
        public string TitleRu { get; set; }
        public string SubTitleEn { get; set; } = "";
        public string SubTitleRu { get; set; } = "";
        public string DescriptionEn { get; set; } = "";
        public string DescriptionRu { get; set; } = "";
    }

    public class GameAccountData
    {
        public string Code { get; set; }
        public string Nickname { get; set; }
        public int Level { get; set; }
        public bool EnergyIsFull { get; set; }
    }

    public class UserData
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Nickname { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string City { get; set; }
        public string BirthDate { get; set; }
        public List<SocialData> Social { get; set; } = new List<SocialData>();
        /// <summary>Singles the user bought before the server started.</summary>
        public List<int> Owns { get; set; } = new List<int>();
        /// <summary>Series subscriptions the user paid before the server started, each ending that many
        /// days after the start (a month long).</summary>
        public List<SubscriptionSeed> Subscriptions { get; set; } = new List<SubscriptionSeed>();
    }

    public class SubscriptionSeed { public int SeriesId { get; set; } public int DaysLeft { get; set; } }

    /// <summary>A social account as the social network would vouch for it: its user id and access token.</summary>
    public class SocialData { public SocialNetwork Network { get; set; } public string Id { get; set; } public string Token { get; set; } }

    public class ReviewData
    {
        public int User { get; set; }
        public int SeriesId { get; set; }
        public int? SingleId { get; set; }
        public int Stars { get; set; }
        public string Text { get; set; }
        public DateTime At { get; set; }
    }

    public class NewsCommentData { public int User { get; set; } public int NewsId { get; set; } public string Text { get; set; } public DateTime At { get; set; } }

    public class PageCommentData
    {
        public int User { get; set; }
        public int SingleId { get; set; }
        public int Page { get; set; }
        public string Text { get; set; }
        public DateTime At { get; set; }
    }
}
