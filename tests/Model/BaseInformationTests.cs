/*
 * Checks that a BaseInformation comes back unchanged through XmlSerializer and through
 * protobuf-net, comparing the five strings Sample sets. The description holds & and <, so the XML
 * path must escape and restore them. Sample is called for each use, so the expected and written
 * objects are separate but equal.
 */
using System.IO;
using System.Xml.Serialization;
using Garbebex.Model;
using Xunit;

namespace Garbebex.Tests
{
    public class BaseInformationTests
    {
        private static BaseInformation Sample() => new BaseInformation {
            NamespacePrefix = "t", NamespaceIdentifier = "http://example.com/tax/", TaxonomyDescription = "Cash & <more>",
            TaxonomyFileNameBase = "t", Language = "en-US" };

        private static void AssertSame(BaseInformation expected, BaseInformation actual)
        {
            Assert.Equal(new[] { expected.NamespacePrefix, expected.NamespaceIdentifier, expected.TaxonomyDescription, expected.TaxonomyFileNameBase, expected.Language },
                new[] { actual.NamespacePrefix, actual.NamespaceIdentifier, actual.TaxonomyDescription, actual.TaxonomyFileNameBase, actual.Language });
        }

        [Fact]
        public void ReadsBackEqualFromXmlAndProtocolBuffers()
        {
            var serializer = new XmlSerializer(typeof(BaseInformation));
            var writer = new StringWriter();
            serializer.Serialize(writer, Sample());
            AssertSame(Sample(), (BaseInformation)serializer.Deserialize(new StringReader(writer.ToString())));

            var stream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream, Sample());
            // Serialize leaves the stream at its end; rewinding lets Deserialize read what was
            // written.
            stream.Position = 0;
            AssertSame(Sample(), ProtoBuf.Serializer.Deserialize<BaseInformation>(stream));
        }
    }
}
