using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.GUI;

namespace Com.DrasaRen.SensorOneSetSDI12
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
