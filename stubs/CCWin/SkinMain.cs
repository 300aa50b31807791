// Stand-in for CCWin.SkinMain, the skinned form base of the CSkin skin library, which no
// package registry serves. It is a plain Form, so the windows built on it run unskinned.
namespace CCWin
{
    public class SkinMain : System.Windows.Forms.Form
    {
    }
}
