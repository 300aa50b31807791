namespace WinExcelIEview.Model
{
    /// <summary>
    /// 企业私有配置(commpany.xml)
    /// </summary>
    public class CommpanyInfo
    {
        /// <summary>
        /// 是否走企业代理，"1"是
        /// </summary>
        public string IsCommpany { get; set; }

        /// <summary>
        /// 代理IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 代理端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 代理地址 IP:端口
        /// </summary>
        public string EntPortAddress { get; set; }

        /// <summary>
        /// 关闭时是否隐藏
        /// </summary>
        public string IsCloseHide { get; set; }

        /// <summary>
        /// 是否开机自启动，"1"是
        /// </summary>
        public string IsStartSelf { get; set; }
    }
}
