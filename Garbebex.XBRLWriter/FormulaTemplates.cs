namespace Garbebex.XBRLWriter {
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	
	
	/// <summary>
	/// One generic link per rule, in the role of identifier: a value assertion (id and label = label,
	/// test = the rule text), its variable-set arcs, fact variables, filter arcs and filters.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class FormulaLink : FormulaLinkBase {
		
		private string roleUri;
		
		private string label;
		
		private string test;
		
		private List<FormulaVariableArc> variableArcs;
		
		private List<FormulaFactVariable> factVariables;
		
		private List<FormulaVariableFilterArc> filterArcs;
		
		private List<FormulaFilterConcept> conceptFilters;
		
		private List<FormulaFilterPeriod> periodFilters;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<generic:link xlink:type='extended' xlink:role='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.roleUri)));
			this.Write("'>\r\n\t\t<va:valueAssertion xlink:type='resource' xlink:label='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.label)));
			this.Write("' id='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.label)));
			this.Write("' test='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.test)));
			this.Write("' aspectModel='dimensional' implicitFiltering='true' />\r\n");
			foreach(FormulaVariableArc variableArc in this.variableArcs) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(variableArc.ToString()));
				this.Write("\r\n");
			}
			foreach(FormulaFactVariable factVariable in this.factVariables) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(factVariable.ToString()));
				this.Write("\r\n");
			}
			foreach(FormulaVariableFilterArc filterArc in this.filterArcs) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(filterArc.ToString()));
				this.Write("\r\n");
			}
			foreach(FormulaFilterConcept conceptFilter in this.conceptFilters) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(conceptFilter.ToString()));
				this.Write("\r\n");
			}
			foreach(FormulaFilterPeriod periodFilter in this.periodFilters) {
				this.Write("\t\t");
				this.Write(this.ToStringHelper.ToStringWithCulture(periodFilter.ToString()));
				this.Write("\r\n");
			}
			this.Write("\t</generic:link>");
			return this.GenerationEnvironment.ToString();
		}
		
		/// <summary>
		/// Each variable arc is given label as its from label here, so the arcs leave the assertion.
		/// </summary>
		public FormulaLink(string targetNamespace, string identifier, string label, string test, List<FormulaVariableArc> variableArcs,
				List<FormulaFactVariable> factVariables, List<FormulaVariableFilterArc> filterArcs,
				List<FormulaFilterConcept> conceptFilters, List<FormulaFilterPeriod> periodFilters) {
			this.roleUri = RoleUri(targetNamespace, identifier);
			this.label = label;
			this.test = test;
			this.variableArcs = variableArcs;
			this.factVariables = factVariables;
			this.filterArcs = filterArcs;
			this.conceptFilters = conceptFilters;
			this.periodFilters = periodFilters;
			foreach(FormulaVariableArc variableArc in variableArcs) {
				variableArc.assertionLabel = label;
			}
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// A variable-set arc from the assertion (label set by FormulaLink) to VARIABLE_ + name.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class FormulaVariableArc : FormulaVariableArcBase {
		
		private string name;
		
		private decimal order;
		
		internal string assertionLabel;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<variable:variableArc xlink:type='arc' xlink:arcrole='http://xbrl.org/arcrole/2008/variable-set' xlink:from='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.assertionLabel)));
			this.Write("' xlink:to='VARIABLE_");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.name)));
			this.Write("' name='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.name)));
			this.Write("' order='");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.order));
			this.Write("' />");
			return this.GenerationEnvironment.ToString();
		}
		
		public FormulaVariableArc(string name, decimal order) {
			this.name = name;
			this.order = order;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class FormulaFactVariable : FormulaFactVariableBase {
		
		private string name;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<variable:factVariable xlink:type='resource' xlink:label='VARIABLE_");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.name)));
			this.Write("' bindAsSequence='false' />");
			return this.GenerationEnvironment.ToString();
		}
		
		public FormulaFactVariable(string name) {
			this.name = name;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// A concept-name filter; qname must use a prefix the formula linkbase declares.
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class FormulaFilterConcept : FormulaFilterConceptBase {
		
		private string filterName;
		
		private string qname;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<cf:conceptName xlink:type='resource' xlink:label='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.filterName)));
			this.Write("'>\r\n\t\t\t<cf:concept>\r\n\t\t\t\t<cf:qname>");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.qname)));
			this.Write("</cf:qname>\r\n\t\t\t</cf:concept>\r\n\t\t</cf:conceptName>");
			return this.GenerationEnvironment.ToString();
		}
		
		public FormulaFilterConcept(string filterName, string qname) {
			this.filterName = filterName;
			this.qname = qname;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
	
	/// <summary>
	/// An instant-duration filter: instants at the start or end of the period of the fact bound to
	/// variable (the variable's name, without "$").
	/// </summary>
	[GeneratedCode("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
	public class FormulaFilterPeriod : FormulaFilterPeriodBase {
		
		private string filterName;
		
		private string variable;
		
		private PeriodBoundary boundary;
		
		private string toString;
		
		public virtual string TransformText() {
			this.Write("<pf:instantDuration xlink:type='resource' xlink:label='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.filterName)));
			this.Write("' variable='");
			this.Write(this.ToStringHelper.ToStringWithCulture(Escape(this.variable)));
			this.Write("' boundary='");
			this.Write(this.ToStringHelper.ToStringWithCulture(this.boundary));
			this.Write("' />");
			return this.GenerationEnvironment.ToString();
		}
		
		public FormulaFilterPeriod(string filterName, string variable, PeriodBoundary boundary) {
			this.filterName = filterName;
			this.variable = variable;
			this.boundary = boundary;
		}
		
		public override string ToString() {
			if ((string.IsNullOrEmpty(this.toString))) {
				this.toString = this.TransformText();
			}
			return this.toString;
		}
	}
}
