using System;
using System.Windows.Forms;

namespace renroFen
{
    static class Program
    {
        /// <summary>
        /// The program's start. A media file named on the command line is played at once.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
            {
                MainForm.m_bStartMain = true;
                MainForm.m_OpenFileName = args[0];
            }
            Application.Run(new MainForm());
        }
    }
}
