using System.Configuration;
using System.Windows.Forms;
using WinExcelIEview.Model;

namespace WinExcelIEview
{
    /// <summary>
    /// 全局信息
    /// </summary>
    class StaticInfos
    {
        /// <summary>
        /// 企业私有配置
        /// </summary>
        public static CommpanyInfo commpanyInfo;

        /// <summary>
        /// 程序配置
        /// </summary>
        public static AppClass appInfo;

        /// <summary>
        /// 库文件目录
        /// </summary>
        public static string sourceRootPath = Application.StartupPath + "\\source\\";

        /// <summary>
        /// 更新包临时目录
        /// </summary>
        public static string tempRootPath = Application.StartupPath + "\\tempupdate\\";

        /// <summary>
        /// 下载完成的更新包带有config.xml
        /// </summary>
        public static string tempUpdate = tempRootPath + "config.xml";

        /// <summary>
        /// 库数据库
        /// </summary>
        public static string dbRootPath = sourceRootPath + "data.db";

        /// <summary>
        /// 服务器config.xml地址
        /// </summary>
        public static string ServerConfigPath = ConfigurationManager.AppSettings["ServerConfigPath"];
    }
}
