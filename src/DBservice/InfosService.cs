/*
 * Reads a SQLite catalogue of categories, items and manuals into model objects for the viewer, and
 * runs update statements against it. Each constructor test-opens a password connection string and
 * falls back to a passwordless one if opening throws. The result is stored on the SQLiteHelper
 * that every query method uses. getJsonTree calls getListCategory, which calls
 * GetExeclsByCategoryId once per category row. The public path field is prepended to the source
 * columns read by getListItem and getListManual, so set it before calling them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinExcelIEview.DBservice;
using WinExcelIEview.Model;
using System.Data;
using System.Collections;
using Newtonsoft.Json;
using WinExcelIEview.PublicMethod;

namespace WinExcelIEview.DBservice
{
    class InfosService
    {
        c_Security security1 = new c_Security("KEY_HERE");
        private string dbConnectionString;
        public SQLiteHelper SQLit;
        /// <summary>
        /// Prefix joined onto itemSrc and manualSrc values; empty by default, so stored paths come
        /// back unchanged unless a caller sets it.
        /// </summary>
        public string path = "";
        public int ExcelCount;

        public InfosService()
        {


            // Tries the password form first; the catch below switches to the same data source
            // without a password.
            dbConnectionString = string.Format("data source = {0};Password =\"DB_PASSWORD_PLACEHOLDER\"", StaticInfos.dbRootPath);

            SQLit = new SQLiteHelper();
            SQLit.ConnectionString = dbConnectionString;
            // This throwaway connection only probes whether the password string opens; it is
            // disposed either way, and all later queries go through SQLit.
            System.Data.SQLite.SQLiteConnection sqliteCon = new System.Data.SQLite.SQLiteConnection(dbConnectionString);
            try
            {
                sqliteCon.Open();
            }
            catch (Exception ex)
            {
                // Any exception from Open lands here; the field and the helper both switch to the
                // plain string, and no second probe is made.
                dbConnectionString = string.Format("data source = {0};", StaticInfos.dbRootPath);
                SQLit.ConnectionString = dbConnectionString;
            }
            sqliteCon.Dispose();

        }

        /// <summary>
        /// 构造浏览库使用的构造函数
        /// </summary>
        /// <param name="dbPath">数据库文件路径</param>
        public InfosService(string dbPath)
        {
            // Same probe-and-fallback as the parameterless constructor, but against a
            // caller-supplied file.
            dbConnectionString = string.Format("data source = {0};Password =\"DB_PASSWORD_PLACEHOLDER\"", dbPath);

            SQLit = new SQLiteHelper();
            SQLit.ConnectionString = dbConnectionString;
            System.Data.SQLite.SQLiteConnection sqliteCon = new System.Data.SQLite.SQLiteConnection(dbConnectionString);
            try
            {
                sqliteCon.Open();
            }
            catch (Exception ex)
            {
                dbConnectionString = string.Format("data source = {0};", dbPath);
                SQLit.ConnectionString = dbConnectionString;
            }
            sqliteCon.Dispose();

        }


        /// <summary>
        /// 取得数库目录的json
        /// </summary>
        public string getJsonTree()
        {
            string json = "";

            List<Category> list = getListCategory();
            // Each Category carries its ExeclItems, so item names are nested in the single-line
            // JSON.
            json = JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.None);//输出树型JSON

            return json;
        }
        /// <summary>
        /// 取得Category ，Item List
        /// </summary>
        /// <returns></returns>
        public List<Category> getListCategory()
        {
            List<Category> list = new List<Category>();
            // Descending parentid puts child rows before top-level rows (parentId 0) when ids are
            // positive, so child counts are in the hashtable before their parent is reached.
            DataSet ds = SQLit.Get("select * from Category order by parentid desc");
            // Maps a parent CategoryId to the summed item counts of its children seen so far.
            Hashtable hashTable = new Hashtable();

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Category c = new Category();
                c.CategoryId = int.Parse(ds.Tables[0].Rows[i]["categoryId"].ToString());
                c.CategoryName = ds.Tables[0].Rows[i]["categoryName"].ToString();
                c.ParentId = int.Parse(ds.Tables[0].Rows[i]["parentId"].ToString());
                c.Sort = int.Parse(ds.Tables[0].Rows[i]["sort"].ToString());
                c.ItemCount = 0;
                c.ExeclItems = GetExeclsByCategoryId(c.CategoryId);
                c.ItemCount = c.ExeclItems.Count;
                // Only children write to the table and only ParentId 0 rows read it, so counts
                // roll up one level. Example: children of category 3 with 2 and 5 items make the
                // entry 7, and category 3 with 1 own item reports 8.
                if (c.ParentId != 0)//二级目录
                {
                    if (hashTable[c.ParentId] == null)
                    {
                        hashTable.Add(c.ParentId, c.ItemCount);
                    }
                    else
                    {
                        int itemCount = Convert.ToInt32(hashTable[c.ParentId]) + c.ItemCount;
                        hashTable[c.ParentId] = itemCount;
                    }
                }
                else if (hashTable[c.CategoryId] != null)//一级目录加上二级目录的数量
                {
                    c.ItemCount += Convert.ToInt32(hashTable[c.CategoryId]);
                }
                list.Add(c);
            }
            return list;
        }

        /// <summary>
        /// 取得Execl类别list
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        public List<Item> GetExeclsByCategoryId(int CategoryId)
        {
            List<Item> list = new List<Item>();

            // No matching rows gives an empty list; only itemId and itemName are filled.
            DataSet ds = SQLit.Get("select * from Item where categoryId =" + CategoryId);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Item c = new Item();
                c.ItemId = int.Parse(ds.Tables[0].Rows[i]["itemId"].ToString());
                c.ItemName = ds.Tables[0].Rows[i]["itemName"].ToString();
                list.Add(c);
            }
            return list;

        }

        /// <summary>
        /// 取得项目list
        /// </summary>
        /// <returns></returns>
        public List<Item> getListItem()
        {
            List<Item> list = new List<Item>();

            DataSet ds = SQLit.Get("select * from item");
            DateTime time = DateTime.Now;
            // The Tables.Count guard yields an empty list if the query returned no table.
            for (int i = 0; ds.Tables.Count > 0 && i < ds.Tables[0].Rows.Count; i++)
            {
                Item item = new Item();
                item.ItemId = int.Parse(ds.Tables[0].Rows[i]["itemId"].ToString());
                item.ItemName = ds.Tables[0].Rows[i]["itemName"].ToString();
                item.ItemSrc = path + ds.Tables[0].Rows[i]["itemSrc"].ToString();
                item.ItemDesc = ds.Tables[0].Rows[i]["itemDesc"].ToString();
                item.Sort = int.Parse(ds.Tables[0].Rows[i]["sort"].ToString());
                item.ViewCount = int.Parse(ds.Tables[0].Rows[i]["viewCount"].ToString());
                // On a parse failure TryParse writes DateTime.MinValue into time, so that item
                // gets MinValue rather than the previous row's time.
                DateTime.TryParse(ds.Tables[0].Rows[i]["createTime"].ToString(), out time);
                item.CreateTime = time;

                // An empty or null manualId column becomes 0; other non-numeric text still throws
                // from int.Parse.
                item.manualId = int.Parse(string.IsNullOrEmpty(ds.Tables[0].Rows[i]["manualId"].ToString()) ? "0" : ds.Tables[0].Rows[i]["manualId"].ToString());
                item.itemMd5 = ds.Tables[0].Rows[i]["itemMd5"].ToString();
                item.ItemPwd = ds.Tables[0].Rows[i]["itemPwd"].ToString();
                list.Add(item);
            }
            return list;
        }

        public List<Manual> getListManual()
        {
            List<Manual> list = new List<Manual>();

            DataSet ds = SQLit.Get("select * from Manual");

            for (int i = 0; ds.Tables.Count > 0 && i < ds.Tables[0].Rows.Count; i++)
            {
                Manual item = new Manual();
                item.ManualId = int.Parse(ds.Tables[0].Rows[i]["manualId"].ToString());
                item.ManualMd5 = ds.Tables[0].Rows[i]["manualMd5"].ToString();
                item.ManualName = ds.Tables[0].Rows[i]["manualName"].ToString();
                // Same path prefix as items; GetManualById does not apply it.
                item.ManualSrc = path + ds.Tables[0].Rows[i]["manualSrc"].ToString();
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        ///更新库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool update(string sql)
        {
            // True only when at least one row was affected.
            int count = SQLit.Update(sql);
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得说明书
        /// </summary>
        /// <param name="id"></param>
        public Manual GetManualById(int id)
        {
            Manual manual = new Manual();
            // With no matching row the default-constructed Manual is returned; with several, the
            // last row's values win.
            DataSet ds = SQLit.Get("select * from manual where manualId =" + id);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                manual.ManualId = id;
                manual.ManualName = ds.Tables[0].Rows[i]["manualName"].ToString();
                manual.ManualSrc = ds.Tables[0].Rows[i]["manualSrc"].ToString();
                manual.ManualMd5 = ds.Tables[0].Rows[i]["manualMd5"].ToString();
            }
            return manual;
        }


    }
}
