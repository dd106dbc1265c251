/*
 * Holds five string settings that can be serialized in three ways: by protobuf-net through the
 * ProtoMember tags, by XmlSerializer as XML attributes, and through the Serializable flag.
 * Category, DisplayName and Description group and label the properties for display in a property
 * grid.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Garbebex.Model
{
	[Serializable]
	[ProtoContract]
	public class BaseInformation
	{
		/// <summary>
		/// ProtoMember numbers 1 to 5 identify each field in the protobuf stream. If one is
		/// renumbered, data written under the old number no longer maps to that property.
		/// </summary>
		[Category("Properties")]
		[DisplayName("Namespace Prefix")]
		[Description("")]
		[ProtoMember(1)]
		[XmlAttribute("NamespacePrefix")]
		public string NamespacePrefix { set; get; }
		[Category("Properties")]
		[DisplayName("Namespace Identifier")]
		[Description("")]
		[ProtoMember(2)]
		[XmlAttribute("NamespaceIdentifier")]
		public string NamespaceIdentifier { set; get; }
		[Category("Properties")]
		[DisplayName("Taxonomy Description")]
		[Description("")]
		[ProtoMember(3)]
		[XmlAttribute("TaxonomyDescription")]
		public string TaxonomyDescription { set; get; }
		[Category("Properties")]
		[DisplayName("Taxonomy FileName Base")]
		[Description("")]
		[ProtoMember(4)]
		[XmlAttribute("TaxonomyFileNameBase")]
		public string TaxonomyFileNameBase { set; get; }
		[Category("Properties")]
		[DisplayName("Language")]
		[Description("")]
		[ProtoMember(5)]
		[XmlAttribute("Language")]
		public string Language { set; get; }
	}
}
