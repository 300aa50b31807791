using System;
using System.Windows.Forms;

namespace WinExcelIEview
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            IsEnterprisePortCome.SetEnterprisePortCome();
            Application.AddMessageFilter(new MessageFilter());
            Application.Run(new FormStart());
        }
    }
}
