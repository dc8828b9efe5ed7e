/*
 * Handles pending window messages so the interface can update during long-running work.
 */
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    internal static class UiHelper
    {
        public static void Aktualisieren()
        {
            Application.DoEvents();
        }

    }
}
