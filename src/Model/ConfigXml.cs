/*
 * Holds the version and web root path that isNeedUpdate reads from the downloaded config.xml.
 */
using System;

namespace WinExcelIEview.Model
{
    class ConfigXml
    {
        private string version;

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        private string webRootPath;

        public string WebRootPath
        {
            get { return webRootPath; }
            set { webRootPath = value; }
        }
    }
}
