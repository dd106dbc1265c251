namespace Garbebex.XBRLWriter
{
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    public class PresentationLink : PresentationLinkBase
    {
        
        #line default
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            this.Write("    <link:presentationLink xlink:type='extended' xlink:role='");
            
            #line 7 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(roleURI));
            
            #line default
            #line hidden
            this.Write("'>\r\n        <link:loc xlink:type='locator' xlink:href='");
            
            #line 8 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(taxonomyName));
            
            #line default
            #line hidden
            this.Write("#");
            
            #line 8 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(strParent));
            
            #line default
            #line hidden
            this.Write("' xlink:label='");
            
            #line 8 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(strParent));
            
            #line default
            #line hidden
            this.Write("' />\r\n        <link:loc xlink:type='locator' xlink:href='");
            
            #line 9 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(taxonomyName));
            
            #line default
            #line hidden
            this.Write("#");
            
            #line 9 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(strChild));
            
            #line default
            #line hidden
            this.Write("' xlink:label='");
            
            #line 9 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(strChild));
            
            #line default
            #line hidden
            this.Write("' />\r\n        <link:presentationArc xlink:type='arc' xlink:arcrole='");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(arcroleURI));
            
            #line default
            #line hidden
            this.Write("' xlink:from='");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(strParent));
            
            #line default
            #line hidden
            this.Write("' xlink:to='");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(strChild));
            
            #line default
            #line hidden
            this.Write("'  ");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
if (hasPreferredLabel) { 
            
            #line default
            #line hidden
            this.Write(" preferredLabel=\"");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(preferredLabelURI));
            
            #line default
            #line hidden
            this.Write("\"");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
}  
            
            #line default
            #line hidden
            this.Write(" order='");
            
            #line 10 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(sequence));
            
            #line default
            #line hidden
            this.Write("' use='optional' />\r\n    </link:presentationLink>\r\n\r\n        \r\n          ");
            return this.GenerationEnvironment.ToString();
        }
        
        #line 14 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\PresentationLink.ttinclude"
 

	private string  roleURI;
	private string taxonomyName;
	private string strParent;
	private string strChild;
	private string arcroleURI;
	private string sequence;
	private string preferredLabelURI;
	private bool hasPreferredLabel; 
    private string toString;	


	/// <summary>
	/// Constructor
	/// </summary>
	public PresentationLink( string taxonomyName, string  baseURIStr, string identifier, string strParent, string strChild, string arcroleURI, string sequence, string preferredLabelURI) {
		var baseURI = new Uri(baseURIStr);
		var roleURI = new Uri(baseURI, "role/");
		var roleURI2 = new Uri(roleURI, identifier);
		this.roleURI = roleURI2.AbsoluteUri;
		this.taxonomyName = taxonomyName;
		this.strParent = strParent;
		this.strChild = strChild;

		this.arcroleURI = arcroleURI;
		this.sequence = sequence;
		this.preferredLabelURI = preferredLabelURI;
		this.hasPreferredLabel = !string.IsNullOrEmpty(this.preferredLabelURI);
	}


	/// <summary>
	///  Transforma o conteúdo em string
	/// </summary>
	/// <returns>String com o conteúdo do template</returns>
	public override string ToString() {
		if (string.IsNullOrEmpty(this.toString)) {
			this.toString = TransformText();
		}
		return this.toString;
	}
        
        #line default
        #line hidden
    }
}
