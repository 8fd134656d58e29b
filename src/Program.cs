/*
 * Runs the application as a single instance. A named mutex marks the running copy. A second launch
 * fails to acquire it, broadcasts the registered WM_SHOWME message instead and exits without
 * opening a form.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using HomeInventoryChecklist.Core;

namespace HomeInventoryChecklist
{
    static class Program
    {
        private static readonly Mutex _mutex = new Mutex(true, "{B8E98F1C-7FAD-4c9f-B18B-101AAE5E89FB}");
       
        [STAThread]
        static void Main()
        {
            // The zero timeout makes this a non-blocking test. A process whose constructor created
            // and took the mutex succeeds here, while a second process gets false at once.
            if (_mutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormMain());
                _mutex.ReleaseMutex();
            }
            else
            {
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST,
                    NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
