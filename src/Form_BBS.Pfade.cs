/*
 * Builds once, as a static field shared by all Form_BBS instances, a folder path under the user's
 * application data.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public partial class Form_BBS : Form
    {
        private static readonly string DorrinexDataCubePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
    }
}
