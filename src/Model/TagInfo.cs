namespace WinExcelIEview.Model
{
    /// <summary>
    /// TagType only has meanings given for 1 and 2. TagSourceSrc is the tag's icon source.
    /// </summary>
    public class TagInfo
    {
        /// <summary>
        /// 标签ID
        /// </summary>
        public int TagId { get; set; }

        /// <summary>
        /// 标签名称
        /// </summary>
        public string TagName { get; set; }

        /// <summary>
        /// 标签类型（1图标，2列表）
        /// </summary>
        public int TagType { get; set; }

        /// <summary>
        /// 标签图标
        /// </summary>
        public string TagSourceSrc { get; set; }

        /// <summary>
        /// 标签排序
        /// </summary>
        public int TagSort { get; set; }
    }
}
