/*
 * Numbering of the two kinds of app, local and normal.
 */
namespace WinExcelIEview
{
    public enum AppType
    {
        LocalApp = 0,
        NormalApp = 1,
    }
}
