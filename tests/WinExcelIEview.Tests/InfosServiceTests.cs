/*
 * Tests InfosService against a small SQLite library that MakeLibrary rebuilds for each test. The
 * tests cover category counts rolled up into parents, the JSON tree, item and manual lists with
 * the path prefix, update results and a database with no tables. The last test writes the same
 * library to StaticInfos.dbRootPath and checks the TreeView that FormV2 fills from it. All SQL
 * here goes through Exec, which binds its arguments in order as @p0, @p1 and so on.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinExcelIEview.DBservice;
using WinExcelIEview.Model;
using Xunit;

namespace WinExcelIEview.Tests
{
    public class InfosServiceTests
    {
        /// <summary>
        /// A library: 财务(1) with the sub-categories 工资(2) and 税务(3), and 人事(4) on its own.
        /// </summary>
        internal static string MakeLibrary(string path)
        {
            // The folder is created first because File.Delete throws when the directory is
            // missing; deleting the old file lets the create table statements start from an empty
            // database.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            using (SQLiteConnection con = new SQLiteConnection("data source = " + path))
            {
                con.Open();
                Exec(con, "create table Category(categoryId integer, categoryName text, parentId integer, sort integer)");
                Exec(con, "create table Item(itemId integer, itemName text, itemSrc text, itemDesc text, sort integer, viewCount integer, createTime text, manualId integer, itemMd5 text, itemPwd text, categoryId integer)");
                Exec(con, "create table Manual(manualId integer, manualName text, manualSrc text, manualMd5 text)");
                foreach (object[] row in new[] { new object[] { 1, "财务", 0, 2 }, new object[] { 2, "工资", 1, 1 }, new object[] { 3, "税务", 1, 2 }, new object[] { 4, "人事", 0, 1 } })
                {
                    Exec(con, "insert into Category values(@p0, @p1, @p2, @p3)", row);
                }
                foreach (object[] row in new[] { new object[] { 1, "月报", 1, null }, new object[] { 2, "工资表", 2, 1 }, new object[] { 3, "个税", 3, null }, new object[] { 4, "年报", 3, null } })
                {
                    // Each row is {itemId, name, categoryId, manualId}, but the arguments are
                    // passed in column order, so for row 2 this binds @p2 = "xls/2.xls", @p3 = 1
                    // as manualId and @p4 = 2 as categoryId; @p0 is reused, so sort equals itemId.
                    Exec(con, "insert into Item values(@p0, @p1, @p2, 'desc', @p0, 5, '2026-01-02', @p3, 'md5', 'pwd', @p4)", row[0], row[1], "xls/" + row[0] + ".xls", row[3], row[2]);
                }
                Exec(con, "insert into Manual values(@p0, @p1, @p2, @p3)", 1, "说明书", "manual/1.pdf", "mmd5");
            }
            return path;
        }

        private static void Exec(SQLiteConnection con, string sql, params object[] values)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // A null argument is bound as DBNull.Value, so the column holds SQL NULL,
                    // which items 1, 3 and 4 rely on for manualId.
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                cmd.ExecuteNonQuery();
            }
        }

        private static string TempDb()
        {
            return Path.Combine(HelperTests.TempFolder(), "data.db");
        }

        [Fact]
        public void CategoryTreeRollsSubCategoryCountsIntoTopLevel()
        {
            InfosService service = new InfosService(MakeLibrary(TempDb()));
            // ToDictionary needs sub-categories in the list as well, each id once, or this line
            // throws.
            Dictionary<int, Category> tree = service.getListCategory().ToDictionary(c => c.CategoryId);

            // Category 1 counts its own item 1, one item in category 2 and two in category 3: 1 +
            // 1 + 2 = 4.
            Assert.Equal(4, tree[1].ItemCount);
            Assert.Equal(1, tree[2].ItemCount);
            Assert.Equal(2, tree[3].ItemCount);
            Assert.Equal(0, tree[4].ItemCount);
            Assert.Equal(new[] { "个税", "年报" }, tree[3].ExeclItems.Select(i => i.ItemName));
            // This depends on property order: CategoryId, CategoryName, Sort, ParentId,
            // ExeclItems, with ItemCount last.
            Assert.Contains("{\"CategoryId\":1,\"CategoryName\":\"财务\",\"Sort\":2,\"ParentId\":0,\"ExeclItems\":[{\"ItemId\":1,\"ItemName\":\"月报\"", service.getJsonTree());
            Assert.Contains("\"ItemCount\":4}", service.getJsonTree());
        }

        [Fact]
        public void ItemsTakePathPrefixAndNullManualIdReadsAsZero()
        {
            InfosService service = new InfosService(MakeLibrary(TempDb()));
            // The prefix is prepended as is, so "xls/1.xls" reads as "lib/xls/1.xls".
            service.path = "lib/";
            List<Item> items = service.getListItem();

            Assert.Equal(4, items.Count);
            Assert.Equal("lib/xls/1.xls", items[0].ItemSrc);
            Assert.Equal(0, items[0].manualId);
            Assert.Equal(1, items[1].manualId);
            Assert.Equal(new DateTime(2026, 1, 2), items[1].CreateTime);
            Assert.Equal("pwd", items[1].ItemPwd);
        }

        [Fact]
        public void ManualsListAndById()
        {
            InfosService service = new InfosService(MakeLibrary(TempDb()));
            service.path = "lib/";

            Manual listed = Assert.Single(service.getListManual());
            Assert.Equal("lib/manual/1.pdf", listed.ManualSrc);
            Manual byId = service.GetManualById(1);
            Assert.Equal(new object[] { 1, "说明书", "manual/1.pdf", "mmd5" }, new object[] { byId.ManualId, byId.ManualName, byId.ManualSrc, byId.ManualMd5 });
            // An unknown id gives an object with default fields rather than null.
            Manual unknown = service.GetManualById(9);
            Assert.Equal(0, unknown.ManualId);
            Assert.Null(unknown.ManualName);
        }

        [Fact]
        public void UpdateTellsWhetherRowsChanged()
        {
            InfosService service = new InfosService(MakeLibrary(TempDb()));

            // update returns true when a row changed: viewCount starts at 5, so item 1 reads 6
            // afterwards; no item has id 99, so the second statement returns false.
            Assert.True(service.update("update Item set viewCount = viewCount + 1 where itemId = 1"));
            Assert.Equal(6, service.getListItem()[0].ViewCount);
            Assert.False(service.update("update Item set viewCount = 0 where itemId = 99"));
        }

        [Fact]
        public void DatabaseWithoutTablesGivesEmptyLists()
        {
            string path = TempDb();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A zero-byte file opens as an empty SQLite database, so every table is missing; the
            // lists must come back empty rather than throw.
            File.WriteAllBytes(path, new byte[0]);
            InfosService service = new InfosService(path);

            Assert.Empty(service.getListItem());
            Assert.Empty(service.getListManual());
        }

        [Fact]
        public void MainWindowShowsCategoriesSubCategoriesAndItems()
        {
            // appInfo must be set before FormV2 is built; the finally block removes the library
            // written to the shared dbRootPath.
            StaticInfos.appInfo = new AppClass { AppName = "Library" };
            MakeLibrary(StaticInfos.dbRootPath);
            try
            {
                using (FormV2 main = new FormV2())
                {
                    TreeView tree = main.Controls.OfType<TreeView>().Single();
                    Assert.Equal(DockStyle.Fill, tree.Dock);
                    // Top-level nodes follow sort, category 4 (sort 1) before category 1 (sort 2),
                    // each label with its rolled-up count; under category 1 come its
                    // sub-categories by sort, then its own item, and item nodes carry no count.
                    Assert.Equal(new[] { "人事(0)", "财务(4)" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "工资(1)", "税务(2)", "月报" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "个税", "年报" }, tree.Nodes[1].Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
            }
            finally
            {
                File.Delete(StaticInfos.dbRootPath);
            }
        }
    }
}
