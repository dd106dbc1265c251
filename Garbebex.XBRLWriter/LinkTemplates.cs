namespace Garbebex.XBRLWriter {
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	
	
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class Locator : LocatorBase {
		
		private string taxonomyFile;
		
		private string itemId;
		
		private string label;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<link:loc xlink:type='locator' xlink:href='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.taxonomyFile)));
			this.Write("#");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.itemId)));
			this.Write("' xlink:label='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.label)));
			this.Write("' />");
			return this.GenerationEnvironment.ToString();
		}
		
		public Locator(string taxonomyFile, string itemId, string label) {
			this.taxonomyFile = taxonomyFile;
			this.itemId = itemId;
			this.label = label;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// arcType is the element's local name (presentationArc, calculationArc, definitionArc).
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class Arc : ArcBase {
		
		private string arcType;
		
		private string from;
		
		private string to;
		
		private string arcrole;
		
		private string order;
		
		private string preferredLabel;
		
		private string weight;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<link:");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.arcType));
			this.Write(" xlink:type='arc' xlink:arcrole='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.arcrole)));
			this.Write("' xlink:from='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.from)));
			this.Write("' xlink:to='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.to)));
			this.Write("'");
			if (!string.IsNullOrEmpty(this.order)) {
				this.Write(" order='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.order)));
				this.Write("'");
			}
			if (this.arcrole == "http://xbrl.org/int/dim/arcrole/all" || this.arcrole == "http://xbrl.org/int/dim/arcrole/notAll") {
				this.Write(" xbrldt:contextElement='segment'");
			}
			if (!string.IsNullOrEmpty(this.preferredLabel)) {
				this.Write(" preferredLabel='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.preferredLabel)));
				this.Write("'");
			}
			if (!string.IsNullOrEmpty(this.weight)) {
				this.Write(" weight='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.weight)));
				this.Write("'");
			}
			this.Write(" />");
			return this.GenerationEnvironment.ToString();
		}
		
		public Arc(string arcType, string from, string to, string arcrole, string order, string preferredLabel, string weight) {
			this.arcType = arcType;
			this.from = from;
			this.to = to;
			this.arcrole = arcrole;
			this.order = order;
			this.preferredLabel = preferredLabel;
			this.weight = weight;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// The extended link named by linkType (presentationLink, calculationLink, definitionLink) for
	/// the role of identifier, holding its locators and then its arcs.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class AssociationLink : AssociationLinkBase {
		
		private string linkType;
		
		private string roleUri;
		
		private List<Locator> locators;
		
		private List<Arc> arcs;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<link:");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.linkType));
			this.Write(" xlink:type='extended' xlink:role='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.roleUri)));
			this.Write("'>\r\n");
			foreach(Locator locator in this.locators) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(locator.ToString()));
				this.Write("\r\n");
			}
			foreach(Arc arc in this.arcs) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(arc.ToString()));
				this.Write("\r\n");
			}
			this.Write("\t</link:");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.linkType));
			this.Write(">");
			return this.GenerationEnvironment.ToString();
		}
		
		public AssociationLink(string linkType, string targetNamespace, string identifier, List<Locator> locators, List<Arc> arcs) {
			this.linkType = linkType;
			this.roleUri = RoleUri(targetNamespace, identifier);
			this.locators = locators;
			this.arcs = arcs;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// One label link in the standard link role: the concept's locator, its label resources and one
	/// concept-label arc from the locator to resourceLabel. Unprefixed: XBRLLabelLinkbase makes the
	/// linkbase namespace the default one.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class LabelItem : LabelItemBase {
		
		private string taxonomyFile;
		
		private string itemId;
		
		private string locatorLabel;
		
		private string resourceLabel;
		
		private List<LabelResource> resources;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<labelLink xlink:type='extended' xlink:role='http://www.xbrl.org/2003/role/link'>\r\n\t\t<loc xlink:type='locator' xlink:href='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.taxonomyFile)));
			this.Write("#");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.itemId)));
			this.Write("' xlink:label='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.locatorLabel)));
			this.Write("' />\r\n");
			foreach(LabelResource resource in this.resources) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(resource.ToString()));
				this.Write("\r\n");
			}
			this.Write("\t\t<labelArc xlink:type='arc' xlink:arcrole='http://www.xbrl.org/2003/arcrole/concept-label' xlink:from='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.locatorLabel)));
			this.Write("' xlink:to='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.resourceLabel)));
			this.Write("' />\r\n\t</labelLink>");
			return this.GenerationEnvironment.ToString();
		}
		
		public LabelItem(string taxonomyFile, string itemId, string locatorLabel, string resourceLabel, List<LabelResource> resources) {
			this.taxonomyFile = taxonomyFile;
			this.itemId = itemId;
			this.locatorLabel = locatorLabel;
			this.resourceLabel = resourceLabel;
			this.resources = resources;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class LabelResource : LabelResourceBase {
		
		private string resourceLabel;
		
		private string id;
		
		private string text;
		
		private string roleURI;
		
		private string lang;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<label xlink:type='resource' xlink:label='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.resourceLabel)));
			this.Write("' xlink:role='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.roleURI)));
			this.Write("' xml:lang='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.lang)));
			this.Write("' id='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.id)));
			this.Write("'>");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.text)));
			this.Write("</label>");
			return this.GenerationEnvironment.ToString();
		}
		
		public LabelResource(string resourceLabel, string id, string text, string roleURI, string lang) {
			this.resourceLabel = resourceLabel;
			this.id = id;
			this.text = text;
			this.roleURI = roleURI;
			this.lang = lang;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
}
