/*
 * Declares the user32 calls that let one instance signal others by posting a registered window
 * message to all top-level windows.
 */
using System;
using System.Runtime.InteropServices;

namespace HomeInventoryChecklist.Core {
    public class NativeMethods {

        public const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string in every process, so
        /// sender and receiver agree on it.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
        
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, 
                int msg, IntPtr wparam, IntPtr lparam);
        
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }
}
