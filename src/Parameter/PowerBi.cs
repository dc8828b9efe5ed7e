using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Power BI report files for Form_PowerBI. Like Profile, one instance is the loader and every
    /// listed file is an instance of its own; the lists are bound to the grids, which show
    /// columns 0 to 2 (name, last change, full path, which a double-click opens) and hide
    /// columns 3 and 4 (the two folders). The order of the bindable properties is therefore
    /// fixed.
    /// </summary>
    public class PowerBi
    {
        /// <summary>
        /// File name with extension, for example "Umsatz.pbix".
        /// </summary>
        public string PowerBiName { get; set; }

        /// <summary>
        /// Last write time of the file.
        /// </summary>
        public DateTime Aenderung { get; set; }

        /// <summary>
        /// Full path of the file; the grids open it on double-click.
        /// </summary>
        public string Path_PowerBi { get; set; }

        /// <summary>
        /// Report folder of the profile: Statics.Path_PowerBI_Data, or Documents\Datacube when
        /// that is empty, as Form_PowerBI uses it when it creates a report.
        /// </summary>
        public string Path_PathPowerBi_Standard { get; set; }

        /// <summary>
        /// The user's own report folder Documents\Datacube, which the folder button of the user
        /// tab opens.
        /// </summary>
        public string Path_PathPowerBi_User { get; set; }

        /// <summary>
        /// Reports in Path_PathPowerBi_User, filled by Get_PowerBI_Files_User. Not browsable, so
        /// a grid bound to the list does not get a column for it.
        /// </summary>
        [Browsable(false)]
        public List<PowerBi> ListPowerBiDateienUser { get; private set; } = new List<PowerBi>();

        /// <summary>
        /// Reports in Path_PathPowerBi_Standard, filled by Get_PowerBI_Files_Individual.
        /// </summary>
        [Browsable(false)]
        public List<PowerBi> ListPowerBiDateienIndividual { get; private set; } = new List<PowerBi>();

        /// <summary>
        /// Lists the .pbix files of Documents\Datacube. A missing folder gives an empty list.
        /// </summary>
        public void Get_PowerBI_Files_User()
        {
            Pfade_Bestimmen();
            ListPowerBiDateienUser = Get_PowerBI_Files(Path_PathPowerBi_User);
        }

        /// <summary>
        /// Lists the .pbix files of the profile's report folder (Statics.Path_PowerBI_Data, or
        /// Documents\Datacube when it is empty). A missing folder gives an empty list.
        /// </summary>
        public void Get_PowerBI_Files_Individual()
        {
            Pfade_Bestimmen();
            ListPowerBiDateienIndividual = Get_PowerBI_Files(Path_PathPowerBi_Standard);
        }

        /// <summary>
        /// Sets both folders. Statics.Path_PowerBI_Data is read on every call, so a path changed
        /// in the main window is used by the next listing.
        /// </summary>
        private void Pfade_Bestimmen()
        {
            Path_PathPowerBi_User = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube");

            Path_PathPowerBi_Standard = Statics.Path_PowerBI_Data;
            if (string.IsNullOrEmpty(Path_PathPowerBi_Standard))
            {
                Path_PathPowerBi_Standard = Path_PathPowerBi_User;
            }
        }

        /// <summary>
        /// One entry per .pbix file directly in the folder, sorted by file name. Errors are shown
        /// and logged; the list then holds the files read so far.
        /// </summary>
        private List<PowerBi> Get_PowerBI_Files(string folder)
        {
            List<PowerBi> liste = new List<PowerBi>();

            try
            {
                if (Directory.Exists(folder))
                {
                    foreach (string dateiName in Directory.EnumerateFiles(folder, "*.pbix", SearchOption.TopDirectoryOnly))
                    {
                        FileInfo fi = new FileInfo(dateiName);
                        liste.Add(new PowerBi
                        {
                            PowerBiName = fi.Name,
                            Aenderung = fi.LastWriteTime,
                            Path_PowerBi = fi.FullName,
                            Path_PathPowerBi_Standard = Path_PathPowerBi_Standard,
                            Path_PathPowerBi_User = Path_PathPowerBi_User
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler: " + ex.Message, "Parameter-Get_PowerBI_Files");
                ErrorLogger.Log("Fehler Get_PowerBI_Files: ", ex);
            }

            return liste.OrderBy(n => n.PowerBiName).ToList();
        }
    }
}
