/*
 * Holds one category with its sort value, parent id and its list of Item records. ItemCount is a
 * separate property and is not computed from ExeclItems here.
 */
using System.Collections.Generic;
namespace WinExcelIEview.Model
{
    /// <summary>
    /// 频道列表
    /// </summary>
    public class Category
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int Sort { get; set; }
        public int ParentId { get; set; }
        public List<Item> ExeclItems { get; set; }
        public int ItemCount { get; set; }
    }
}
