namespace Garbebex.XBRLWriter {
	using System.CodeDom.Compiler;
	
	
	/// <summary>
	/// One concept of the schema. The prefix is not written: the id already carries it.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class XBRLElementCOA : XBRLElementCOABase {
		
		private string id;
		
		private string name;
		
		private bool isAbstract;
		
		private string substitutionGroup;
		
		private string type;
		
		private string periodType;
		
		private string balance;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<xsd:element id='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.id)));
			this.Write("' name='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.name)));
			this.Write("' abstract='");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.isAbstract ? "true" : "false"));
			this.Write("' substitutionGroup='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.substitutionGroup)));
			this.Write("' type='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.type)));
			this.Write("' nillable='true' xbrli:periodType='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.periodType)));
			this.Write("'");
			if (!string.IsNullOrEmpty(this.balance)) {
				this.Write(" xbrli:balance='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.balance)));
				this.Write("'");
			}
			this.Write(" />");
			return this.GenerationEnvironment.ToString();
		}
		
		public XBRLElementCOA(string prefix, string id, string name, bool isAbstract, string substitutionGroup, string type, string periodType, string balance) {
			this.id = id;
			this.name = name;
			this.isAbstract = isAbstract;
			this.substitutionGroup = substitutionGroup;
			this.type = type;
			this.periodType = periodType;
			this.balance = balance;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// A link:roleType whose id is the identifier, so RoleRef's href (file#identifier) finds it.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class NetworkRole : NetworkRoleBase {
		
		private string roleUri;
		
		private string identifier;
		
		private string title;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<link:roleType roleURI='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.roleUri)));
			this.Write("' id='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.identifier)));
			this.Write("'>\r\n\t\t<link:definition>");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.title)));
			this.Write("</link:definition>\r\n\t\t<link:usedOn>link:presentationLink</link:usedOn>\r\n\t\t<link:usedOn>link:calculationLink</link:usedOn>" +
					"\r\n\t\t<link:usedOn>link:definitionLink</link:usedOn>\r\n\t\t<link:usedOn>generic:link</link:usedOn>\r\n\t  </link:roleType>");
			return this.GenerationEnvironment.ToString();
		}
		
		public NetworkRole(string targetNamespace, string identifier, string title) {
			this.roleUri = RoleUri(targetNamespace, identifier);
			this.identifier = identifier;
			this.title = title;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class LinkbaseRef : LinkbaseRefBase {
		
		private string href;
		
		private string title;
		
		private string role;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<link:linkbaseRef xlink:type='simple' xlink:arcrole='http://www.w3.org/1999/xlink/properties/linkbase' xlink:href='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.href)));
			this.Write("' xlink:title='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.title)));
			this.Write("'");
			if (!string.IsNullOrEmpty(this.role)) {
				this.Write(" xlink:role='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.role)));
				this.Write("'");
			}
			this.Write(" />");
			return this.GenerationEnvironment.ToString();
		}
		
		public LinkbaseRef(string href, string title, string role) {
			this.href = href;
			this.title = title;
			this.role = role;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// A label linkbase reference for the schema, beside the fixed ones TaxonomyCOA writes.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class LabelLinkbaseRef : LabelLinkbaseRefBase {
		
		private string href;
		
		private string title;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<link:linkbaseRef xlink:type='simple' xlink:role='http://www.xbrl.org/2003/role/labelLinkbaseRef' xlink:arcrole='http://www.w3.org/1999/xlink/properties/linkbase' xlink:href='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.href)));
			this.Write("' xlink:title='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.title)));
			this.Write("' />");
			return this.GenerationEnvironment.ToString();
		}
		
		public LabelLinkbaseRef(string href, string title) {
			this.href = href;
			this.title = title;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
}
