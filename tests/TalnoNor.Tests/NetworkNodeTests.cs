using System;
using TalnoNor.Model;
using Xunit;

namespace TalnoNor.Tests
{
    public class NetworkNodeTests
    {
        [Fact]
        public void PingsToLoopbackAreRecordedAndAFailedOneCountsAsLost()
        {
            var node = new NetworkNode();
            DateTime sent = DateTime.Now;

            node.PingToServer(0, sent, "127.0.0.1", 64);

            Assert.Equal("127.0.0.1", node.ServerIP);
            // A loopback reply can take 0 ms, so the test only requires a time that is not
            // negative.
            Assert.True(node.PingsDictionary[0].Ping >= 0);
            Assert.Equal(sent, node.PingsDictionary[0].RequestTime);
            Assert.Equal(1, node.SentPackets);
            Assert.Equal(1, node.ReceivedPakets);
            Assert.Equal(0, node.LostPakets);

            // A buffer larger than an echo request may carry makes the send fail: no reply.
            node.PingToServer(1, sent.AddSeconds(1), "127.0.0.1", 64, true, 70000);

            // A failed ping is stored as -1 instead of being left out, so its index still has an
            // entry.
            Assert.Equal(-1, node.PingsDictionary[1].Ping);
            Assert.Equal(2, node.SentPackets);
            Assert.Equal(1, node.LostPakets);
            Assert.Equal(1, node.ReceivedPakets);
            // One packet lost out of two sent gives 1 / 2 = 50 percent.
            Assert.Equal(50.0, node.LostPaketsPercent);
            // The -1 entry is not taken as the last or the maximum ping; both stay at the
            // successful reply.
            Assert.Equal(node.PingsDictionary[0].Ping, node.LastPing);
            Assert.Equal(node.PingsDictionary[0].Ping, node.MaxPing);
        }

        [Fact]
        public void LastPingIsTheReplyToTheLatestRequest()
        {
            var node = new NetworkNode();
            node.PingsDictionary[0] = new IcmpPing { Ping = 10 };
            // The higher index, 31, holds 20, so LastPing has to come from that entry and not from
            // index 0.
            node.PingsDictionary[31] = new IcmpPing { Ping = 20 };

            node.UbdateData();

            Assert.Equal(20, node.LastPing);
        }
    }
}
