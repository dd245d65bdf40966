using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.SubSystemManager;

namespace MapLayerManagerExample
{
    static class Program
    {
        /// <summary>
        /// Starts the host for the login given on the command line, or the seeded user.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string UserLoginID = args.Length > 0 ? args[0] : "user1";
            Application.EnableVisualStyles();
            Application.Run(new MainForm(SubSystemInfo.GetSubSystemInfo("MSRPEWS"), UserLoginID));
        }
    }
}
