/*
 * Tests that NewsManager fetches a region's news from the URL in the NewsServerUrl application
 * setting and maps the JSON reply. That setting comes from the application domain's configuration
 * file, so ReadWithSetting writes a temporary config file, creates a domain that uses it, runs
 * NewsReader inside that domain and unloads it afterwards. A LoopbackServer serves the JSON and
 * records each request it receives.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TalnoNor.Manager;
using TalnoNor.Model.AppConfig;
using Xunit;

namespace TalnoNor.Tests
{
    public class NewsManagerTests
    {
        /// <summary>
        /// Runs NewsManager in an application domain whose settings file sets NewsServerUrl, as the
        /// program's App.config does.
        /// </summary>
        public class NewsReader : MarshalByRefObject
        {
            /// <summary>
            /// This method runs inside the new domain, and only the joined strings are returned
            /// across the domain boundary.
            /// </summary>
            public string[] Read(TalnoNorRegion region)
            {
                var news = new NewsManager().GetAllCscNewsForRegion(region);
                // Each item becomes title|url|category title, so a single string comparison checks
                // all three fields.
                return news.news.Select(n => n.title + "|" + n.url + "|" + n.category.title).ToArray();
            }
        }

        static string[] ReadWithSetting(string newsServerUrl)
        {
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            // The value is inserted as given, so an empty argument produces an empty setting.
            File.WriteAllText(config, "<configuration><appSettings><add key=\"NewsServerUrl\" value=\"" + newsServerUrl + "\" /></appSettings></configuration>");
            // ApplicationBase is copied from the current domain so the new domain can load the
            // test and program assemblies.
            AppDomain domain = AppDomain.CreateDomain("news", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // Because NewsReader is a MarshalByRefObject, this returns a proxy, and Read runs
                // inside the new domain with that domain's settings.
                var reader = (NewsReader)domain.CreateInstanceAndUnwrap(typeof(NewsReader).Assembly.FullName, typeof(NewsReader).FullName);
                return reader.Read(TalnoNorRegion.EU);
            }
            finally
            {
                // Both clean-up steps are in finally, so a failing read still unloads the domain
                // and removes the temporary file.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void ReadsTheRegionsNewsFromTheServerInTheSettings()
        {
            const string json = "{\"news\":[{\"title\":\"Update 1.9\",\"url\":\"http://news/1\",\"category\":{\"title\":\"World of Tanks\"}},{\"title\":\"Sale\",\"url\":\"http://news/2\",\"category\":{\"title\":\"Shop\"}}]}";
            using (var server = new LoopbackServer(url => Encoding.UTF8.GetBytes(json)))
            {
                // With an empty setting, no news come back and the server is never called.
                Assert.Empty(ReadWithSetting(""));
                Assert.Empty(server.Requests);

                Assert.Equal(new[] { "Update 1.9|http://news/1|World of Tanks", "Sale|http://news/2|Shop" }, ReadWithSetting(server.Url + "api/news/"));
                // The setting serves as the base path, and the region is appended as the query
                // region=EU.
                Assert.Equal("/api/news/", server.Requests.Single().AbsolutePath);
                Assert.Equal("?region=EU", server.Requests.Single().Query);
            }
        }
    }
}
