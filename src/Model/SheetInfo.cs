namespace WinExcelIEview.Model
{
    /// <summary>
    /// 表格单元格信息
    /// </summary>
    public class SheetInfo
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 单元格
        /// </summary>
        public string Cells { get; set; }
    }
}
