/*
 * Tests XmlSerializer round trips of the ventilation and piping models, and the
 * ValidateWithEmbeddedSchemas string extension. Write and Read wrap XmlSerializer for any type.
 * TwoSilencers builds one fully filled item and one sparse item, so both populated and empty
 * fields are exercised. The same written list is the valid input for the schema test, while the
 * broken inputs cover a wrong value type, a truncated document and a foreign namespace.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BelviLix.Plugins.Models.Piping;
using BelviLix.Plugins.Models.Ventilation;
using BelviLix.Plugins.Schemas.Xml;
using Xunit;

namespace BelviLix.Tests.Plugins
{
    public class ModelsAndSchemasTests
    {
        private static string Write<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        private static T Read<T>(string xml) => (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));

        private static SilencerList TwoSilencers() => new SilencerList
        {
            Items =
            {
                new SilencerListItem
                {
                    AirFlowLs = 120.5, SizeMm = "315",
                    DuctData = { new DuctData { SoundsDb = "30;31", SoundsDbTotal = 34 }, new DuctData { SoundsDb = "40;41", SoundsDbTotal = 44 } },
                    ProductCodes = { new ProductCode { Area = "all", Value = "SIL-315" } },
                },
                new SilencerListItem { AirFlowLs = 80, UserCode = "S2" },
            }
        };

        [Fact]
        public void SilencerListRoundTripsThroughXml()
        {
            var xml = Write(TwoSilencers());
            var read = Read<SilencerList>(xml);

            // Each DuctData's sound values are written as a <sound> element, and no <type> element
            // appears for these items.
            Assert.Contains("<sound>40;41</sound>", xml);
            Assert.DoesNotContain("<type>", xml);
            Assert.Equal(new[] { 120.5, 80 }, read.Items.Select(i => i.AirFlowLs));
            // ProductCodeAll reads the product code whose Area is "all".
            Assert.Equal("SIL-315", read.Items[0].ProductCodeAll);
            Assert.Equal("315", read.Items[0].SizeMm);
            Assert.Equal("S2", read.Items[1].UserCode);
            // The sparse item, which has no DuctData, reads SoundsDb back as an empty string
            // rather than null.
            Assert.Equal(string.Empty, read.Items[1].SoundsDb);
            // An empty list round-trips to an empty Items collection, not null.
            Assert.Empty(Read<SilencerList>(Write(new SilencerList())).Items);
        }

        [Fact]
        public void ValidateWithEmbeddedSchemasAcceptsWrittenListAndReportsBrokenOne()
        {
            // The message is passed as the assertion text so that a failure shows the schema
            // error.
            Assert.True(Write(TwoSilencers()).ValidateWithEmbeddedSchemas(out string message), message);
            Assert.Equal(string.Empty, message);

            // A non-numeric airflow fails validation with a message naming the airflow element.
            Assert.False("<silencers><silencer><airflow>fast</airflow><product_codes/></silencer></silencers>".ValidateWithEmbeddedSchemas(out message));
            Assert.Contains("airflow", message);
            Assert.False("<silencers>".ValidateWithEmbeddedSchemas(out message));
            Assert.NotEmpty(message);
            // A root element in another namespace is rejected, and the message names silencers.
            Assert.False("<silencers xmlns=\"urn:other\"><junk/></silencers>".ValidateWithEmbeddedSchemas(out message));
            Assert.Contains("silencers", message);
        }

        [Fact]
        public void PipingProductGetsANewFamilyAndKeepsTheStoredOne()
        {
            var first = new PipingProduct();
            var second = new PipingProduct();

            // Each new PipingProduct gets its own non-empty FamilyId. XmlSerializer runs the
            // constructor first and then sets the stored value, so the read-back id equals the
            // written one, not a fresh one.
            Assert.NotEqual(string.Empty, first.FamilyId);
            Assert.NotEqual(first.FamilyId, second.FamilyId);
            Assert.Equal(first.FamilyId, Read<PipingProduct>(Write(first)).FamilyId);
        }
    }
}
