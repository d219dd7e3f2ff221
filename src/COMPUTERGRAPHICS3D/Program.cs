using System;
using System.Windows.Forms;

namespace COMPUTERGRAPHICS3D
{
    static class Program
    {
        /// <summary>
        /// The start of the program: Form101 lays out the side windows and starts the 3D view.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form101());
        }
    }
}
