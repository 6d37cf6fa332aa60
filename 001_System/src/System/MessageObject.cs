namespace System
{
    using System.Runtime.InteropServices;

    public class MessageObject
    {
        /// <summary>
        /// Parameters are 32-bit, so lParam carries the negative power value directly.
        /// </summary>
        [DllImport(dllName: "user32.dll", EntryPoint="SendMessage")]
        protected static extern int SendMessage(IntPtr hWnd,        // handle to destination window
                                            uint Msg,           // message
                                            int wParam,         // first message parameter
                                            int lParam);
    }
}
