namespace WinExcelIEview.ExcelWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void AddExcelViewCountCompletedEventHandler(object sender, AddExcelViewCountCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void GetItemPwdCompletedEventHandler(object sender, GetItemPwdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void GetItemUpdateTimeByIdCompletedEventHandler(object sender, GetItemUpdateTimeByIdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void GetLibInfoByAppIdCompletedEventHandler(object sender, GetLibInfoByAppIdCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
    public delegate void GetUpdateTimeCompletedEventHandler(object sender, GetUpdateTimeCompletedEventArgs e);
}
