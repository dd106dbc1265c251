namespace Garbebex.XBRLWriter
{
    using System;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    #line 1 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "16.0.0.0")]
    public class Period : PeriodBase
    {
        
        #line default
        /// <summary>
        /// Create the template output
        /// </summary>
        public virtual string TransformText()
        {
            this.Write("<period>\r\n");
            
            #line 6 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
if (this.isInstant) {
            
            #line default
            #line hidden
            this.Write("\t<instant>");
            
            #line 8 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(startDate));
            
            #line default
            #line hidden
            this.Write("</instant>\r\n\t");
            
            #line 9 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
} else {
            
            #line default
            #line hidden
            this.Write(" \r\n\t<startDate>");
            
            #line 11 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(startDate));
            
            #line default
            #line hidden
            this.Write("</startDate>\r\n\t<endDate>");
            
            #line 12 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
this.Write(this.ToStringHelper.ToStringWithCulture(endDate));
            
            #line default
            #line hidden
            this.Write("</endDate>\r\n\t");
            
            #line 13 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
}
            
            #line default
            #line hidden
            this.Write("</period>");
            return this.GenerationEnvironment.ToString();
        }
        
        #line 16 "D:\Dev\GarbebexXBRL\Garbebex.XBRLWriter\Templates\Period.ttinclude"
 
	private bool isInstant; 
	private string startDate;
	private string endDate; 
	private string toString;

	/// <summary>
	/// Constructor
	/// </summary>
	public Period(bool isInstant, string startDate, string endDate) {
		this.isInstant = isInstant;
		this.startDate = startDate;
		this.endDate = endDate;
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
