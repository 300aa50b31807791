using System;
using System.Drawing;
using System.Windows.Forms;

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
            this.SuspendLayout();
            // 
            // FormV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 681);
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
