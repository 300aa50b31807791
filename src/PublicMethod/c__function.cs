using System.Windows.Forms;
using Microsoft.Win32;

namespace WinExcelIEview.PublicMethod
{
    /// <summary>
    /// 公共方法
    /// </summary>
    class c__function
    {
        /// <summary>
        /// 设置开机自启动，静默启动(-silence)
        /// </summary>
        /// <param name="isRun">true写入启动项，false删除</param>
        public static void SetAppRun(bool isRun)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                if (isRun)
                {
                    key.SetValue("WinExcelIEview", "\"" + Application.ExecutablePath + "\" -silence");
                }
                else
                {
                    key.DeleteValue("WinExcelIEview", false);
                }
            }
        }
    }
}
