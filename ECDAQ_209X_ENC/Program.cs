using System;
using System.Windows.Forms;
using ECATDAQ_Ns;

namespace ECDAQ_209X_ENC
{
    static class Program
    {
        /// <summary>
        /// Opens the master on adapter 0 and shows the array compare list of its first device.
        /// </summary>
        [STAThread]
        static void Main()
        {
            uint dwTotalSlaves = 0;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Report an error in a handler and go on, as Windows Forms does by default on Windows.
            Application.ThreadException += (sender, e) => new ThreadExceptionDialog(e.Exception).ShowDialog();
            ECATDAQ.ECDAQ_Init(0, ref dwTotalSlaves);
            ECATDAQ.ECDAQ_StartDeviceOpTask(0, 5, 20);
            Application.Run(new Form2(0, 0));   //For simplicity, use device 0 and channel 0 as default, please modify these numbers for your application
            ECATDAQ.ECDAQ_StopDeviceOpTask(0);
            ECATDAQ.ECDAQ_Close();
        }
    }
}
