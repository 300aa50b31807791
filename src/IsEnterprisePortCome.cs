/*
 * Holds process-wide static state taken from the command line and from an App XML file.
 * SetEnterprisePortCome looks for a -proxy switch and hands the last argument to the native
 * c_setProxy2. When that returns 0, it records the address in EntPortAddress and sets
 * isEntPortCome to "1". getAppId extracts an XML path from a message string and passes it to
 * getAppIds, which stores the root's appId attribute in strCurrentAppId.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows.Forms;

namespace WinExcelIEview
{
    public class IsEnterprisePortCome
    {
        /// <summary>
        /// //带端口主机是否带"-proxy"，"0"无--is proxy;"1"有
        /// </summary>
        public static string isEntPortCome = "0";
        /// <summary>
        /// 终端配置的proxy参数
        /// </summary>
        public static string EntPortAddress = "";

        [DllImport("epProxy.dll")]
        public static extern int c_setProxy(string addr, int port);

        [DllImport("epProxy.dll")]
        public static extern int c_setProxy2(string addr_port);

        #region 判断是否企业版请求
        /// <summary>
        /// 判断是否企业版请求
        /// </summary>
        public static void SetEnterprisePortCome()
        {
            string strProxyAddress = "";
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                string strArgs = "";
                // Joining starts at index 1, skipping args[0], which GetCommandLineArgs fills with
                // the program path.
                for (int t = 0; t < args.Length; t++)
                {
                    if (t > 0)
                    {
                        strArgs = strArgs + args[t] + " ";
                    }
                }
                strArgs = strArgs.Trim();

                //"-proxy"的安装包
                int indexPortCome = strArgs.IndexOf("-proxy");
                // A match anywhere counts, the first argument included. The address is always taken
                // from the last argument, wherever "-proxy" appears.
                if (indexPortCome >= 0)
                {
                    // For arguments -proxy host:port, the last one, host:port, becomes the value
                    // passed to c_setProxy2.
                    strProxyAddress = args[args.Length - 1];
                }

                if (strProxyAddress != "")
                {
                    int iEport = c_setProxy2(strProxyAddress);
                    // A nonzero result leaves both statics at their defaults, so readers see "0"
                    // and an empty address.
                    if (iEport == 0)
                    {
                        isEntPortCome = "1";
                        EntPortAddress = strProxyAddress;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// strCurrentAppId ""
        /// </summary>
        public static string strCurrentAppId = "";
        /// <summary>
        /// 取得appil
        /// </summary>
        /// <param name="arg"></param>
        public static void getAppId(string arg)
        {
            //单独打开设计器的时候消息会带上"isPreview"
            //当从系统盘打开时消息会带上"-silence"
            if (arg == "isPreview")
                return;

            // Substring match, unlike the exact isPreview test above.
            if (arg.Contains("-silence"))
                return;

            string xmlPath = "";
            // Both indexes must be above 0; a marker that is absent or at position 0 leaves
            // xmlPath empty, and that empty path is still passed to getAppIds.
            int indexXmlPath = arg.IndexOf("###");
            int indexWhitelist = arg.IndexOf("-whitelist");

            //浏览库时
            if (indexXmlPath > 0 && indexWhitelist > 0)
            {
                xmlPath = arg.Substring(0, indexXmlPath);
            }
            //浏览单个Execl时
            else if (indexXmlPath > 0 && indexWhitelist < 0)
            {
                // Same substring as the whitelist branch; the two branches differ only in whether
                // -whitelist is present.
                xmlPath = arg.Substring(0, indexXmlPath);
            }

            //只根据App.xml文件取得appil
            getAppIds(xmlPath);

        }
        /// <summary>
        /// 根据App.xml文件取得appil
        /// </summary>
        /// <param name="CurrentXmlPathApp"></param>
        public static void getAppIds(string CurrentXmlPathApp)
        {
            //加载 CurrentXmlPathApp 指向的XML文件
            XmlDocument doc = new XmlDocument();
            // A null resolver stops Load from fetching external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(CurrentXmlPathApp);
            //找到XML中得根节点
            XmlElement root = (XmlElement)doc.SelectSingleNode("App");
            // Expects a root element named App; GetAttribute returns an empty string when appId is
            // absent.
            strCurrentAppId = root.GetAttribute("appId");
        }
    }
}
