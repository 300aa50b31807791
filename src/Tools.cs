/*
 * Holds a plain name/value/sort/icon/colour property bag and a C# equivalent of JavaScript's
 * escape function. EscapeStr walks the UTF-16 code units of a string two bytes at a time. It keeps
 * a fixed set of ASCII characters, writes other units below 0x100 as %XX, and writes the rest as
 * %uXXXX.
 */
using System.Text;

namespace WinExcelIEview
{
    /// <summary>
    /// 参数
    /// </summary>
    class Infors
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string value;

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        private string sort;

        public string Sort
        {
            get { return sort; }
            set { sort = value; }
        }
        private string icon;

        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        private string colorvalue;

        public string ColorValue
        {
            get { return colorvalue; }
            set { colorvalue = value; }
        }
    }
    /// <summary>
    /// js Escape函数，C#版本
    /// </summary>
    class Escape
    {
        /// <summary>
        /// 类似于Javascript的Escape函数
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string EscapeStr(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            //将字符串转化为Unicode字符数组
            byte[] byteArr = System.Text.Encoding.Unicode.GetBytes(s);
            // Unicode here is UTF-16 little-endian, so byteArr[i] is the low byte and byteArr[i+1]
            // the high byte of each code unit; a surrogate pair becomes two %u sequences.
            for (int i = 0; i < byteArr.Length; i += 2)
            {
                //检查是否需要转义
                if (byteArr[i + 1] == 0)//byteArr[i+1]的值为0，说明是半角字符（即ASCII字符），原样输出
                {
                    //这里面包含的是不需要转义的字符
                    if ((byteArr[i] >= 0x30 && byteArr[i] <= 0x39) || //数字0－9
                       (byteArr[i] >= 0x40 && byteArr[i] <= 0x5A) || //大写字母A－Z
                       (byteArr[i] >= 0x61 && byteArr[i] <= 0x7A) || //小写字母a－z
                        byteArr[i] == 0x2A || byteArr[i] == 0x2B ||
                       byteArr[i] == 0x2D || byteArr[i] == 0x2E || byteArr[i] == 0x2F ||
                       byteArr[i] == 0x5F)//符号为 *+-./ 以及 _
                    {
                        // Decodes the same two bytes back to the one character; the 0x40 lower
                        // bound also keeps @ unescaped.
                        sb.Append(System.Text.Encoding.Unicode.GetString(byteArr, i, 2));
                    }
                    else
                    {
                        // Covers both other ASCII and Latin-1 units: a space becomes %20 and é
                        // (0xE9) becomes %E9.
                        sb.Append("%");
                        sb.Append(byteArr[i].ToString("X2"));
                    }
                }
                else//byteArr[i+1]的值不为0，说明是是全角字符 ，需要转义
                {
                    // High byte first: 中, U+4E2D, is stored as 2D 4E and written %u4E2D.
                    sb.Append("%u");
                    sb.Append(byteArr[i + 1].ToString("X2"));
                    sb.Append(byteArr[i].ToString("X2"));
                }
            }
            return sb.ToString();
        }
    }
}
