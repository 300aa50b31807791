namespace WinExcelIEview.PublicMethod
{
    /// <summary>
    /// 加密类
    /// </summary>
    class c_Security
    {
        private string key;

        /// <summary>
        /// 以密钥构造
        /// </summary>
        /// <param name="key">密钥</param>
        public c_Security(string key)
        {
            this.key = key;
        }
    }
}
