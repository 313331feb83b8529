using System;
using System.IO;
using System.Linq;
using EvdaLor.Host;
using EvdaLor.Navigation;
using EvdaLor.Server;
using EvdaLor.ViewModels.Main;
using Xunit;

namespace EvdaLor.Tests
{
    /// <summary>The app as the host composes it (its platform module), against the backend stand-in
    /// started in-process on a free loopback port. One app at a time: the tests of the app share this
    /// collection.</summary>
    [CollectionDefinition(Name)]
    public class AppCollection
    {
        public const string Name = "app";
    }

    [Collection(AppCollection.Name)]
    public class HostTests
    {
        [Fact]
        public void TheAppStartsOnTheStartSectionWithTheBackendsFeaturedAndNews()
        {
            var data = Path.Combine(Path.GetTempPath(), "evdalor-tests", Guid.NewGuid().ToString("N"));
            using (var server = BackendServer.Start())
            using (var host = new HostedApp(new HostSettings { ApiUrl = server.ApiUrl, DataFolder = data }))
            {
                host.WaitIdle();

                var navigator = host.Resolve<IMainPageNavigator>();
                Assert.Same(navigator.InitialSection, navigator.ActiveSection);
                Assert.Equal(SectionType.Stat, host.Run(() => navigator.ActiveSection.Type));

                var start = host.ViewModel<StartViewModel>();
                Assert.NotNull(start);
                var newsTitles = server.Read(store => store.News.Values.Select(n => n.Title).ToList());
                var shownNews = host.Run(() => start.NewsProvider.Collection.OfType<DataModel.News>().Select(n => n.Title).ToList());
                Assert.Equal(newsTitles.OrderBy(t => t), shownNews.OrderBy(t => t));
                var seriesPromotion = host.Run(() => start.Featured.Data.Single(p => p.Type == DataModel.PromotionType.Series));
                Assert.Equal(server.Read(store => store.Catalog.Promotions.Single(p => p.Type == API.SpecialPromotionType.Series && DateTime.Parse(p.End) > DateTime.Now).SeriesId), seriesPromotion.LocalizedSeriesId);

                // What the user sees: the news and the five sections' bar.
                var screen = host.Snapshot();
                Assert.All(newsTitles, title => Assert.Contains(title, screen));
                Assert.Contains("-- PhoneStartPage (StartViewModel)", screen);
            }
            Directory.Delete(data, recursive: true);
        }
    }
}
