/*
 * Binds six entry points of the native Lib/AppRecordApi.dll through static extern declarations.
 * Each lowercase instance method forwards its arguments to the matching extern inside a try/catch
 * that discards any exception. A DLL or entry point that cannot be loaded fails at call time, so
 * callers using the instance methods never see that failure.
 */
using System.Runtime.InteropServices;
using System;

namespace WinExcelIEview.PublicMethod
{
    public class AppRecordApiMethod
    {
        [DllImport("Lib/AppRecordApi.dll")]
        public static extern void SetClientInfo(string productId, string clientVersion);
        [DllImport("Lib/AppRecordApi.dll")]
        public static extern void RecordStartAct(int autoStart, int useProxy, int closeHide);
        [DllImport("Lib/AppRecordApi.dll")]
        public static extern void RecordCloseAct();
        [DllImport("Lib/AppRecordApi.dll")]
        public static extern void RecordShowAct();
        [DllImport("Lib/AppRecordApi.dll")]
        public static extern void RecordHideAct();
        [DllImport("Lib/AppRecordApi.dll")]
        public static extern void SetUserInfo(string userId);

        /// <summary>
        /// The exception is caught and dropped, so this returns normally whether or not the native
        /// call ran.
        /// </summary>
        public void setClientInfo(string productId, string clientVersion)
        {
            try
            {
                AppRecordApiMethod.SetClientInfo(productId, clientVersion);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The three ints go to the native call unchanged, with no range check here.
        /// </summary>
        public void recordStartAct(int autoStart, int useProxy, int closeHide)
        {
            try
            {
                AppRecordApiMethod.RecordStartAct(autoStart, useProxy, closeHide);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Like the other wrappers, this gives no sign to the caller of whether the native call
        /// succeeded.
        /// </summary>
        public void recordCloseAct()
        {
            try
            {
                AppRecordApiMethod.RecordCloseAct();
            }
            catch (Exception ex)
            {
            }
        }

        public void recordShowAct()
        {
            try
            {
                AppRecordApiMethod.RecordShowAct();
            }
            catch (Exception ex)
            {
            }
        }

        public void recordHideAct()
        {
            try
            {
                AppRecordApiMethod.RecordHideAct();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The id string is passed through as given; empty or null is not checked.
        /// </summary>
        public void setUserInfo(string userId)
        {
            try
            {
                AppRecordApiMethod.SetUserInfo(userId);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
