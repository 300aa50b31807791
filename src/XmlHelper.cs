/*
 * Keeps OpenApps.xml, which maps resource IDs to window handle IDs as App elements with appId and
 * handleId attributes under the root Apps. Each method loads the whole file, changes it in memory
 * and saves it again, so the file and its Apps root must exist or Load and SelectSingleNode fail.
 * AddElement does not check for duplicates; lookups and updates act on the first match only, while
 * RemoveElement deletes every match. Every child of Apps must be an element, since each is cast to
 * XmlElement.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace WinExcelIEview
{
    /// <summary>
    /// XML Helper 
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// Resolved once from the startup folder when the class is first used.
        /// </summary>
        private static string xmlUri = Application.StartupPath + "\\OpenApps.xml";

        /// <summary>
        /// 获取指定资源的handleId
        /// </summary>
        /// <param name="appId">资源ID</param>
        /// <returns>资源handle id</returns>
        public static IntPtr GetHandleId(string appId)
        {
            // Stays 0 when no App matches or when the handleId text does not parse as an int, e.g.
            // "abc".
            int handleIdInt = 0;
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlUri);
            XmlNode root = doc.SelectSingleNode("Apps");
            XmlNodeList xnl = doc.SelectSingleNode("Apps").ChildNodes;

            for (int index = 0; index < xnl.Count; index++)
            {
                XmlElement xe = (XmlElement)xnl.Item(index);
                if (xe.GetAttribute("appId") == appId)
                {
                    int.TryParse(xe.GetAttribute("handleId"),out handleIdInt);
                    break;
                }
            }
            // The file is written back even though this lookup changes nothing.
            doc.Save(xmlUri);
            // The int becomes a pointer-sized handle, e.g. "1234" gives 1234.
            return (IntPtr)handleIdInt;
        }

        /// <summary>
        /// 新增节点
        /// </summary>
        /// <param name="appId">资源ID号</param>
        /// <param name="handleId">叶子节点</param>
        public static void AddElement(string appId, string handleId)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlUri);
            XmlNode root = doc.SelectSingleNode("Apps");
            XmlNodeList xnl = doc.SelectSingleNode("Apps").ChildNodes;

            // Appended at the end of Apps even if the same appId or handleId is already present.
            XmlElement ele = doc.CreateElement("App");
            ele.SetAttribute("appId", appId);        //创建属性
            ele.SetAttribute("handleId", handleId);  //创建属性
            root.AppendChild(ele);  //添加到<Apps>节点中   
            doc.Save(xmlUri);   //因为之前doc.Load();加载的XML文件，所以保存时用
       }

        /// <summary>
        /// 根据窗体ID删除关联XML记录
        /// </summary>
        /// <param name="handleId"></param>
        public static void RemoveElement(string handleId)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlUri);
            XmlNode root = doc.SelectSingleNode("Apps");
            XmlNodeList xnl = doc.SelectSingleNode("Apps").ChildNodes;

            for (int index = 0; index < xnl.Count; index++)
            {
            XmlElement xe = (XmlElement)xnl.Item(index);
                if(xe.GetAttribute("handleId")==handleId)
                {                
                    // ChildNodes is a live list, so removing an element shifts the later ones down
                    // by one; stepping index back lets the next pass test the sibling that moved
                    // into this slot.
                    root.RemoveChild(xe);
                    if (index >= 0)
                    {
                        --index;
                    }
                }             
            }
            doc.Save(xmlUri);
        }

        /// <summary>
        /// 关闭所有窗体及清除XML记录
        /// </summary>
        public static void RemoveAll()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlUri);
            XmlNode root = doc.SelectSingleNode("Apps");
            XmlNodeList xnl = doc.SelectSingleNode("Apps").ChildNodes;

            for (int index = 0; index < xnl.Count; index++)
            {
                XmlElement xe = (XmlElement)xnl.Item(index);

                // Each pass removes the first child and steps index back to -1, so the loop keeps
                // removing item 0 until Count reaches 0.
                root.RemoveChild(xe);
                if (index >= 0)
                {
                    --index;
                }

            }
            doc.Save(xmlUri);
        }

        /// <summary>
        /// 更新AppId值
        /// </summary>
        /// <param name="handleId">叶子节点</param>
        /// <param name="appId">属性值</param>
        public static void UpdateAppId(string handleId, string appId)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlUri);
            XmlNode root = doc.SelectSingleNode("Apps");
            XmlNodeList xnl = doc.SelectSingleNode("Apps").ChildNodes;

            for (int index = 0; index < xnl.Count; index++)
            {
                XmlElement xe = (XmlElement)xnl.Item(index);
                // Only the first App with this handleId gets the new appId.
                if (xe.GetAttribute("handleId") == handleId)
                {
                    xe.SetAttribute("appId", appId);
                    break;
                }
            }
            doc.Save(xmlUri);   //因为之前doc.Load();加载的XML文件，所以保存时用
        }

        /// <summary>
        /// 更新HandleId
        /// </summary>
        /// <param name="appId">属性值</param>
        /// <param name="handleId">叶子节点</param>
        public static void UpdateHandleId(string appId, string handleId)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlUri);
            XmlNode root = doc.SelectSingleNode("Apps");
            XmlNodeList xnl = doc.SelectSingleNode("Apps").ChildNodes;

            for (int index = 0; index < xnl.Count; index++)
            {
                XmlElement xe = (XmlElement)xnl.Item(index);
                // Only the first App with this appId gets the new handleId.
                if (xe.GetAttribute("appId") == appId)
                {
                    xe.SetAttribute("handleId", handleId);
                    break;
                }
            }
            doc.Save(xmlUri);   //因为之前doc.Load();加载的XML文件，所以保存时用
        }
    }
}
