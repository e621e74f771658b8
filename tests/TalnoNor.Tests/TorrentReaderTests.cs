using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalnoNor.Manager;
using Xunit;

namespace TalnoNor.Tests
{
    public class TorrentReaderTests
    {
        [Fact]
        public void ReadsTheFileListOfATorrentServedOnLoopback()
        {
            var torrent = new List<byte>();
            torrent.AddRange(Encoding.ASCII.GetBytes("d8:announce9:http://tr4:infod5:filesld6:lengthi1024e4:pathl3:res8:a.pkg.ome4:sha120:"));
            torrent.AddRange(Enumerable.Range(0, 20).Select(i => (byte)(i * 13)));
            torrent.AddRange(Encoding.ASCII.GetBytes("ee4:name6:client12:piece lengthi65536eee"));

            using (var server = new LoopbackServer(url => url.AbsolutePath == "/wot/client.torrent" ? torrent.ToArray() : null))
            {
                var reader = new TorrentReader();
                reader.ReadFromLink(server.Url + "wot/client.torrent");

                Assert.Equal("http://tr", reader.Dict["announce"]);
                var info = (Dictionary<string, object>)reader.Dict["info"];
                Assert.Equal("client", info["name"]);
                var file = (Dictionary<string, object>)((List<object>)info["files"]).Single();
                Assert.Equal(1024L, file["length"]);
                Assert.Equal(new object[] { "res", "a.pkg.om" }, (List<object>)file["path"]);
                Assert.Equal("000d1a2734414e5b6875828f9ca9b6c3d0ddeaf7", file["sha1"]);

                Assert.ThrowsAny<System.Exception>(() => new TorrentReader().ReadFromLink(server.Url + "missing.torrent"));
            }
        }
    }
}
