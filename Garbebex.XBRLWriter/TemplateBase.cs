namespace Garbebex.XBRLWriter
{
    using System;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// The members the text-template generator puts in each template's base class, written once.
    /// </summary>
    public class TemplateBase
    {
        private StringBuilder generationEnvironment;
        private ToStringInstanceHelper toStringHelper = new ToStringInstanceHelper();

        /// <summary>
        /// The text written so far. Never cleared, so a second TransformText call appends to the first.
        /// </summary>
        protected StringBuilder GenerationEnvironment
        {
            get { return generationEnvironment ?? (generationEnvironment = new StringBuilder()); }
            set { generationEnvironment = value; }
        }

        public ToStringInstanceHelper ToStringHelper
        {
            get { return toStringHelper; }
        }

        public void Write(string textToAppend)
        {
            GenerationEnvironment.Append(textToAppend);
        }

        /// <summary>
        /// Escapes a value for XML text or a quoted attribute (&amp;, &lt;, &gt;, quotes); null stays null.
        /// </summary>
        protected static string Escape(string value)
        {
            return System.Security.SecurityElement.Escape(value);
        }

        /// <summary>
        /// The role URI as RoleRef builds it: targetNamespace, then "role/", then identifier, each
        /// resolved against the one before (a namespace without a trailing slash loses its last segment).
        /// </summary>
        protected static string RoleUri(string targetNamespace, string identifier)
        {
            return new Uri(new Uri(new Uri(targetNamespace), "role/"), identifier).AbsoluteUri;
        }

        public class ToStringInstanceHelper
        {
            /// <summary>
            /// Formats with the invariant culture; null gives an empty string.
            /// </summary>
            public string ToStringWithCulture(object objectToConvert)
            {
                return Convert.ToString(objectToConvert, CultureInfo.InvariantCulture);
            }
        }
    }

    public class RoleRefBase : TemplateBase { }
    public class TaxonomyCOABase : TemplateBase { }
    public class FormulaVariableFilterArcBase : TemplateBase { }
    public class UnitBase : TemplateBase { }
    public class PeriodBase : TemplateBase { }
    public class PresentationLinkBase : TemplateBase { }
    public class XBRLCalculationLinkbaseBase : TemplateBase { }
    public class XBRLDefinitionLinkbaseBase : TemplateBase { }
    public class XBRLFormulaLinkbaseBase : TemplateBase { }
    public class XBRLInstanceBase : TemplateBase { }
    public class XBRLLabelLinkbaseBase : TemplateBase { }
    public class XBRLPresentationLinkbaseBase : TemplateBase { }
    public class XBRLElementCOABase : TemplateBase { }
    public class NetworkRoleBase : TemplateBase { }
    public class LocatorBase : TemplateBase { }
    public class ArcBase : TemplateBase { }
    public class AssociationLinkBase : TemplateBase { }
    public class LabelItemBase : TemplateBase { }
    public class LabelResourceBase : TemplateBase { }
    public class LinkbaseRefBase : TemplateBase { }
    public class LabelLinkbaseRefBase : TemplateBase { }
    public class FormulaLinkBase : TemplateBase { }
    public class FormulaVariableArcBase : TemplateBase { }
    public class FormulaFactVariableBase : TemplateBase { }
    public class FormulaFilterConceptBase : TemplateBase { }
    public class FormulaFilterPeriodBase : TemplateBase { }
    public class ContextBase : TemplateBase { }
    public class ExplicitMemberBase : TemplateBase { }
    public class FactBase : TemplateBase { }
}
