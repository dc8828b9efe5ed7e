/*
 * Drives the rights dialog and the main window through reflection and handler calls, then checks
 * the results in the server's catalog views, in the WkBBS table, in direct logins as the new user
 * and in JSON profile files. Each test creates its own DataCube database with NeueDataCube and
 * opens Form_BBS through OeffneRechte. A Dialoge instance answers the message boxes and records
 * their texts. Modal dialogs that are not message boxes reach its Andere callback, which queues
 * its typing and clicks with BeginInvoke. The helpers build on each other: LegeBenutzerAn opens
 * the dialog and calls NeuerBenutzer, which clicks New, types, leaves the login box and saves only
 * while Save is enabled.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using Xunit;
using static TelroVo.DataCube.Tests.Reflektion;
using static TelroVo.DataCube.Tests.TestServer;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The rights administration: the login to Form_BBS from the main window, creating, changing
    /// and deleting a DataCube user, changing its password, and the main window applying the
    /// rights of a logged-in user. Each test works on its own DataCube database on the stand-in.
    /// </summary>
    [StaticsZuruecksetzen]
    public class RightsTests
    {
        /// <summary>
        /// Public and non-public instance members, used by Setze. Each lookup also adds
        /// DeclaredOnly, so only members declared on the type being walked are found.
        /// </summary>
        private const BindingFlags Alle = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The password of every user these tests create. It has no semicolon, unlike the one
        /// InjektionszeichenWerdenAbgelehnt types, so saving goes ahead.
        /// </summary>
        private const string Passwort = "Abcdefg1!";
        /// <summary>
        /// The exact text of the box that Save shows when creating a user. LegeBenutzerAn expects
        /// it as the only message, so any other box during creation fails the test.
        /// </summary>
        private const string Speicherfrage = "Wollen Sie das Login, den User und die Benutzerrechte speichern?";

        private static string Server => TestServer.Server;
        private static string User => TestServer.User;
        private static string Password => TestServer.Password;

        /// <summary>
        /// Six hex digits of a fresh Guid make each login unique, for example "dcneu" becomes
        /// "dcneu3fa9c1". A SQL login lives in master for the whole server, so it must not clash
        /// with logins left by other tests.
        /// </summary>
        private static string NeuerName(string praefix) => praefix + Guid.NewGuid().ToString("N").Substring(0, 6);

        /// <summary>
        /// Walks from the runtime type up through its base types, because a private property
        /// declared on a base class is not found by a DeclaredOnly lookup on the derived type. Only
        /// properties are searched, not fields. If no level declares the name, it throws
        /// MissingMemberException with the runtime type's name.
        /// </summary>
        private static void Setze(object o, string name, object wert)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo eigenschaft = t.GetProperty(name, Alle | BindingFlags.DeclaredOnly);
                if (eigenschaft != null)
                {
                    eigenschaft.SetValue(o, wert);
                    return;
                }
            }

            throw new MissingMemberException(o.GetType().Name, name);
        }

        private static TextBox Text(object o, string name) => (TextBox)Wert(o, name);

        /// <summary>
        /// Opens the dialog as sa with fresh Faktoren. DoEvents lets the handlers queued by Show
        /// run before the test clicks anything. The caller disposes the form.
        /// </summary>
        private static Form_BBS OeffneRechte(string db)
        {
            Form_BBS f = Factory.CreateForm_BBS(new Faktoren(), db, Server, User, Password);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Creates a user in the open dialog as a click on New, typing and a click on Save would;
        /// <paramref name="rechte"/> changes the preset area boxes before saving.
        /// </summary>
        private static void NeuerBenutzer(Form_BBS f, string login, string passwort, string bestaetigung, Action rechte = null)
        {
            // New comes first, because it puts the dialog into create mode, which the Leave check
            // and Save rely on.
            Klick(f, "Ts_Btn_User_New_Click");
            Text(f, "Txt_Sql_Login").Text = login;
            Klick(f, "Txt_Sql_Login_Leave");
            // A password box that stays disabled after Leave means the login name was refused. The
            // caller then checks the recorded message and the emptied login box.
            if (!Text(f, "Txt_Sql_Password").Enabled)
            {
                return;
            }

            Text(f, "Txt_Sql_Password").Text = passwort;
            Text(f, "Txt_Sql_Password_Confirm").Text = bestaetigung;
            // Runs after both passwords are typed and before Save, so its box changes replace the
            // preset rights that are saved.
            rechte?.Invoke();
            // Save stays disabled while the confirmation differs, as
            // AbweichendeBestaetigungSperrtDasSpeichern asserts. In that case nothing is clicked
            // and no box appears.
            if (((ToolStripButton)Wert(f, "Ts_Btn_User_Safe")).Enabled)
            {
                Klick(f, "Ts_Btn_User_Safe_Click");
            }
        }

        /// <summary>Selects the grid row of a login, as a click on it would.</summary>
        private static void Auswaehlen(Form_BBS f, string login)
        {
            // Edit comes first so the row click loads the user for editing. Single throws if the
            // login is missing from column 5 or appears there more than once.
            Klick(f, "Ts_Btn_User_Edit_Click");
            DataGridView grid = (DataGridView)Wert(f, "dgv_Datacube_BBS");
            int zeile = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[5].Value == login).Index;
            // Calls the handler directly, with the grid as sender and the login's cell as the
            // event arguments.
            Aufruf(f, "dgv_Datacube_BBS_CellClick", grid, new DataGridViewCellEventArgs(5, zeile));
        }

        private static void LegeBenutzerAn(string db, string login, Action<Form_BBS> rechte = null)
        {
            // Yes answers the save question. The assertion below allows exactly that one box.
            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(db))
            {
                // Wraps the callback so it gets the open form. A null callback stays null, so
                // NeuerBenutzer leaves the preset boxes alone.
                NeuerBenutzer(f, login, Passwort, Passwort, rechte == null ? (Action)null : () => rechte(f));
                Assert.Equal(new[] { Speicherfrage }, dialoge.Meldungen);
            }
        }

        /// <summary>
        /// Shows the main window connected as the given login and chooses the database, which
        /// makes it apply the login's rights (SQL_BBS).
        /// </summary>
        private static void Anmelden(FormMain main, Dialoge dialoge, string login, string passwort, string db)
        {
            // DoEvents lets the window's start handlers run, and their boxes are recorded before
            // the clear below.
            main.Show();
            Application.DoEvents();
            // The start's own notes (e.g. the missing aconnect setup) are not part of the test.
            dialoge.Meldungen.Clear();
            // Fills in server, login and password as the connect dialog leaves them.
            // SqlUserPassword is set by reflection through Setze.
            main.Ts_Sql_Server.Text = Server;
            ((ToolStripTextBox)Wert(main, "Ts_Sql_User")).Text = login;
            Setze(main, "SqlUserPassword", passwort);
            // What the main window does after its connect dialog, with the list read anew.
            Aufruf(main, "SQL_Auslesen_Datenbanken_Runtime", true);
            Aufruf(main, "UebernehmeDatenbankAuswahl", db);
            Application.DoEvents();
        }

        [Fact]
        public void HauptfensterOeffnetRechteverwaltungNachDemLogin()
        {
            string db = NeueDataCube("DcBbsLogin");
            DataCubeEnvironment umgebung = Statics.DataCubeEnvironment;
            Statics.Datacube_Lizenz_BBS_Entry = true;
            try
            {
                List<Form> geoeffnet = new List<Form>();
                using (Dialoge dialoge = new Dialoge())
                using (FormMain main = Factory.CreateFormMain())
                {
                    // The timer calls this on every tick while a modal form is open. The list
                    // handles each form only once and records the order in which the forms opened.
                    dialoge.Andere = form =>
                    {
                        if (geoeffnet.Contains(form))
                        {
                            return;
                        }

                        geoeffnet.Add(form);
                        // Clicked after the timer's tick, so the dialog that OK opens is seen by
                        // later ticks.
                        if (form is Form_BBS_Login)
                        {
                            // The click is queued rather than made inside the tick, as the
                            // existing note explains. Other forms are recorded and then closed.
                            form.BeginInvoke(new Action(() => ((Button)Wert(form, "Btn_BBS_Ok")).PerformClick()));
                        }
                        else
                        {
                            form.BeginInvoke(new Action(form.Close));
                        }
                    };

                    // Choosing the database lets the main window learn whether the login is
                    // sysadmin. The AKTE edition's rights dialog is asked for after the
                    // (standard) main window is up, because the AKTE main window needs its own
                    // source connection.
                    Anmelden(main, dialoge, User, Password, db);
                    Statics.DataCubeEnvironment = DataCubeEnvironment.AKTE;
                    // With the licence flag set, this opens Form_BBS_Login first. Its OK then
                    // opens the AKTE rights dialog.
                    Klick(main, "Ts_SQL_BBS_Click");
                    main.Close();
                    // Exactly two dialogs are expected. On failure, the recorded box texts are
                    // shown.
                    Assert.True(geoeffnet.Count == 2, string.Join(" | ", dialoge.Meldungen));
                }

                Assert.IsType<Form_BBS_Login>(geoeffnet[0]);
                Assert.IsType<AKTE.Form_BBSAKTE>(geoeffnet[1]);

                // A refused login is shown and the dialog stays open for another try.
                using (Dialoge dialoge = new Dialoge())
                using (Form_BBS_Login login = new Form_BBS_Login(new Faktoren(), db, Server, User, "falsch"))
                {
                    // Wrong password "falsch": the server's login error text is recorded, and the
                    // form is still visible afterwards.
                    login.Show();
                    ((Button)Wert(login, "Btn_BBS_Ok")).PerformClick();
                    Assert.Contains(dialoge.Meldungen, m => m.Contains("Login failed for user '" + User + "'."));
                    Assert.True(login.Visible);
                }
            }
            finally
            {
                Statics.DataCubeEnvironment = umgebung;
                Statics.Datacube_Lizenz_BBS_Entry = false;
            }
        }

        [Fact]
        public void NeuerBenutzerBekommtLoginUserUndBereichsrechte()
        {
            string db = NeueDataCube("DcBbsNeu");
            string login = NeuerName("dcneu");

            // Only BilanzGuv is unchecked; every other area keeps its preset.
            LegeBenutzerAn(db, login, f => f.Chk_BilanzGuv.Checked = false);

            // The user is checked in three places: the server login in master, the database user,
            // and the WkBBS row. BilanzGuv = 0 with KontenblattSachkonten = 1 shows that only the
            // unchecked area was denied.
            Assert.Equal(1L, Anzahl("master", "SELECT COUNT(*) FROM sys.sql_logins WHERE name = '" + login + "'"));
            Assert.Equal(1L, Anzahl(db, "SELECT COUNT(*) FROM sys.database_principals WHERE name = '" + login + "'"));
            Assert.Equal(1L, Anzahl(db, "SELECT COUNT(*) FROM WkBBS WHERE Sql_Login = '" + login + "' AND Sql_Database = '" + db + "' AND srvrolemember = 'public' AND BilanzGuv = 0 AND KontenblattSachkonten = 1"));

            // The new login reads the areas it was granted and is refused the one it was denied.
            Assert.Equal(0L, Convert.ToInt64(Skalar(Verbindung(db, login, Passwort), "SELECT COUNT(*) FROM KontenblattSachkonten")));
            // Reading a denied table throws SqlException, and its message contains "denied".
            SqlException verweigert = Assert.Throws<SqlException>(() => Skalar(Verbindung(db, login, Passwort), "SELECT COUNT(*) FROM BilanzGuv"));
            Assert.Contains("denied", verweigert.Message);
            // Nor may it delete or change the rows of that area.
            Assert.Contains("denied", Assert.Throws<SqlException>(() => Skalar(Verbindung(db, login, Passwort), "DELETE FROM BilanzGuv")).Message);

            // The AKTE edition's dialog denies the same, in a database with its tables.
            Sql_Helper.AlterTablesForAKTE(Server, db, User, Password);
            // AlterTablesForAKTE gives the database the AKTE tables first. The edition is switched
            // only around creating the second user and is put back in finally.
            string akte = NeuerName("dcakte");
            DataCubeEnvironment umgebung = Statics.DataCubeEnvironment;
            Statics.DataCubeEnvironment = DataCubeEnvironment.AKTE;
            try
            {
                LegeBenutzerAn(db, akte, f => f.Chk_BilanzGuv.Checked = false);
            }
            finally
            {
                Statics.DataCubeEnvironment = umgebung;
            }

            // The AKTE-created login can also read the granted table and cannot delete from the
            // denied one.
            Assert.Equal(0L, Convert.ToInt64(Skalar(Verbindung(db, akte, Passwort), "SELECT COUNT(*) FROM KontenblattSachkonten")));
            Assert.Contains("denied", Assert.Throws<SqlException>(() => Skalar(Verbindung(db, akte, Passwort), "DELETE FROM BilanzGuv")).Message);
        }

        [Fact]
        public void ReservierterNameWirdAbgelehnt()
        {
            string db = NeueDataCube("DcBbsRes");
            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(db))
            {
                // "Sa" is refused even though its case differs from the server's sa. The login box
                // is emptied and no WkBBS row is written.
                NeuerBenutzer(f, "Sa", Passwort, Passwort);

                Assert.Equal(new[] { "Dieser Name ist nicht zulässig." }, dialoge.Meldungen);
                Assert.Equal(string.Empty, Text(f, "Txt_Sql_Login").Text);
            }

            Assert.Equal(0L, Anzahl(db, "SELECT COUNT(*) FROM WkBBS"));
        }

        [Fact]
        public void InjektionszeichenWerdenAbgelehnt()
        {
            string db = NeueDataCube("DcBbsInj");
            string login = NeuerName("dcinj");
            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(db))
            {
                // The semicolon is in the password. Two boxes appear, and the second is the
                // refusal. Neither the login nor a WkBBS row is created.
                NeuerBenutzer(f, login, "Abc;defg1!", "Abc;defg1!");

                Assert.Equal(2, dialoge.Meldungen.Count);
                Assert.StartsWith("Folgende Zeichenfolgen sind als Nutzername oder Passwort unzulässig", dialoge.Meldungen[1]);
            }

            Assert.Equal(0L, Anzahl("master", "SELECT COUNT(*) FROM sys.sql_logins WHERE name = '" + login + "'"));
            Assert.Equal(0L, Anzahl(db, "SELECT COUNT(*) FROM WkBBS"));
        }

        [Fact]
        public void AbweichendeBestaetigungSperrtDasSpeichern()
        {
            string db = NeueDataCube("DcBbsPwd");
            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(db))
            {
                // A confirmation differing by one character leaves Save and the table group
                // disabled. No box appears and no row is written.
                NeuerBenutzer(f, NeuerName("dcbest"), Passwort, Passwort + "x");

                Assert.False(((ToolStripButton)Wert(f, "Ts_Btn_User_Safe")).Enabled);
                Assert.False(f.Grp_SQL_Tabellen.Enabled);
                Assert.Empty(dialoge.Meldungen);
            }

            Assert.Equal(0L, Anzahl(db, "SELECT COUNT(*) FROM WkBBS"));
        }

        [Fact]
        public void RechteAendernSchreibtWkBBSRechteUndProfile()
        {
            string db = NeueDataCube("DcBbsEdit");
            string login = NeuerName("dcedit");
            LegeBenutzerAn(db, login);

            // A profile of this login for this server and database, and one for another database.
            string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
            // The folder may not exist yet under the current application data path.
            Directory.CreateDirectory(ordner);
            string profil = Path.Combine(ordner, login + ".json");
            string anderes = Path.Combine(ordner, login + "_anders.json");
            // One profile matches login, server and database; the other names the database
            // "Andere". The values are encoded with Profile.Base64Encode, as the fields are read.
            File.WriteAllText(profil, JsonSerializer.Serialize(new Faktoren { SqlUser = Profile.Base64Encode(login), SqlServer = Profile.Base64Encode(Server), SqlDbo = Profile.Base64Encode(db), Chk_Auto_Kblatt_Sachkonten = true }));
            File.WriteAllText(anderes, JsonSerializer.Serialize(new Faktoren { SqlUser = Profile.Base64Encode(login), SqlServer = Profile.Base64Encode(Server), SqlDbo = Profile.Base64Encode("Andere"), Chk_Auto_Kblatt_Sachkonten = true }));

            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(db))
            {
                // The preset granted this area, so the box starts checked.
                Auswaehlen(f, login);
                Assert.True(f.Chk_KontenblattSachkonten.Checked);
                f.Chk_KontenblattSachkonten.Checked = false;
                // Save in edit mode updates the existing row and shows the "aktualisiert" box.
                Klick(f, "Ts_Btn_User_Safe_Click");
                Assert.Contains("Die Benutzerrechte wurden aktualisiert.", dialoge.Meldungen);
            }

            // Only the changed column drops to 0; SaldenSachkonten stays 1.
            Assert.Equal(1L, Anzahl(db, "SELECT COUNT(*) FROM WkBBS WHERE Sql_Login = '" + login + "' AND KontenblattSachkonten = 0 AND SaldenSachkonten = 1"));
            Assert.Throws<SqlException>(() => Skalar(Verbindung(db, login, Passwort), "SELECT COUNT(*) FROM KontenblattSachkonten"));
            Assert.Throws<SqlException>(() => Skalar(Verbindung(db, login, Passwort), "DELETE FROM KontenblattSachkonten"));
            // Only the profile for this database loses the area. The profile for "Andere" keeps
            // it.
            Assert.False(JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(profil)).Chk_Auto_Kblatt_Sachkonten);
            Assert.True(JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(anderes)).Chk_Auto_Kblatt_Sachkonten);
        }

        [Fact]
        public void BenutzerLoeschenEntferntZeileLoginUndUser()
        {
            string db = NeueDataCube("DcBbsDel");
            string zweite = NeueDataCube("DcBbsDel2");
            string login = NeuerName("dcdel");
            LegeBenutzerAn(db, login);
            // The same login, taken over as the user of a second database.
            using (new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(zweite))
            {
                // Maps the existing login to a user in the second database as well. The boxes are
                // answered but not checked here.
                NeuerBenutzer(f, login, Passwort, Passwort);
            }

            // Deleting from db first leaves the login, because zweite still maps a user to it, so
            // the count is 1. Deleting from zweite then removes the login, so the count is 0.
            foreach (string loeschen in new[] { db, zweite })
            {
                using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
                using (Form_BBS f = OeffneRechte(loeschen))
                {
                    Auswaehlen(f, login);
                    Klick(f, "Ts_Btn_Delete_DatacubeUser_Click");
                    // Only the delete confirmation appears. Answering Yes deletes the row, the
                    // user and, when unmapped, the login.
                    Assert.Equal(new[] { "Wollen Sie den Benutzer mit seinen Einschränkungen wirklich löschen?" }, dialoge.Meldungen);
                }

                Assert.Equal(0L, Anzahl(loeschen, "SELECT COUNT(*) FROM WkBBS"));
                Assert.Equal(0L, Anzahl(loeschen, "SELECT COUNT(*) FROM sys.database_principals WHERE name = '" + login + "'"));
                // The login stays as long as another database still maps a user to it.
                Assert.Equal(loeschen == db ? 1L : 0L, Anzahl("master", "SELECT COUNT(*) FROM sys.sql_logins WHERE name = '" + login + "'"));
            }
        }

        [Fact]
        public void PasswortAendernGiltAufDemServerUndInDenProfilen()
        {
            string db = NeueDataCube("DcBbsPw");
            string login = NeuerName("dcpw");
            const string neu = "Neues#Pw2";
            LegeBenutzerAn(db, login);

            string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DORRINEX", "DorrinexDataCube");
            Directory.CreateDirectory(ordner);
            string profil = Path.Combine(ordner, login + ".json");
            // The profile holds the login and the old password, encoded. After the change, exactly
            // one changed profile is reported.
            File.WriteAllText(profil, JsonSerializer.Serialize(new Faktoren { SqlUser = Profile.Base64Encode(login), SqlPassword = Profile.Base64Encode(Passwort) }));

            Form_BBS_Password dialog = null;
            using (Dialoge dialoge = new Dialoge { Antwort = DialogResult.Yes })
            using (Form_BBS f = OeffneRechte(db))
            {
                // The password dialog is typed into once it is open, after the timer's tick.
                dialoge.Andere = form =>
                {
                    // The null check stops repeated ticks from typing into the same dialog a
                    // second time.
                    if (form is Form_BBS_Password p && dialog == null)
                    {
                        dialog = p;
                        p.BeginInvoke(new Action(() =>
                        {
                            Text(p, "Txt_Sql_Password_Old").Text = Passwort;
                            // The old password is tested through Btn_ConnecTest_Click before the
                            // new one is typed twice and OK is pressed.
                            Klick(p, "Btn_ConnecTest_Click");
                            Text(p, "Txt_Sql_Password_New").Text = neu;
                            Text(p, "Txt_Sql_Password_Confirm_New").Text = neu;
                            ((Button)Wert(p, "Btn_OK")).PerformClick();
                        }));
                    }
                };

                Auswaehlen(f, login);
                // Opens the password dialog modally. The call returns after OK has run, so dialog
                // is set when it is checked below.
                Klick(f, "Ts_Btn_Password_Click");

                Assert.True(dialog.ErfolgreichGeaendert, string.Join(" | ", dialoge.Meldungen));
                Assert.Contains("Geänderte Profile: 1", dialoge.Meldungen);
            }

            // Pooled connections of the old password would log in without asking the server.
            SqlConnection.ClearAllPools();
            // After the change, the new password logs in, the old one is refused, and the profile
            // holds the new password.
            Assert.Equal(0L, Convert.ToInt64(Skalar(Verbindung(db, login, neu), "SELECT COUNT(*) FROM Wirtschaftsjahre")));
            Assert.Throws<SqlException>(() => Skalar(Verbindung(db, login, Passwort), "SELECT COUNT(*) FROM Wirtschaftsjahre"));
            Assert.Equal(neu, Profile.Base64Decode(JsonSerializer.Deserialize<Faktoren>(File.ReadAllText(profil)).SqlPassword));
        }

        [Fact]
        public void HauptfensterUebernimmtDieRechteDesAngemeldetenBenutzers()
        {
            string db = NeueDataCube("DcBbsMain");
            string login = NeuerName("dcmain");
            // The user is created with BilanzGuv denied, so the main window must show that area
            // disabled.
            LegeBenutzerAn(db, login, f => f.Chk_BilanzGuv.Checked = false);

            // The licence flag makes the main window apply the logged-in user's rights. It is
            // reset in finally.
            Statics.Datacube_Lizenz_BBS_Entry = true;
            try
            {
                using (Dialoge dialoge = new Dialoge())
                using (FormMain main = Factory.CreateFormMain())
                {
                    Anmelden(main, dialoge, login, Passwort, db);

                    // Logging in raises no box. The login is not sysadmin, BilanzGuv is disabled
                    // and unchecked, and a granted area stays enabled.
                    Assert.Empty(dialoge.Meldungen);
                    Assert.False((bool)Wert(main, "SqlSysadmin"), "sysadmin");
                    Assert.False(main.Chk_BilanzGuv.Enabled, "BilanzGuv");
                    Assert.False(main.Chk_BilanzGuv.Checked, "BilanzGuv");
                    Assert.True(main.Chk_Auto_Kblatt_Sachkonten.Enabled, "Kontenblatt");
                    main.Close();
                }
            }
            finally
            {
                Statics.Datacube_Lizenz_BBS_Entry = false;
            }
        }
    }
}
