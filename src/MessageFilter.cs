/*
 * Filters messages before they are dispatched. Because IsInputEnabled is the constant true, the
 * left-button test never matches and PreFilterMessage always returns false, so every message
 * passes through.
 */
using System.Windows.Forms;

namespace WinExcelIEview
{
    public class MessageFilter : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const bool IsInputEnabled = true;

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN &&
                !IsInputEnabled)
            {
                return true;
            }
            return false;
        }
    }
}
