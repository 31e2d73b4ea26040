using System;
using System.Windows.Forms;

namespace ITDB
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            MainScreen main = new MainScreen();
            Application.Run(main);
            // Mono's NotifyIcon does not join the form's components, so closing the form leaves
            // the tray icon undisposed, and its finalizer fails or hangs as the process ends.
            main.notifyIcon.Dispose();
        }
    }
}
