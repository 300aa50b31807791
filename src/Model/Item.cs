using System;
namespace WinExcelIEview.Model
{
    /// <summary>
    /// 上传表格列表
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 文件ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 文件地址
        /// </summary>
        public string ItemSrc { get; set; }

        /// <summary>
        /// 文件描述
        /// </summary>
        public string ItemDesc { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 频道ID
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 查看数量
        /// </summary>
        public int ViewCount { get; set; }

        /// <summary>
        /// 排序值
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 文件密码
        /// </summary>
        public string ItemPwd { get; set; }

        /// <summary>
        /// MD5密码
        /// </summary>
        public string itemMd5 { get; set; }

        /// <summary>
        /// 手册id
        /// </summary>
        public int manualId { get; set; }
    }
}
