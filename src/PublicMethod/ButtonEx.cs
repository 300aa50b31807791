/*
 * A Button that never draws focus cues. After the normal paint, it also strokes its outer edge
 * with a 3-pixel pen in its own back colour, hiding the edge line the base paint draws there.
 */
using System.Windows.Forms;
using System.Drawing;

namespace WinExcelIEview.PublicMethod
{
    /// <summary>
    /// 功能按钮，防止人点击下去的时候按钮保存焦点状态，就像皮肤的按钮事件似的
    /// </summary>
    public class ButtonEx : Button
    {
        /// <summary>
        /// 不显示焦点的button控件
        /// </summary>
        public ButtonEx()
        {
        }

        protected override bool ShowFocusCues
        {
            get { return false; }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen pen = new Pen(this.BackColor, 3);
            // The pen is centred on lines at 0 and at Width/Height, so only the inner part of each
            // stroke lands on the control's outermost pixels.
            e.Graphics.DrawRectangle(pen, 0, 0, this.Width, this.Height);
            pen.Dispose();
        }
    }
}
