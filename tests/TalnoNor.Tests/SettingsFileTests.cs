/*
 * Checks that TalnoNorConfig survives the XML read and write in Serialize. A config is read from a
 * temporary file, its language is changed and saved, and the re-read file must still have the same
 * region and both link lists. Text that is not XML must give null.
 */
using System.IO;
using TalnoNor.Manager;
using TalnoNor.Model.AppConfig;
using Xunit;

namespace TalnoNor.Tests
{
    public class SettingsFileTests
    {
        /// <summary>
        /// This is the XmlSerializer layout of TalnoNorConfig: Region holds the enum name, and each
        /// link list wraps Link elements that contain Adress and LinkText.
        /// </summary>
        const string ConfigXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<TalnoNorConfig xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <Region>EU</Region>
  <Lang>en</Lang>
  <UsefulLinks>
    <Links_PC>
      <Link><Adress>https://eu.example/kb/1</Adress><LinkText>Drivers</LinkText></Link>
      <Link><Adress>https://eu.example/kb/2</Adress><LinkText>Power plan</LinkText></Link>
    </Links_PC>
    <Links_WOT>
      <Link><Adress>https://eu.example/kb/3</Adress><LinkText>Client</LinkText></Link>
    </Links_WOT>
  </UsefulLinks>
</TalnoNorConfig>";

        [Fact]
        public void ConfigIsReadAndTheLanguageSwitchKeepsRegionAndLinks()
        {
            // A random file name in the temp folder means the test never touches a real config
            // file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "_TalnoNor_config.xml");
            File.WriteAllText(path, ConfigXml);
            try
            {
                var config = Serialize.DeserializeFromXmlString<TalnoNorConfig>(File.ReadAllText(path));
                Assert.Equal(TalnoNorRegion.EU, config.Region);
                Assert.Equal("en", config.Lang);
                Assert.Equal(new[] { "https://eu.example/kb/1", "https://eu.example/kb/2" }, System.Linq.Enumerable.Select(config.UsefulLinks.Links_PC, l => l.Adress));
                Assert.Equal("Client", config.UsefulLinks.Links_WOT[0].LinkText);

                config.Lang = "zh_cn";
                // The whole object is written back over the same file, so anything the write drops
                // shows up in the second read.
                Serialize.SerializeXMLToFile(config, path);
                var again = Serialize.DeserializeFromXmlString<TalnoNorConfig>(File.ReadAllText(path));
                Assert.Equal(TalnoNorRegion.EU, again.Region);
                Assert.Equal("zh_cn", again.Lang);
                // Both PC links and the single WOT link must come back after the rewrite.
                Assert.Equal(2, again.UsefulLinks.Links_PC.Count);
                Assert.Equal("https://eu.example/kb/3", again.UsefulLinks.Links_WOT[0].Adress);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileThatIsNotXmlReadsAsNull()
        {
            // Plain key=value text is not XML, and the call returns null instead of throwing.
            Assert.Null(Serialize.DeserializeFromXmlString<TalnoNorConfig>("region=EU; lang=en"));
        }
    }
}
