using System;
using System.Windows.Forms;

namespace ITDB
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainScreen());
        }
    }
}
