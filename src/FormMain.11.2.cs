/*
 * Declares a public static string on FormMain with the text ALLE KANZLEIEN, readable anywhere as
 * FormMain.AlleKanzleien without an instance.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ServiceProcess;
using TelroVo.DataCube.SBS;
using TelroVo.DataCube.WkSoftware;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        #region Variablen global

        public static string AlleKanzleien = "ALLE KANZLEIEN";
        
        #endregion

    }
}
