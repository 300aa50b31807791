using System.Xml;
using WinExcelIEview.Model;

namespace WinExcelIEview.PublicMethod
{
    /// <summary>
    /// 读取config.xml
    /// </summary>
    class readxml
    {
        private string path;

        public readxml(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// 取得版本号和网站根路径
        /// </summary>
        /// <returns></returns>
        public ConfigXml getConfigXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode node = doc.SelectSingleNode("config");
            ConfigXml config = new ConfigXml();
            config.Version = node.SelectSingleNode("version").InnerText;
            config.WebRootPath = node.SelectSingleNode("webRootPath").InnerText;
            return config;
        }
    }
}
