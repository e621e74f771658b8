/*
 * Checks two ClientManager lookups against small inputs. The first reads a region from an
 * updater's XML; the second reads a reference file list from a torrent served by a LoopbackServer.
 * The region cases build launcher settings through LauncherCfg, so only the supported language
 * list changes between them. The torrent test writes the bencoded bytes by hand, and its handler
 * answers a single path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TalnoNor.Client.Model;
using TalnoNor.Manager;
using Xunit;

namespace TalnoNor.Tests
{
    public class ClientManagerTests
    {
        /// <summary>
        /// game_info text carrying the id WOT.EU.PRODUCTION; with the EVRETIA updater the first
        /// test expects EU from it.
        /// </summary>
        const string GameInfo = "<protocol name=\"game_info\"><game><id>WOT.EU.PRODUCTION</id><localization>en</localization></game></protocol>";

        /// <summary>
        /// Launcher settings that differ only in supported_langs, the comma list that the Launcher
        /// cases take the region from.
        /// </summary>
        static string LauncherCfg(string langs)
        {
            return "<info><patch_info_urls><item>http://update.example/</item></patch_info_urls><lang>en</lang><supported_langs>" + langs + "</supported_langs></info>";
        }

        [Fact]
        public void RegionComesFromTheXmlOfEachUpdater()
        {
            var manager = new ClientManager();

            // Steam ignores the languages: the ru-only list still gives Steam, while ru,en under
            // Launcher gives RU.
            Assert.Equal("EU", manager.GetClientRegionFromXmlString(GameInfo, ClientType.WorldOfTanks, Updater.EVRETIA));
            Assert.Equal("RU", manager.GetClientRegionFromXmlString(LauncherCfg("ru,en"), ClientType.WorldOfTanks, Updater.Launcher));
            Assert.Equal("Steam", manager.GetClientRegionFromXmlString(LauncherCfg("ru"), ClientType.WorldOfWarships, Updater.Steam));

            // Each failing input ends in "unknown" rather than an exception: an Undefined updater,
            // XML without the id or the language list, text that isn't XML, and null.
            Assert.Equal("unknown", manager.GetClientRegionFromXmlString(LauncherCfg("ru"), ClientType.WorldOfTanks, Updater.Undefined));
            Assert.Equal("unknown", manager.GetClientRegionFromXmlString("<protocol><game><name>tanks</name></game></protocol>", ClientType.WorldOfTanks, Updater.EVRETIA));
            Assert.Equal("unknown", manager.GetClientRegionFromXmlString("<info><lang>en</lang></info>", ClientType.WorldOfTanks, Updater.Launcher));
            Assert.Equal("unknown", manager.GetClientRegionFromXmlString("not xml", ClientType.WorldOfTanks, Updater.Launcher));
            Assert.Equal("unknown", manager.GetClientRegionFromXmlString(null, ClientType.WorldOfTanks, Updater.EVRETIA));
        }

        [Fact]
        public void LauncherLanguagesMarkTheRegionByTheGamesRules()
        {
            var manager = new ClientManager();

            // The same list can mean different regions per client type. en,ko,zh_sg is ASIA for
            // WorldOfTanks but KR for WorldOfWarplanes. en,ro,de is EU for WorldOfTanks, while
            // en,ro stays unknown for WorldOfWarships.
            Assert.Equal("EU", manager.GetClientRegionFromXmlString(LauncherCfg("en,ro,de"), ClientType.WorldOfTanks, Updater.Launcher));
            Assert.Equal("NA", manager.GetClientRegionFromXmlString(LauncherCfg("en,es_ar"), ClientType.WorldOfWarplanes, Updater.Launcher));
            Assert.Equal("ASIA", manager.GetClientRegionFromXmlString(LauncherCfg("en,ko,zh_sg"), ClientType.WorldOfTanks, Updater.Launcher));
            Assert.Equal("KR", manager.GetClientRegionFromXmlString(LauncherCfg("en,ko,zh_sg"), ClientType.WorldOfWarplanes, Updater.Launcher));
            Assert.Equal("EU", manager.GetClientRegionFromXmlString(LauncherCfg("en,pl,de"), ClientType.WorldOfWarships, Updater.Launcher));
            Assert.Equal("unknown", manager.GetClientRegionFromXmlString(LauncherCfg("en,ro"), ClientType.WorldOfWarships, Updater.Launcher));
            Assert.Equal("ASIA", manager.GetClientRegionFromXmlString(LauncherCfg("en,ja"), ClientType.WorldOfWarships, Updater.Launcher));
        }

        [Fact]
        public void TorrentFilesBecomeReferenceFilesUnderTheTorrentsFolder()
        {
            // Bencoded torrent: an info dictionary whose files list holds two entries, each with a
            // length, path segments and a 20-byte sha1, followed by the name wot.
            var torrent = new List<byte>(Encoding.ASCII.GetBytes("d4:infod5:filesl"));
            torrent.AddRange(Encoding.ASCII.GetBytes("d6:lengthi3e4:pathl3:res8:game.pkge4:sha120:"));
            torrent.AddRange(Enumerable.Repeat((byte)0xab, 20));
            torrent.AddRange(Encoding.ASCII.GetBytes("ed6:lengthi0e4:pathl9:empty.txte4:sha120:"));
            torrent.AddRange(Enumerable.Repeat((byte)0x01, 20));
            torrent.AddRange(Encoding.ASCII.GetBytes("ee4:name3:wotee"));

            // Only the reference torrent's path gets bytes; the handler gives nothing for
            // missing.torrent below.
            using (var server = new LoopbackServer(url => url.AbsolutePath == "/wot/references/wot.wot_1.9.torrent" ? torrent.ToArray() : null))
            {
                var files = new ClientManager().GetFilesInfoFromTorrent(server.Url + "wot/references/wot.wot_1.9.torrent");

                Assert.Equal(2, files.Count);
                // The path segments res and game.pkg are joined with the platform's separator.
                Assert.Equal(Path.Combine("res", "game.pkg"), files[0].FilePath);
                Assert.Equal(3, files[0].Size);
                // Twenty 0xab bytes come back as a 40-character lowercase hex string.
                Assert.Equal(string.Concat(Enumerable.Repeat("ab", 20)), files[0].FileHash);
                // The download address turns wot.wot_1.9.torrent into a folder wot_1.9 beside it
                // and appends the entry's path with forward slashes.
                Assert.Equal(server.Url + "wot/references/wot_1.9/res/game.pkg", files[0].Http);
                Assert.Equal("empty.txt", files[1].FilePath);
                // A zero-length entry is still listed.
                Assert.Equal(0, files[1].Size);

                Assert.ThrowsAny<System.Exception>(() => new ClientManager().GetFilesInfoFromTorrent(server.Url + "wot/references/missing.torrent"));
            }
        }
    }
}
