namespace WinExcelIEview.Model
{
    /// <summary>
    /// 说明书
    /// </summary>
    public class Manual
    {
        /// <summary>
        /// 说明书ID
        /// </summary>
        public int ManualId { get; set; }

        /// <summary>
        /// 说明书名称
        /// </summary>
        public string ManualName { get; set; }

        /// <summary>
        /// 说明书地址
        /// </summary>
        public string ManualSrc { get; set; }

        /// <summary>
        /// MD5
        /// </summary>
        public string ManualMd5 { get; set; }
    }
}
