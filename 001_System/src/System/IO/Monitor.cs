namespace System.IO
{
    using System;

    /// <summary>
    /// The Monitor class can be used to control the monitor power,
    /// and is at higher level compared to the WinAPI functions
    /// </summary>
    public class Monitor : MessageObject
    {
        /// <summary>
        /// A system command is routed through the window's default procedure, which acts on
        /// SC_MONITORPOWER.
        /// </summary>
        private const uint WM_SYSCOMMAND = 0x0112;
        private const int SC_MONITORPOWER = 0xF170;
            // Defines the message that will be sent to TurnOn or TurnOff the specified
            // monitor (0xFFFF, or HWND_BROADCAST), to change the state of the monitor(s) 
            // whether all or specified monitor(s)…

        // identifier of target window: system broadcasts to all top-level windows…
        static readonly IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);

        /// <summary>
        /// Turn the monitor on
        /// </summary>
        public static void TurnOn()
        {
            // lParam -1 asks for power on; the broadcast handle sends to every top-level window,
            // and SendMessage waits for each to handle it.
            MessageObject.SendMessage(hWnd: Monitor.HWND_BROADCAST, Msg: Monitor.WM_SYSCOMMAND, wParam: (IntPtr)Monitor.SC_MONITORPOWER, lParam: (IntPtr)(-1));
        }

        /// <summary>
		/// Turns off the monitor, and if a keyboard key is not pressed,
        /// or the mouse is not moved, Windows will continue to automatically enter low-power standby states.
		/// </summary>
		public static void TurnOff()
        {
            // lParam 2 asks for power off, in place of 1 for low power.
            MessageObject.SendMessage(hWnd: Monitor.HWND_BROADCAST, Msg: Monitor.WM_SYSCOMMAND, wParam: (IntPtr)Monitor.SC_MONITORPOWER, lParam: (IntPtr)2);
        }
    }
}
