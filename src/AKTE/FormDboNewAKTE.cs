/*
 * Creates a new DataCube database from the form's inputs and, if that works, applies the AKTE
 * table changes and closes the form. A failure or an empty name is reported in a message box, and
 * the form stays open.
 */
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.AKTE
{
    class FormDboNewAKTE : FormDboNew
    {
        protected override void Create_New_Database_Script()
        {
            database = Txt_NeueDatenbank.Text;
            Cursor = Cursors.WaitCursor;

            // Only the name is checked. The four option indexes are passed exactly as selected, so
            // nothing being selected passes -1.
            if (!string.IsNullOrEmpty(Txt_NeueDatenbank.Text))
            {
                recovery = Cbx_Recovery_model.SelectedIndex;
                fulltext = cbx_Fulltext_Enabled.SelectedIndex;
                autoshrink = cbx_AutoShrink.SelectedIndex;
                indizierung = cbx_Indizierung.SelectedIndex;


                if (Sql_Helper.CreateDatabase(server, database, user, password, recovery, fulltext, autoshrink, indizierung))
                {
                    Sql_Helper.AlterTablesForAKTE(server, database, user, password);
                    Close();

                }
                else
                {
                    MessageBox.Show("Das Anlegen der Datenbank hat nicht funktioniert.");
                }
            }
            else
            {
                MessageBox.Show("Der Name der Datenbank darf nicht leer sein.");
            }

            Cursor = Cursors.Default;
        }
    }
}
