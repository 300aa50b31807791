using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinExcelIEview.DBservice;
using WinExcelIEview.Model;

namespace WinExcelIEview
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public class FormV2 : CCWin.SkinMain
    {
        /// <summary>
        /// 窗口宽度(commpany.xml lastFormWidth)
        /// </summary>
        public static int LastFormWidth = 1280;

        /// <summary>
        /// 窗口高度(commpany.xml lastFormHeight)
        /// </summary>
        public static int LastFormHeight = 720;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeViewLib;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeViewLib = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeViewLib
            // 
            this.treeViewLib.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLib.Location = new System.Drawing.Point(0, 0);
            this.treeViewLib.Name = "treeViewLib";
            this.treeViewLib.Size = new System.Drawing.Size(1264, 681);
            this.treeViewLib.TabIndex = 0;
            // 
            // FormV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 681);
            this.Controls.Add(this.treeViewLib);
            this.Name = "FormV2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormV2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormV2_FormClosed);
            this.ResumeLayout(false);
        }

        public FormV2()
        {
            InitializeComponent();
            this.Size = new Size(LastFormWidth, LastFormHeight);
            this.Text = StaticInfos.appInfo.AppName;
            //库文件不存在时不打开，否则会建出空库
            if (File.Exists(StaticInfos.dbRootPath))
            {
                LoadLibrary(new InfosService().getListCategory());
            }
        }

        /// <summary>
        /// 加载库目录：一级目录及其下级目录和表格
        /// </summary>
        private void LoadLibrary(List<Category> list)
        {
            foreach (Category category in list.Where(c => c.ParentId == 0).OrderBy(c => c.Sort))
            {
                treeViewLib.Nodes.Add(CategoryNode(category, list));
            }
        }

        /// <summary>
        /// 目录节点：名称(数量)，下挂下级目录和表格
        /// </summary>
        private TreeNode CategoryNode(Category category, List<Category> list)
        {
            TreeNode node = new TreeNode(category.CategoryName + "(" + category.ItemCount + ")");
            foreach (Category child in list.Where(c => c.ParentId == category.CategoryId).OrderBy(c => c.Sort))
            {
                node.Nodes.Add(CategoryNode(child, list));
            }
            foreach (Item item in category.ExeclItems)
            {
                node.Nodes.Add(item.ItemName);
            }
            return node;
        }

        /// <summary>
        /// 关闭主窗口即退出程序
        /// </summary>
        private void FormV2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
