namespace WinExcelIEview.ExcelCharge
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetAppIdIsMoneyCompletedEventHandler(object sender, GetAppIdIsMoneyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void GetCompanyCompletedEventHandler(object sender, GetCompanyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void IsCompanyStateCompletedEventHandler(object sender, IsCompanyStateCompletedEventArgs e);
}
