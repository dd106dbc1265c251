namespace Garbebex.XBRLWriter {
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	
	
	/// <summary>
	/// The values Unit's template compares unitType with (Garbebex.Data's Unit: 1 single, 2 product,
	/// 3 quotient; a product renders an empty unit).
	/// </summary>
	public enum UnitType
	{
		SingleMeasure = 1,
		
		DivideMeasure = 3
	}
	
	/// <summary>
	/// An instance context, unprefixed (XBRLInstance makes the instance namespace the default one);
	/// the entity gets a segment only when there are explicit members.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class Context : ContextBase {
		
		private string id;
		
		private string entityScheme;
		
		private string entityValue;
		
		private Period period;
		
		private List<ExplicitMember> explicitMembers;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<context id='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.id)));
			this.Write("'>\r\n\t\t<entity>\r\n\t\t\t<identifier scheme='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.entityScheme)));
			this.Write("'>");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.entityValue)));
			this.Write("</identifier>\r\n");
			if (this.explicitMembers.Count > 0) {
				this.Write("\t\t\t<segment>\r\n");
				foreach(ExplicitMember explicitMember in this.explicitMembers) {
					this.Write("\t\t\t\t");
					this.Write(this.ToStringHelper.ToStringWithCulture(explicitMember.ToString()));
					this.Write("\r\n");
				}
				this.Write("\t\t\t</segment>\r\n");
			}
			this.Write("\t\t</entity>\r\n\t\t");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.period.ToString()));
			this.Write("\r\n\t</context>");
			return this.GenerationEnvironment.ToString();
		}
		
		public Context(string id, string entityScheme, string entityValue, Period period, List<ExplicitMember> explicitMembers) {
			this.id = id;
			this.entityScheme = entityScheme;
			this.entityValue = entityValue;
			this.period = period;
			this.explicitMembers = explicitMembers;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// dimension and member are QNames whose prefixes the instance declares.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class ExplicitMember : ExplicitMemberBase {
		
		private string dimension;
		
		private string member;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<xbrldi:explicitMember dimension='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.dimension)));
			this.Write("'>");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.member)));
			this.Write("</xbrldi:explicitMember>");
			return this.GenerationEnvironment.ToString();
		}
		
		public ExplicitMember(string dimension, string member) {
			this.dimension = dimension;
			this.member = member;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// A fact: the element is the concept's QName; id, unitRef and decimals only when given.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class Fact : FactBase {
		
		private string name;
		
		private string id;
		
		private string contextRef;
		
		private string unitRef;
		
		private string decimals;
		
		private string value;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.name));
			if (!string.IsNullOrEmpty(this.id)) {
				this.Write(" id='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.id)));
				this.Write("'");
			}
			this.Write(" contextRef='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.contextRef)));
			this.Write("'");
			if (!string.IsNullOrEmpty(this.unitRef)) {
				this.Write(" unitRef='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.unitRef)));
				this.Write("'");
			}
			if (!string.IsNullOrEmpty(this.decimals)) {
				this.Write(" decimals='");
				this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.decimals)));
				this.Write("'");
			}
			this.Write(">");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.value)));
			this.Write("</");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.name));
			this.Write(">");
			return this.GenerationEnvironment.ToString();
		}
		
		public Fact(string name, string id, string contextRef, string unitRef, string decimals, string value) {
			this.name = name;
			this.id = id;
			this.contextRef = contextRef;
			this.unitRef = unitRef;
			this.decimals = decimals;
			this.value = value;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
}
