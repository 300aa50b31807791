namespace WinExcelIEview.Model
{
    /// <summary>
    /// 程序配置(AppInfo.xml)
    /// </summary>
    public class AppClass
    {
        /// <summary>
        /// 程序ID
        /// </summary>
        public string AppID { get; set; }

        /// <summary>
        /// 程序名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public string PublishTime { get; set; }

        /// <summary>
        /// 程序版本
        /// </summary>
        public string ProgramVersion { get; set; }

        /// <summary>
        /// 库ID
        /// </summary>
        public string LibID { get; set; }
    }
}
