using Common;
using HttpAPI;
using SearchAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NMCUpgradeTool.Tests
{
    /// <summary>
    /// The rules that the search and the upgrade rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void RangeIPv4WalksInOrderAcrossAnOctetAndCounts()
        {
            RangeIPv4 range = new RangeIPv4("127.0.0.254", "127.0.1.1");
            Assert.Equal(4, range.getIpCount());
            Assert.Equal("127.0.0.254", range.nextIP());
            Assert.Equal("127.0.0.255", range.nextIP());
            Assert.Equal("127.0.1.0", range.nextIP());
            Assert.Equal("127.0.1.1", range.nextIP());
            Assert.Null(range.nextIP());
        }

        [Fact]
        public void RangeIPv4WithStartAboveEndIsEmpty()
        {
            // A reversed range counts 0 and yields nothing, rather than being walked downwards.
            RangeIPv4 range = new RangeIPv4("127.0.0.13", "127.0.0.10");
            Assert.Equal(0, range.getIpCount());
            Assert.Null(range.nextIP());
        }

        /// <summary>
        /// Only a quoted, non-empty macAddress inside a SCAN_RESPONSE reply is returned; a missing
        /// attribute, a missing tag and empty quotes all give "".
        /// </summary>
        [Theory]
        [InlineData("<SCAN_RESPONSE macAddress=\"02:00:7F:00:00:0B\"/>", "02:00:7F:00:00:0B")]
        [InlineData("<SCAN_RESPONSE version=\"1.0.0\"/>", "")]
        [InlineData("macAddress=\"02:00:7F:00:00:0B\"", "")]
        [InlineData("<SCAN_RESPONSE macAddress=\"\"/>", "")]
        public void GetMacaddrReadsTheQuotedValue(string reply, string mac)
        {
            Assert.Equal(mac, SearchUDP.getMacaddr(reply));
        }

        [Fact]
        public void CounterKeepsThePercentWithin0To100()
        {
            // If the -50 had counted, the count after adding 100 would be 50 of 200, or 25
            // percent; the asserted 50 shows it stands at 100. Adding 500 then gives 600 of 200,
            // and the percent is capped at 100.
            Counter counter = new Counter(200);
            counter.add(-50);
            Assert.Equal(0, counter.getPercent());
            counter.add(100);
            Assert.Equal(50, counter.getPercent());
            counter.add(500);
            Assert.Equal(100, counter.getPercent());
        }

        [Fact]
        public void DeviceBufferKeepsTheFirstEntryOfAnIp()
        {
            // instance() returns a shared buffer, so it is cleared before and after the test to
            // leave no devices for other tests.
            DeviceBuffer buffer = DeviceBuffer.instance();
            buffer.clear();
            Device first = new Device { Ip = "127.0.0.11", MacAddr = "first" };
            buffer.addDevice(first);
            // The second entry for the same IP is dropped, and the first object is still the one
            // returned.
            buffer.addDevice(new Device { Ip = "127.0.0.11", MacAddr = "second" });
            Assert.Equal(1, buffer.size());
            Assert.Same(first, buffer.getDevice("127.0.0.11"));
            buffer.clear();
        }

        [Fact]
        public void SearchDataNeedsAValidRange()
        {
            SearchData sdata = new SearchData();
            sdata.clear();
            Assert.False(sdata.validIP());
            sdata.StartIP = "127.0.0.10";
            sdata.EndIP = "127.0.0.13";
            Assert.True(sdata.validIP());
        }

        [Fact]
        public void StrToolSplits()
        {
            // subStartString keeps the part before ':', and subStrings drops the empty pieces
            // between commas, so ",a,,b" gives only a and b.
            Assert.Equal("127.0.0.11", StrTool.subStartString("127.0.0.11:2993", ':'));
            Assert.Equal(new[] { "a", "b" }, StrTool.subStrings(",a,,b", new[] { "," }));
        }

        [Fact]
        public void GetVersionGivesEmptyWhenNoDeviceAnswers()
        {
            Assert.Equal("", UpgradeAPI.getVersion("127.0.0.14"));
        }
    }
}
