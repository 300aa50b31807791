/*
 * Defines three sheet kinds numbered from 1, so default zero matches none.
 */
using System.Web;
using Newtonsoft.Json;

namespace WinExcelIEview.Model
{
    public enum SheetEnum
    {
        上下标 = 1,
        输入类型 = 2,
        输入范围 = 3
    }

}
