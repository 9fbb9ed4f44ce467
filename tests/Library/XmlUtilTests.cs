/*
 * Round-trips a public class with Chinese text through XmlUtil's XML serializer. It also checks
 * that malformed XML or JSON deserializes to null instead of throwing.
 */
using SelraRix;
using Xunit;

namespace Tests.Library
{
    public class XmlUtilTests
    {
        public class Sample
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void XmlRoundTripKeepsValuesAndBadTextGivesNull()
        {
            string xml = XmlUtil.XmlSerializer(new Sample { Name = "通道1", Count = 3 });
            Sample back = XmlUtil.XmlDeserialize<Sample>(xml);
            Assert.Equal("通道1", back.Name);
            Assert.Equal(3, back.Count);
            Assert.Null(XmlUtil.XmlDeserialize<Sample>("<not xml"));
            Assert.Null(XmlUtil.JsonDeserialize<Sample>("{broken"));
        }
    }
}
