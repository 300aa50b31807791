/*
 * Passes viewer arguments to another running process over WM_COPYDATA. SendMsgToMainForm formats
 * the XML paths, URL and whitelist into one command string. It then walks the top-level windows
 * looking for one that carries the custom window property. It sends the string to that window as
 * ANSI bytes tagged with the OPEN_IE_VIEWER type.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WinExcelIEview
{
    /// <summary>
    /// 调用另一个应用程序的类
    /// </summary>
    class SendMessages
    {
        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(int hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll", EntryPoint = "GetProp")]
        private static extern int GetProp(int hwnd, string prop);
        [DllImport("User32.dll", EntryPoint = "GetWindow")]
        private static extern int GetWindow(int hwnd, int flag);
        [DllImport("User32.dll", EntryPoint = "GetDesktopWindow")]
        private static extern int GetDesktopWindow();
        [DllImport("User32.dll", EntryPoint = "IsWindow")]
        private static extern int IsWindow(int hwnd);

        //constant variable

        /// <summary>
        /// Windows消息常量，值为74
        /// </summary>
        private const int WM_COPYDATA =74;
        /// <summary>
        /// 取得窗口索引消息(下级)，值为5
        /// </summary>
        private const int GW_CHILD = 5;
        /// <summary>
        /// 取得窗口索引消息(下个)， 值为2
        /// </summary>
        private const int GW_HWNDNEXT = 2;
        /// <summary>
        /// 自定义客户端标记，用于判断窗口是否为目标进程窗口
        /// </summary>
        private const string WINDOWS_FLAG = "melleZa_AppCenter_Client_Flag";
        //自定义消息类型，我们用201210来启动IE浏览器
        private const int OPEN_IE_VIEWER = 201210;

        /// <summary>
        /// 发送URL和XML
        /// </summary>
        /// <param name="URL">URL</param>
        /// <param name="xml1">XML</param>
        /// <param name="xml2">XML</param>
        public void SendMsgToMainForm(string URL, string xml1, string xml2 ,string whitelist)
        {
            // With xml1 a.xml and xml2 b.xml the string starts "a.xml###b.xml", followed by -url,
            // a fixed -zoom 1 and -whitelist.
            string viewerParameter = string.Format("\"{0}###{1}\" -url \"{2}\" -zoom {3} -whitelist \"{4}\"", xml1, xml2, URL, 1, whitelist);

           
            //不加延时就会找不到主程序的句柄
            System.Threading.Thread.Sleep(100);
            //找到进程的句柄
            int hWnd = 0;
            int hwndlPass;
            // GW_CHILD from the desktop gives the first top-level window, and GW_HWNDNEXT steps
            // through its siblings until IsWindow reports 0.
            hwndlPass = GetWindow(GetDesktopWindow(),GW_CHILD);
            while (IsWindow(hwndlPass) != 0)
            {
                // Matches on the property alone, so the first window found with WINDOWS_FLAG set
                // receives the message.
                if (GetProp(hwndlPass, WINDOWS_FLAG) != 0)
                {
                    hWnd = hwndlPass;
                    break;
                }
                hwndlPass = GetWindow(hwndlPass, GW_HWNDNEXT);
            }

            if (hWnd == 0)
            {
                MessageBox.Show("程序未启动。");
                return;
            }


            // Encoding.Default must agree with the LPStr marshalling of lpData, which also
            // converts to the ANSI code page.
            byte[] sarr = System.Text.Encoding.Default.GetBytes(viewerParameter);
            int len = sarr.Length;
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)OPEN_IE_VIEWER;
            cds.lpData = viewerParameter;
            // One extra byte covers the terminating null that LPStr marshalling appends; "abc"
            // gives 3 bytes and cbData 4.
            cds.cbData = len + 1;
            // SendMessage blocks until the receiving window has handled WM_COPYDATA.
            SendMessage(hWnd, WM_COPYDATA, 0, ref cds);
        }

        /// <summary>
        /// 这个结构需要在两个进程间传递
        /// </summary>
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Field order dwData, cbData, lpData follows the Win32 COPYDATASTRUCT layout.
            /// </summary>
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
    }

}
