namespace WinExcelIEview.ExcelCharge {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IsUserStateCompletedEventHandler(object sender, IsUserStateCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IsUserTheFirstCompletedEventHandler(object sender, IsUserTheFirstCompletedEventArgs e);
}
