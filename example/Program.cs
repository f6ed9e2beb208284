// The client shell's part: the settings in App.config stand in for its sign-in and client settings.
using System;
using System.Windows.Forms;
using Ixvonix.Client.AppPages_ZD;

namespace ZDExample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ZD_Default());
        }
    }
}
