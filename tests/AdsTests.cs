/*
 * Tests the advert side of the program against a TestDatabase:
 * AdsManager.DeleteExpireAdvertisement pruning ended adverts, and AdsManager.UpdateAdvertisement
 * pulling an advert list and media from a local HTTP host opened by StartService. Rows are seeded
 * with the Stored insert template and read back as sorted ids through StoredIds. The update tests
 * share global state in ServerAddress.Instance, UpdateManager.Instance and
 * EnvironmentContainer.AdvertisementDirectory. Each of those tests therefore sets the ads update
 * date and the address before it calls UpdateAdvertisement.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AdsService;
using DataEntity;
using Xunit;

namespace RecipleModule.Tests
{
    public class AdsTests
    {
        /// <summary>
        /// Format template for one advert row: {0} fills the id, the name, the media file and the
        /// URL, and {1:yyyy-MM-dd} fills only the end date. The begin date, type and weight are the
        /// same for every row.
        /// </summary>
        private const string Stored = @"
            insert into Advertisement(AdsId, AdsName, AdsMediaPath, AdsUrl, AdsBeginDate, AdsEndDate, AdsMediaType, AdsWeight)
                values({0}, '广告{0}', '{0}.HY', 'http://localhost/{0}', '2026-01-01 00:00:00', '{1:yyyy-MM-dd} 00:00:00', 0, 1);";

        private static int[] StoredIds()
        {
            // Sorted ascending, so the assertions can compare against ordered arrays whatever
            // order the data layer returns rows in.
            return new AdvertisementDA().GetAllAdvertisement().Select(a => a.AdvertisementId).OrderBy(id => id).ToArray();
        }

        /// <summary>
        /// Starts the stand-in on a free port and points the ads address and the advert folder
        /// at it and at the test's folder, as MainWindow does for the program.
        /// </summary>
        private static HttpListener StartService(TestDatabase db, string advertsFile)
        {
            // Binding port 0 lets the OS choose a free port. The probe is stopped at once so the
            // host can bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // UpdateAdvertisement reads the address from the ServerAddress singleton, so it has to
            // be set before any update runs.
            ServerAddress.Instance.SetAdsAddress("http://localhost:" + port + "/AdvertisementService");
            // The trailing separator is needed because callers build file paths by plain
            // concatenation, as the media check in the update test does.
            EnvironmentContainer.AdvertisementDirectory = Path.Combine(db.Folder, "Data", "ADS") + Path.DirectorySeparatorChar;
            return AdvertisementServiceHost.Start(port, advertsFile);
        }

        [Fact]
        public void AdvertsEndedByTodayAreDroppedAndRunningOnesKept()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // Three adverts end yesterday, today and tomorrow. Only id 3 survives, so an
                // advert whose end date is today already counts as ended.
                db.Execute(string.Format(Stored, 1, DateTime.Today.AddDays(-1)) + string.Format(Stored, 2, DateTime.Today)
                    + string.Format(Stored, 3, DateTime.Today.AddDays(1)));

                new AdsManager().DeleteExpireAdvertisement();

                Assert.Equal(new[] { 3 }, StoredIds());
            }
        }

        [Fact]
        public void UpdateStoresNewAdvertsDropsWithdrawnOnesAndLeavesAllWhenTheServiceIsGone()
        {
            using (TestDatabase db = new TestDatabase())
            {
                // The update date set here is the cut-off: listed adverts published after it are
                // added, and withdrawals dated after it are applied.
                UpdateManager.Instance.ChangeAdsUpdateDate(new DateTime(2026, 1, 1));
                db.Execute(string.Format(Stored, 5, DateTime.Today.AddDays(30)) + string.Format(Stored, 6, DateTime.Today.AddDays(30)));
                string advertsFile = Path.Combine(db.Folder, "adverts.json");
                // Advert 7 is published after the cut-off and is stored with every field. Advert 9
                // was published before it and is not added. Advert 5 is withdrawn after the
                // cut-off and is deleted. Advert 6's withdrawal is older than the cut-off, so it
                // stays.
                File.WriteAllText(advertsFile, @"[
                    { ""AdvertisementId"": 7, ""AdvertisementName"": ""新年菜谱"", ""AdvertisementURI"": ""7.HY"", ""CustomerURI"": ""http://localhost/7"",
                      ""BeginDate"": ""2026-12-20T00:00:00"", ""EndDate"": ""2027-01-05T00:00:00"", ""Type"": ""Video"", ""Weight"": 3,
                      ""Published"": ""2026-02-01T00:00:00"" },
                    { ""AdvertisementId"": 9, ""Published"": ""2025-06-01T00:00:00"" },
                    { ""AdvertisementId"": 5, ""Published"": ""2025-06-01T00:00:00"", ""Withdrawn"": ""2026-03-01T00:00:00"" },
                    { ""AdvertisementId"": 6, ""Published"": ""2025-06-01T00:00:00"", ""Withdrawn"": ""2025-12-01T00:00:00"" }]");
                // These exact bytes must end up under AdvertisementDirectory as 7.HY, the file
                // named by advert 7's AdvertisementURI.
                byte[] media = { 1, 2, 3, 4, 5, 6 };
                File.WriteAllBytes(Path.Combine(db.Folder, "7.HY"), media);
                HttpListener service = StartService(db, advertsFile);
                // One second of slack, so the check only needs the stored update time to be no
                // earlier than just before the call.
                DateTime requestTime = DateTime.Now.AddSeconds(-1);

                new AdsManager().UpdateAdvertisement();
                // Stopping the host makes the second update below fail to reach the service.
                service.Stop();

                Assert.Equal(new[] { 6, 7 }, StoredIds());
                Advertisement advert = new AdvertisementDA().GetAdvertisementById(7);
                Assert.Equal("新年菜谱", advert.AdvertisementName);
                Assert.Equal("7.HY", advert.AdvertisementURI);
                Assert.Equal(media, File.ReadAllBytes(EnvironmentContainer.AdvertisementDirectory + "7.HY"));
                Assert.Equal("http://localhost/7", advert.CustomerURI);
                Assert.Equal(new DateTime(2026, 12, 20), advert.BeginDate);
                Assert.Equal(new DateTime(2027, 1, 5), advert.EndDate);
                Assert.Equal(AdvertisementType.Video, advert.Type);
                Assert.Equal(3, advert.Weight);
                Assert.True(new UpdateDateDA().GetAdsUpdateDate() >= requestTime);
                Assert.True(UpdateManager.Instance.GetAdsLastUpdateDate() >= requestTime);

                // The date is reset and the update runs with no service. The rows stay 6 and 7,
                // and the reset date is not moved forward, so a failed fetch changes nothing.
                UpdateManager.Instance.ChangeAdsUpdateDate(new DateTime(2026, 1, 1));
                new AdsManager().UpdateAdvertisement();

                Assert.Equal(new[] { 6, 7 }, StoredIds());
                Assert.Equal(new DateTime(2026, 1, 1), new UpdateDateDA().GetAdsUpdateDate());
            }
        }

        [Fact]
        public void MediaThatCannotBeFetchedOrAnAddressThatIsNotHttpChangesNothing()
        {
            using (TestDatabase db = new TestDatabase())
            {
                UpdateManager.Instance.ChangeAdsUpdateDate(new DateTime(2026, 1, 1));
                db.Execute(string.Format(Stored, 5, DateTime.Today.AddDays(30)));
                string advertsFile = Path.Combine(db.Folder, "adverts.json");
                // Advert 7 names a media file that is never written, so its media cannot be
                // fetched. The test expects the whole update to be dropped: 7 is not added, and 5
                // is not deleted even though its withdrawal is past the cut-off.
                File.WriteAllText(advertsFile, @"[
                    { ""AdvertisementId"": 7, ""AdvertisementURI"": ""missing.HY"", ""Published"": ""2026-02-01T00:00:00"" },
                    { ""AdvertisementId"": 5, ""Published"": ""2025-06-01T00:00:00"", ""Withdrawn"": ""2026-03-01T00:00:00"" }]");
                HttpListener service = StartService(db, advertsFile);

                new AdsManager().UpdateAdvertisement();
                service.Stop();

                Assert.Equal(new[] { 5 }, StoredIds());
                Assert.Equal(new DateTime(2026, 1, 1), new UpdateDateDA().GetAdsUpdateDate());

                // An empty address is not an http address. Updating with it must leave the rows
                // and the update date as they were.
                ServerAddress.Instance.SetAdsAddress(string.Empty);
                new AdsManager().UpdateAdvertisement();

                Assert.Equal(new[] { 5 }, StoredIds());
                Assert.Equal(new DateTime(2026, 1, 1), new UpdateDateDA().GetAdsUpdateDate());
            }
        }
    }
}
