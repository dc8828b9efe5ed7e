using System;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Starts the program: the assembly resolver first, before any method that touches a type from
    /// those assemblies is compiled, then the main window that Factory chooses for the edition in
    /// Statics.DataCubeEnvironment.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            DorrinexAssemblyResolver.Registrieren();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(Factory.CreateFormMain());
        }
    }
}
