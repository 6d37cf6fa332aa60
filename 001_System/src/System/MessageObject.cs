namespace System
{
    using System.Runtime.InteropServices;

    public class MessageObject
    {
        /// <summary>
        /// wParam and lParam are pointer-sized, so a negative lParam reaches the call sign-extended.
        /// </summary>
        [DllImport(dllName: "user32.dll", EntryPoint="SendMessage")]
        protected static extern int SendMessage(IntPtr hWnd,        // handle to destination window
                                            uint Msg,           // message
                                            IntPtr wParam,      // first message parameter
                                            IntPtr lParam);
    }
}
