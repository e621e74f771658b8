/*
 * Drives EVRETIAUpdateService's three calls against a LoopbackServer that answers fixed XML for
 * each API path. It checks both the parsed answers and the query string each call sent. The second
 * test shows that the game id changes parameter names: for CLBR and WOWP ids, the locale versions
 * and language go out as content_ fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using TalnoNor.EVRETIA;
using TalnoNor.EVRETIA.Requests;
using Xunit;

namespace TalnoNor.Tests
{
    public class EVRETIAUpdateServiceTests
    {
        /// <summary>
        /// Canned answers keyed by path, with no bytes for any other path. The patches chain lists
        /// a client part and a locale part; the integrity answer holds one torrent file.
        /// </summary>
        static byte[] Answer(Uri url)
        {
            switch (url.AbsolutePath)
            {
                case "/api/v1/metadata/":
                    return Encoding.UTF8.GetBytes("<protocol name=\"metadata\" version=\"6.5\"><app_id>WOT.RU.PRODUCTION</app_id><chain_id>unified</chain_id><metadata_version>20240101</metadata_version><metadata><part>client</part></metadata><metadata><part>locale</part></metadata></protocol>");
                case "/api/v1/patches_chain/":
                    return Encoding.UTF8.GetBytes("<protocol name=\"patches_chain\" version=\"6.5\"><patches_chain><patch><part>client</part><version_to>1.9.0</version_to></patch><patch><part>locale</part><version_to>RU_1.9.0</version_to></patch></patches_chain></protocol>");
                case "/api/v1/integrity_check/":
                    return Encoding.UTF8.GetBytes("<protocol name=\"integrity_check\" version=\"6.5\"><torrents><torrent><part>client</part><version>1.9.0</version><file>http://host/wot.torrent</file></torrent></torrents><web_seeds><url>http://host/</url></web_seeds></protocol>");
            }
            return null;
        }

        /// <summary>
        /// Splits the query of a recorded request so single parameters can be checked by name; a
        /// parameter that wasn't sent reads as null.
        /// </summary>
        static System.Collections.Specialized.NameValueCollection Query(Uri url)
        {
            return HttpUtility.ParseQueryString(url.Query);
        }

        [Fact]
        public void EachCallAsksItsPathWithItsFieldsAndReadsTheAnswer()
        {
            using (var server = new LoopbackServer(Answer))
            {
                var service = new EVRETIAUpdateService();

                // Guid, ChainId and ProtocolVersion go out as guid, chain_id and protocol_version.
                // The answer's app id, metadata version, two metadata parts and version attribute
                // are read back.
                var metadata = service.GetMetadataResponse(new MetadataRequest { Url = server.Url, Guid = "g-1", ChainId = "unified", ProtocolVersion = "6.5" });
                Assert.Equal("WOT.RU.PRODUCTION", metadata.App_id);
                Assert.Equal("20240101", metadata.Metadata_version);
                Assert.Equal(2, metadata.Metadata.Count);
                Assert.Equal("6.5", metadata.Version);
                var q = Query(server.Requests.Last());
                Assert.Equal("g-1", q["guid"]);
                Assert.Equal("unified", q["chain_id"]);
                Assert.Equal("6.5", q["protocol_version"]);

                // For a WOT id, the locale version goes out as locale_current_version and
                // content_current_version is absent. lang isn't sent when the request leaves it
                // unset.
                var chain = service.GetPatchesChainResponse(new PatchesChainRequest { Url = server.Url, ClientType = "hd", GameId = "WOT.RU.PRODUCTION", LocaleCurrentVersion = "RU_1.0", ClientCurrentVersion = "1.0" });
                Assert.Equal(new[] { "client", "locale" }, chain.Patches_chain.Patch.Select(p => p.Part));
                Assert.Equal("1.9.0", chain.Patches_chain.Patch[0].Version_to);
                Assert.Equal("/api/v1/patches_chain/", server.Requests.Last().AbsolutePath);
                q = Query(server.Requests.Last());
                Assert.Equal("RU_1.0", q["locale_current_version"]);
                Assert.Null(q["content_current_version"]);
                Assert.Equal("hd", q["client_type"]);
                Assert.Null(q["lang"]);

                var integrity = service.GetIntegrityCheckResponse(new IntegrityCheckRequest { Url = server.Url, GameId = "WOT.RU.PRODUCTION", ClientCheckVersion = "1.9.0", LocaleLang = "ru" });
                Assert.Equal("http://host/wot.torrent", integrity.Torrents.Torrent[0].File.Single());
                q = Query(server.Requests.Last());
                Assert.Equal("/api/v1/integrity_check/", server.Requests.Last().AbsolutePath);
                // InstallationId isn't set here, yet installation_id is sent as 0.
                Assert.Equal("0", q["installation_id"]);
                Assert.Equal("ru", q["locale_lang"]);
                Assert.Equal("1.9.0", q["client_check_version"]);

                // A null request returns null without contacting the server, which the count of
                // three requests confirms.
                Assert.Null(service.GetMetadataResponse(null));
                Assert.Null(service.GetPatchesChainResponse(null));
                Assert.Null(service.GetIntegrityCheckResponse(null));
                Assert.Equal(3, server.Requests.Count);
            }
        }

        [Fact]
        public void GameSpecificPartsGoUnderContentNames()
        {
            using (var server = new LoopbackServer(Answer))
            {
                var service = new EVRETIAUpdateService();

                // A CLBR id sends the same field as content_current_version.
                service.GetPatchesChainResponse(new PatchesChainRequest { Url = server.Url, GameId = "CLBR.RU.PRODUCTION", LocaleCurrentVersion = "C_1" });
                Assert.Equal("C_1", Query(server.Requests.Last())["content_current_version"]);

                // The WoWP variant of the chain call does the same for a WOWP id.
                service.GetPatchesChainResponseForWoWP(new PatchesChainRequest { Url = server.Url, GameId = "WOWP.RU.PRODUCTION", LocaleCurrentVersion = "P_1" });
                Assert.Equal("P_1", Query(server.Requests.Last())["content_current_version"]);

                // For the integrity check, a WOWP id renames both the locale check version and the
                // language, and a given InstallationId replaces the default 0.
                service.GetIntegrityCheckResponse(new IntegrityCheckRequest { Url = server.Url, GameId = "WOWP.RU.PRODUCTION", InstallationId = "7", LocaleCheckVersion = "P_2", LocaleLang = "en" });
                var q = Query(server.Requests.Last());
                Assert.Equal("P_2", q["content_check_version"]);
                Assert.Equal("en", q["content_lang"]);
                Assert.Null(q["locale_lang"]);
                Assert.Equal("7", q["installation_id"]);
            }
        }
    }
}
