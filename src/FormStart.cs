/*
 * Runs the startup splash: the constructor reads the -silence switch to either minimize or show
 * the loading picture, migrates settings from an older install, loads commpany.xml and AppInfo.xml
 * into StaticInfos, marks the first run and creates the background worker. The Load event starts
 * the worker, which runs isNeedUpdate off the UI thread to copy pending update files or to restore
 * the source folder from the previous install or a download. When the worker finishes, the
 * completion handler reports any error, repeats the migration check, then hides this form and
 * opens FormV2.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Net;
using System.Management;
using System.Xml.XPath;
using System.IO;
using WinExcelIEview.PublicMethod;
using WinExcelIEview.Model;
using System.Linq;
using Microsoft.Win32;

namespace WinExcelIEview
{
    /// <summary>
    /// 启动窗口
    /// </summary>
    public class FormStart : CCWin.SkinMain
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it was created and disposal is
        /// explicit.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxLoad;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The loading picture starts hidden, and the constructor shows it only when not silent;
        /// Load is wired here, so the worker starts once the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLoad = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoad)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLoad
            // 
            this.pictureBoxLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLoad.Image = global::WinExcelIEview.Properties.Resources.Update1;
            this.pictureBoxLoad.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLoad.Name = "pictureBoxLoad";
            this.pictureBoxLoad.Size = new System.Drawing.Size(320, 75);
            this.pictureBoxLoad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLoad.TabIndex = 0;
            this.pictureBoxLoad.TabStop = false;
            this.pictureBoxLoad.Visible = false;
            // 
            // FormStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 75);
            this.Controls.Add(this.pictureBoxLoad);
            this.Name = "FormStart";
            this.Text = "FormStart";
            this.Load += new System.EventHandler(this.FormStart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoad)).EndInit();
            this.ResumeLayout(false);
        }

        //访问api方法
        private PublicMethod.AppRecordApiMethod apprecord_api = new WinExcelIEview.PublicMethod.AppRecordApiMethod();

        /// <summary>
        ///commpany.xml文件读取
        /// </summary>
        public CommpanyInfo CommpanyXmlLoad()
        {
            // Every child node read below must exist under the commpany root, or SelectSingleNode
            // returns null and InnerText throws; nothing here catches that, so the exception
            // reaches the constructor.
            CommpanyInfo commpanyInfo = new CommpanyInfo();

            string strPathXml = Application.StartupPath + @"\commpany.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(strPathXml);

            XmlNode node = doc.SelectSingleNode("commpany");

            commpanyInfo.IsCommpany = node.SelectSingleNode("isCommpany").InnerText;
            commpanyInfo.IP = node.SelectSingleNode("ip").InnerText;
            commpanyInfo.Port = node.SelectSingleNode("port").InnerText;

            // Combined proxy address used by DownLoadExcel, e.g. ip "host" and port "8080" give
            // "host:8080".
            commpanyInfo.EntPortAddress = commpanyInfo.IP + ":" + commpanyInfo.Port;

            commpanyInfo.IsCloseHide = node.SelectSingleNode("isCloseHide").InnerText;
            commpanyInfo.IsStartSelf = node.SelectSingleNode("isStartSelf").InnerText;
            //最大化窗口高宽
            int w = 1280;
            int h = 720;
            // The saved window size goes into FormV2's static fields, not into commpanyInfo; text
            // that does not parse, such as "abc", falls back to 1280 by 720.
            FormV2.LastFormWidth = int.TryParse(node.SelectSingleNode("lastFormWidth").InnerText, out w) ? w : 1280;
            FormV2.LastFormHeight = int.TryParse(node.SelectSingleNode("lastFormHeight").InnerText, out h) ? h : 720;

            return commpanyInfo;
            
        }
        /// <summary>
        ///AppInfo.xml文件读取
        /// </summary>
        public AppClass AppInfoXmlLoad()
        {
            AppClass appClass = new AppClass();

            string strPathXml = Application.StartupPath + @"\AppInfo.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(strPathXml);

            // AppInfo.xml is also read from a root element named commpany.
            XmlNode node = doc.SelectSingleNode("commpany");

            appClass.AppID = node.SelectSingleNode("appID").InnerText;
            appClass.AppName = node.SelectSingleNode("appName").InnerText;
            appClass.PublishTime = node.SelectSingleNode("publishTime").InnerText;
            appClass.ProgramVersion = node.SelectSingleNode("programVersion").InnerText;
            appClass.LibID = node.SelectSingleNode("libID").InnerText;

            return appClass;
            
        }
        #region 构造函数
        /// <summary>
        /// The order matters: RebuildCommpanyXml must run before CommpanyXmlLoad so migrated proxy
        /// values are read, and CommpanyXmlLoad must run before FirstStartApp, which reads
        /// IsStartSelf, and before any download that reads the proxy settings.
        /// </summary>
        public FormStart()
        {
            this.Size = new Size(320, 75);//320*75
            InitializeComponent();
            //是否静默
            if (isSilence())
            {
                this.WindowState = FormWindowState.Minimized;
            }
            else
            {
                this.pictureBoxLoad.Visible = true;
            }
            // InitializeComponent sets ClientSize to 320 by 75, so the outer Size is set again
            // here to keep the whole window at 320 by 75.
            this.Size = new Size(320, 75);
            //老IP地址文件存在就合并到新的里面
            RebuildCommpanyXml();
            //加载企业私有配置
            StaticInfos.commpanyInfo = CommpanyXmlLoad();
            //加载程序配置
            StaticInfos.appInfo = AppInfoXmlLoad();

            // Passes the library ID and program version from AppInfo.xml to the API helper before
            // any other startup step.
            apprecord_api.setClientInfo(StaticInfos.appInfo.LibID, StaticInfos.appInfo.ProgramVersion);

            FirstStartApp();
            // The worker is created here, before Load fires, because FormStart_Load starts it
            // directly.
            m_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            m_BackgroundWorker.WorkerReportsProgress = true;
            m_BackgroundWorker.WorkerSupportsCancellation = true;

            m_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(m_BackgroundWorker_DoWork);
            m_BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_BackgroundWorker_RunWorkerCompleted);

        }

        /// <summary>
        /// 是否静默下载
        /// </summary>
        /// <returns></returns>
        private bool isSilence()
        {
            // Index 0 is the executable path, so only later arguments are checked; any argument
            // containing the text matches, e.g. "--silence".
            string[] str = Environment.GetCommandLineArgs();
            for (int i = 0; i < str.Length; i++)
            {
                if (i > 0 && str[i].Contains("-silence"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 把老IP地址文件(上个版本放在上级目录LocalConfig.xml)中信息合并data
        /// </summary>
        private void RebuildCommpanyXml()
        {
            try
            {
                string firstRun = ConfigurationManager.AppSettings["IsFirstRun"];
                // Migration is skipped once IsFirstRun is "true" in any letter case, which
                // FirstStartApp writes after this first call.
                if (!string.IsNullOrEmpty(firstRun) && firstRun.ToLower().Equals("true")) return;
                //源代码路径
                string SourcePath = Application.StartupPath.TrimEnd('\\');
                //客户端根路径rootpath
                string rootpath = SourcePath.Substring(0, SourcePath.LastIndexOf('\\'));
                //客户端上一级路径rootpath_parent
                string rootpath_parent = rootpath.Substring(0, rootpath.LastIndexOf(@"\"));
                //老IP地址文件地址
                string txt_Oldpath = rootpath_parent + @"\LocalConfig.xml";
                if (!File.Exists(txt_Oldpath)) return;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(txt_Oldpath);
                //上一个版本的客户端IP地址配置所在文件夹
                XmlNode node_previous = xmldoc.SelectSingleNode("/localCfg/version/client/previous");
                if (node_previous != null)
                {
                    string pre_clientpath = node_previous.InnerText.Trim();
                    //上个版本的客户端IP地址信息文件的路径
                    string IsOldcpath = rootpath_parent + @"\client\" + pre_clientpath + @"\commpany.xml";
                    if (File.Exists(IsOldcpath))//判断上一个版本的文件是否存在
                    {
                        File.Copy(IsOldcpath, SourcePath + @"\commpany.xml", true);
                    }
                    else
                    {
                        XmlNode node_oldcommpany = xmldoc.SelectSingleNode("/localCfg/server");
                        // Missing attributes or child nodes fall back to "0" and empty strings, so
                        // those values are written into the current file as is.
                        string isUseProxy = (node_oldcommpany.Attributes["useProxy"] != null) ? node_oldcommpany.Attributes["useProxy"].Value : "0";
                        string epAddr = (node_oldcommpany.SelectSingleNode("epAddr") != null) ? node_oldcommpany.SelectSingleNode("epAddr").InnerText : "";
                        string epPort = (node_oldcommpany.SelectSingleNode("epPort") != null) ? node_oldcommpany.SelectSingleNode("epPort").InnerText : "";

                        string NewClientXmlPath = SourcePath + @"\commpany.xml";
                        //若上一个版本也不存在，就改当前
                        XmlDocument xmldocNew = new XmlDocument();
                        xmldocNew.Load(NewClientXmlPath);
                        XmlNode nodeNew = xmldocNew.SelectSingleNode("commpany");
                        nodeNew.SelectSingleNode("isCommpany").InnerText = isUseProxy;
                        nodeNew.SelectSingleNode("ip").InnerText = epAddr;
                        nodeNew.SelectSingleNode("port").InnerText = epPort;
                        xmldocNew.Save(NewClientXmlPath);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 首次启动本程序
        /// </summary>
        private void FirstStartApp()
        {
            string firstRun = "false";
            firstRun = ConfigurationManager.AppSettings["IsFirstRun"];
            // Runs only when IsFirstRun is missing or not "true", so autorun is set once per
            // executable configuration.
            if (string.IsNullOrEmpty(firstRun) || !firstRun.ToLower().Equals("true"))
            {
                firstRun = "true";
                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                // The key is removed and then added again so the saved entry holds exactly "true".
                cfa.AppSettings.Settings.Remove("IsFirstRun");
                cfa.AppSettings.Settings.Add("IsFirstRun", firstRun);
                cfa.Save();
                // Autorun is turned on only for IsStartSelf "1"; any other value, including an
                // empty one, turns it off.
                if(StaticInfos.commpanyInfo.IsStartSelf == "1"){
                    c__function.SetAppRun(true);
                }
                else{
                    c__function.SetAppRun(false);
                }
            }
        }    

        #endregion

        private void FormStart_Load(object sender, EventArgs e)
        {
          
            m_BackgroundWorker.RunWorkerAsync();
                  
        }
        /// <summary>
        /// Created in the constructor and started by FormStart_Load; its DoWork runs isNeedUpdate
        /// on a thread-pool thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_BackgroundWorker;      




        private void m_BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //更新出错时提示，仍打开主窗口
            if (e.Error != null)
            {
                MessageBox.Show("更新失败：" + e.Error.Message);
            }
            //重建一下 重启软件更新完成的第一次
            RebuildCommpanyXml();
            LoadComplent();
        }

        private void m_BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
           
            isNeedUpdate();
            
        }


        /// <summary>
        /// 是否需要更新
        /// </summary>
        private void isNeedUpdate() {

            //先拷贝tempupdate文件
            if (File.Exists(StaticInfos.tempUpdate))
            {

                // A pending update is copied over the source folder and the temporary folder is
                // then deleted with all its contents.
                CopyFiles(StaticInfos.tempRootPath, StaticInfos.sourceRootPath);
                Directory.Delete(StaticInfos.tempRootPath, true);
            }
            // Recovery runs only when config.xml is missing from the source folder.
            if (!File.Exists(StaticInfos.sourceRootPath + "config.xml"))
            {
                string SourcePath = Application.StartupPath;
                // Two folders are stripped from the startup path, as in RebuildCommpanyXml; a path
                // with too few levels skips recovery.
                int rootpath_idx = SourcePath.TrimEnd(new char[] { '\\' }).LastIndexOf('\\');
                if (rootpath_idx > 0)
                {
                    string rootpath = SourcePath.Substring(0, rootpath_idx); //--客户端根路径rootpath

                    rootpath_idx = rootpath.TrimEnd(new char[] { '\\' }).LastIndexOf('\\');

                    if (rootpath_idx > 0)
                    {
                        rootpath = rootpath.Substring(0, rootpath_idx);
                        string txt_Oldpath = rootpath + "\\LocalConfig.xml";  //--老IP地址文件地址
                        if (File.Exists(txt_Oldpath))
                        {
                            XmlDocument xmldoc = new XmlDocument();
                            xmldoc.Load(txt_Oldpath);
                            XmlNode node_previous = xmldoc.SelectSingleNode("localCfg/version/client/previous");
                            if (node_previous != null && !string.IsNullOrEmpty(node_previous.InnerText))
                            {
                                string localpath = rootpath + "\\Client\\" + node_previous.InnerText;

                                //拷贝升级包回来
                                if (Directory.Exists(localpath + "\\source"))
                                {
                                    // The previous install's source folder is copied into this
                                    // install, and the cover image is copied as well when present.
                                    CopyFiles(localpath + "\\source", SourcePath + "\\source");
                                    if (File.Exists(localpath + "\\Resources\\Html\\images\\fengmian.jpg"))
                                    {
                                        File.Copy(localpath + "\\Resources\\Html\\images\\fengmian.jpg", SourcePath + "\\Resources\\Html\\images\\fengmian.jpg", true);
                                        return;
                                    }
                                }
                                else//如果不存在说明之前下载没有成功，这里防止乱改。重新获取进行下载
                                {
                                    string txtPath = StaticInfos.ServerConfigPath;
                                    // The server config is downloaded into the missing config.xml,
                                    // and its WebRootPath then names the package; e.g. ".../v3/"
                                    // is trimmed to ".../v3" and becomes ".../v3.zip", saved as
                                    // Version + ".zip".
                                    if (DownLoadExcel(txtPath, StaticInfos.sourceRootPath, StaticInfos.sourceRootPath + "config.xml"))
                                    {
                                        ConfigXml serconfig = new readxml(StaticInfos.sourceRootPath + "config.xml").getConfigXml();
                                        txtPath = serconfig.WebRootPath.TrimEnd(new char[] { '/' }) + ".zip";
                                        //其实还未修改这个config文件，作用就是判断那个application也存在，
                                        if (DownLoadExcel(txtPath, StaticInfos.sourceRootPath, StaticInfos.sourceRootPath + serconfig.Version + ".zip"))
                                        {
                                            // The downloaded package is extracted into the source
                                            // folder, and a fengmian.jpg found there is copied
                                            // into the Resources images folder.
                                            Web.common.CompressHelper.DepressZipFile(StaticInfos.sourceRootPath + serconfig.Version + ".zip", StaticInfos.sourceRootPath);
                                            if (File.Exists(StaticInfos.sourceRootPath + "\\" + "fengmian.jpg"))
                                            {
                                                 File.Copy(StaticInfos.sourceRootPath + "\\" + "fengmian.jpg", SourcePath + "\\Resources\\Html\\images\\fengmian.jpg", true);
                                                 return;
                                            }
                                        }

                                    }





                                }
                            }
                            else
                            {
                                MessageBox.Show("找不到之前的版本号");
                            }
                        }
                    }

                }
            }
           
        }
       
        /// <summary>
        /// Recursively copies a folder tree; the target folder is created even when the source does
        /// not exist.
        /// </summary>
        private void CopyFiles(string varFromDirectory, string varToDirectory)
        {
            if (!Directory.Exists(varToDirectory))
            {
                Directory.CreateDirectory(varToDirectory);
            }
            if (!Directory.Exists(varFromDirectory))
            {
                return;
            }
            String[] directories = Directory.GetDirectories(varFromDirectory);
            if (directories.Length > 0)
            {
                foreach (String d in directories)
                {
                    // Subfolders whose path contains source\html are not copied.
                    if (!d.Contains(@"source\html"))
                    {
                        // LastIndexOf keeps the leading backslash, so C:\T\css maps to the target
                        // path plus "\css".
                        CopyFiles(d, varToDirectory + d.Substring(d.LastIndexOf("\\")));
                      
                    }
                }
            }
            String[] files = Directory.GetFiles(varFromDirectory);
            if (files.Length > 0)
            {
                foreach (String f in files)
                {
                    //如果是fengmian.jpg，替换掉Resource里面的，否则复制到目标目录
                    if (f.Contains("fengmian.jpg"))
                    {
                        if (File.Exists(Application.StartupPath + "\\Resources\\Html\\images\\fengmian.jpg"))
                        {
                            File.Delete(Application.StartupPath + "\\Resources\\Html\\images\\fengmian.jpg");                         
                        }
                        File.Copy(f, Application.StartupPath + "\\Resources\\Html\\images\\fengmian.jpg");
                    }
                    else{
                    // Other files overwrite the same name in the target folder.
                    File.Copy(f, varToDirectory + f.Substring(f.LastIndexOf("\\")), true);
                    }
                }
            }
        }
      
        /// <summary>
        /// 下载文件到指定的路径
        /// </summary>
        /// <param name="path">文件地址</param>
        /// <param name="savepath">检查保存路径是否存在不存在新建</param>
        /// <param name="theLocalFilePath">本地路径包含文件名的详细路径</param>
        public bool DownLoadExcel(string path, string savepath, string theLocalFilePath)
        {
            try
            {
                
                // An existing local file is not downloaded again, and the method still returns
                // true.
                if (!File.Exists(theLocalFilePath))
                {
                    if (!Directory.Exists(savepath))
                    {
                        Directory.CreateDirectory(savepath);
                    }
                    using (WebClient wc = new WebClient())
                    {

                        //偷偷更新的启动，要额外走代理下载
                        if (IsEnterprisePortCome.isEntPortCome == "1")
                        {
                            WebProxy wp = new WebProxy(IsEnterprisePortCome.EntPortAddress, true);
                            wc.Proxy = wp;
                            wc.Headers.Add("User-Agent: Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; Trident/4.0; .NET4.0E; .NET4.0C; InfoPath.2; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; SE 2.X MetaSr 1.0 IE Viewer) IE Viewer");
                        } 
                        //有额外已配代理服务器走代理下载
                        else if (StaticInfos.commpanyInfo.IsCommpany == "1")
                        {
                            WebProxy wp = new WebProxy(StaticInfos.commpanyInfo.EntPortAddress, true);
                            wc.Proxy = wp;
                            wc.Headers.Add("User-Agent: Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; Trident/4.0; .NET4.0E; .NET4.0C; InfoPath.2; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; SE 2.X MetaSr 1.0 IE Viewer) IE Viewer");
                        }


                        wc.DownloadFile(path, theLocalFilePath);
                    }
                }

                // Returns true once the file exists or was downloaded; any exception, from folder
                // creation or the download, returns false.
                return true;
            }
            catch
            {
                return false;

            }

        }


        /// <summary>
        /// 是否有新版本更新
        /// </summary>
        /// <returns></returns>
        private bool isHasNewUpdate()
        {
            bool isUpdate = false;

            return isUpdate;
        }


        /// <summary>
        /// 进入主界面
        /// </summary>
        private void LoadComplent() {
            // The splash is hidden rather than closed before the main form is shown.
            this.Hide();
            FormV2 maxform2 = new FormV2();
            maxform2.Show();
        }



    }
}
