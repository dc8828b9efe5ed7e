/*
 * Drives the controlling tab of the main form. It fills three checked lists (fiscal years, IPS
 * sorts, alternative plans) from live filter data or from defaults, keeps their "all" checkboxes
 * and enabled states in step as the user clicks, and copies the selection into a Faktoren object.
 * The shared _controllingLoading flag is set around every programmatic rebuild or bulk check, so
 * the ItemCheck and CheckedChanged handlers ignore the changes they would otherwise cascade.
 * Per-item handlers defer their work with BeginInvoke until the new check state is applied. Every
 * rebuild here runs BuildEffectiveApItems, LoadWirtschaftsjahre, ConfigureJahreControls and
 * RebuildAlternativplaene in that order, then UpdateControlsState. The same partial class also
 * backs up and restores the other area checkboxes for "Andere Projekte ignorieren", merges client
 * numbers into from-to ranges in a grid, and opens the data check, options and BBS login dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware.Controlling;
using WkStatics = TelroVo.DataCube.Parameter.Statics;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        #region Controlling-Tab: Laden, Bedienung

        /// <summary>
        /// Lädt die Wirtschaftsjahre in die Wirtschaftsjahre-Liste.
        /// Mit Live-Daten werden deren Anzeigen übernommen, sonst Jahre ab AlterWjMax (bzw. Vorjahr) rückwärts.
        /// </summary>
        private void LoadWirtschaftsjahre()
        {
            // Clearing first means every call rebuilds the list from scratch, so check states come
            // from _controllingFaktoren and not from the previous list contents.
            clbPlanjahre.Items.Clear();

            // Live mode keeps the order of _liveWjDisplays. Without live data (null or empty, as
            // when RefreshForTabActivation passes null in MultiControlling mode), a year range is
            // generated instead.
            if (_liveWjDisplays != null && _liveWjDisplays.Count > 0)
            {
                // Verwende echte WJ-Daten aus der Datenbank bzw. MultiControlling
                for (int i = 0; i < _liveWjDisplays.Count; i++)
                {
                    string display = _liveWjDisplays[i].Item1 ?? string.Empty; // z.B. "01.04.2026 - 31.03.2031" oder "2025"
                    bool isPlanWj = _liveWjDisplays[i].Item2;

                    // A result of 0 means no year could be read. Such entries show the raw display
                    // text and can only be pre-checked by the "all years" flag or by the
                    // first-three default.
                    int jahr = ExtractEndYear(display);

                    // Label und Check
                    bool isPlan = isPlanWj;
                    // For example, a plan entry ending in 2031 becomes "2031 (Plan)".
                    // SaveToFaktoren later reads the year back from the text before the first
                    // space, so the label must keep the year first.
                    string label = jahr > 0 ? (isPlan ? $"{jahr} (Plan)" : jahr.ToString()) : display;

                    // Gespeicherte Planjahre auswerten, sonst die ersten drei Einträge anhaken.
                    bool hatGespeichertePlanjahre = _controllingFaktoren.Controlling_Planjahre != null && _controllingFaktoren.Controlling_Planjahre.Count > 0;

                    // Precedence is as follows. The "all years" flag checks everything. Otherwise
                    // stored years decide whenever any exist, and only with no stored years are
                    // the first three list entries checked.
                    bool shouldCheck =
                        _controllingFaktoren.Controlling_AlleJahre ||
                        (hatGespeichertePlanjahre
                            ? jahr > 0 && _controllingFaktoren.Controlling_Planjahre.Contains(jahr)
                            : i < 3);

                    clbPlanjahre.Items.Add(label, shouldCheck);
                }
            }
            else
            {
                // Ohne gespeicherte Grenze wird das Vorjahr als letztes WJ verwendet.
                int maxJahr = _controllingFaktoren.AlterWjMax > 0 ? _controllingFaktoren.AlterWjMax : DateTime.Now.Year - 1;

                // Standard: letztes WJ + Vorjahre (min. 5 Jahre Anzeige)
                int anzahlJahre = Math.Max(5, _controllingFaktoren.AnzahlVorjahre + 2);

                // Counts down from maxJahr, so the newest year sits at index 0. Example:
                // AlterWjMax 2024 and AnzahlVorjahre 1 give Math.Max(5, 3) = 5 entries, 2024 down
                // to 2020.
                for (int i = maxJahr; i > maxJahr - anzahlJahre; i--)
                {
                    int diff = maxJahr - i; // 0 = letztes WJ

                    bool istLetzterWj = (diff == 0);
                    // Without stored years the default checks diff 0, 1 and 2, which are the three
                    // newest years: 2024, 2023 and 2022 in the example above.
                    bool istVorjahr = (diff == 1 || diff == 2);

                    bool hatGespeichertePlanjahre = _controllingFaktoren.Controlling_Planjahre != null && _controllingFaktoren.Controlling_Planjahre.Count > 0;

                    bool shouldCheck =
                        _controllingFaktoren.Controlling_AlleJahre ||
                        (hatGespeichertePlanjahre
                            ? _controllingFaktoren.Controlling_Planjahre.Contains(i)
                            : (istLetzterWj || istVorjahr));

                    // Labels here are plain year numbers, which SaveToFaktoren parses directly.
                    clbPlanjahre.Items.Add(i.ToString(), shouldCheck);
                }
            }

            // "Alle Jahre" anhand der Liste initialisieren
            bool shouldCheckAlle = AllItemsChecked(clbPlanjahre);
            // When called from the rebuild methods in this class, _controllingLoading is set, so
            // chkAlleJahre_CheckedChanged does not push this state back onto every item.
            chkAlleJahre.Checked = shouldCheckAlle;

            clbPlanjahre.Enabled = true;
        }

        /// <summary>
        /// Extrahiert das Endjahr aus "01.04.2026 - 31.03.2031" → 2031, oder "2025" → 2025.
        /// </summary>
        private static int ExtractEndYear(string display)
        {
            // Null, empty or blank text yields 0, which callers treat as "no year".
            if (string.IsNullOrWhiteSpace(display)) return 0;
            // Datumsbereich: letztes Datum nehmen
            int dashPos = display.IndexOf(" - ");
            // Without the " - " separator the whole trimmed text is parsed. With it, only the part
            // after the first separator is parsed.
            string endPart = dashPos >= 0 ? display.Substring(dashPos + 3).Trim() : display.Trim();
            // Parsing uses the German culture so day.month.year text reads the same on any machine
            // culture. If that fails, a plain integer parse is tried, and 0 is returned when
            // neither works.
            if (DateTime.TryParse(endPart, System.Globalization.CultureInfo.GetCultureInfo("de-DE"),
                    DateTimeStyles.None, out DateTime dt))
                return dt.Year;
            if (int.TryParse(endPart, out int year))
                return year;
            return 0;
        }

        /// <summary>
        /// Plan-/WJ-basierte IPS-Sorts.
        /// </summary>
        private static bool IsPlanBasedSort(int sort)
        {
            // These four sort values decide, through IsPlanIpsSelected, whether the
            // alternative-plan group can be enabled.
            return sort == 2 || sort == 3 || sort == 34 || sort == 35;
        }

        /// <summary>
        /// Prüft ob mindestens ein plankompatibles IPS angehakt ist (2, 3, 34, 35).
        /// </summary>
        private bool IsPlanIpsSelected()
        {
            for (int i = 0; i < clbIps.Items.Count; i++)
            {
                // Each item is cast to IpsItem, so clbIps must hold only IpsItem objects.
                if (clbIps.GetItemChecked(i) && IsPlanBasedSort(((IpsItem)clbIps.Items[i]).Sort))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Baut die Alternativpläne gemäß _controllingFaktoren auf.
        /// </summary>
        private void RebuildAlternativplaene()
        {
            clbAlternativplaene.Items.Clear();

            // Originalplan immer am Anfang
            clbAlternativplaene.Items.Add("Originalplan (wird immer ausgegeben)", true);

            // Effektive Alternativpläne übernehmen
            foreach (ApItem apItem in _effectiveApItems)
            {
                // An ApItem is pre-checked when the "all plans" flag is set or when its Sort is in
                // the stored list. A null stored list simply means none is stored.
                bool shouldCheck =
                    _controllingFaktoren.Controlling_AlleAlternativplaene ||
                    (_controllingFaktoren.Controlling_Alternativplaene != null &&
                     _controllingFaktoren.Controlling_Alternativplaene.Contains(apItem.Sort));

                // The ApItem object itself is stored, so SaveToFaktoren can cast the entries from
                // index 1 on back to ApItem. Index 0 stays the Originalplan string.
                clbAlternativplaene.Items.Add(apItem, shouldCheck);
            }

            // "Alle Alternativpläne" nur anhaken, wenn alle echten Alternativpläne gecheckt sind.
            bool shouldCheckAlle = AllRealApItemsChecked();
            // Index 0 is ignored here, so with no real plans the "all" box stays unchecked even
            // though the Originalplan entry is checked.
            chkAlleAlternativplaene.Checked = shouldCheckAlle;

            clbAlternativplaene.Enabled = true;
        }

        /// <summary>
        /// Prüft ob alle echten (nicht-Originalplan) Alternativpläne angehakt sind.
        /// </summary>
        private bool AllRealApItemsChecked()
        {
            // Index 0 is the Originalplan entry, which is kept checked, so the scan starts after
            // it.
            int startIndex = 1;
            if (clbAlternativplaene.Items.Count <= startIndex) return false; // nur Originalplan → nie "alle"
            for (int i = startIndex; i < clbAlternativplaene.Items.Count; i++)
            {
                if (!clbAlternativplaene.GetItemChecked(i)) return false;
            }
            return true;
        }

        /// <summary>
        /// Aktualisiert den Aktiv-Status der Gruppenboxen basierend auf Kost1/Kost2.
        /// </summary>
        private void UpdateControlsState()
        {
            // UpdateAlternativplaeneGroup computes the same plan-group condition, so the plan
            // group is enabled only when a Kost box and a plan-based IPS are both checked.
            bool hasUiKostActive = chkKost1.Checked || chkKost2.Checked;

            grpIps.Enabled = hasUiKostActive;
            grpPlanjahre.Enabled = hasUiKostActive;
            grpAlternativplaene.Enabled = hasUiKostActive && IsPlanIpsSelected();
        }

        /// <summary>
        /// Prüft ob alle Items einer CheckedListBox gecheckt sind.
        /// </summary>
        private static bool AllItemsChecked(CheckedListBox clb)
        {
            // An empty list counts as not all checked, so an empty year list leaves chkAlleJahre
            // unchecked.
            if (clb.Items.Count == 0) return false;
            for (int i = 0; i < clb.Items.Count; i++)
            {
                if (!clb.GetItemChecked(i)) return false;
            }
            return true;
        }

        /// <summary>
        /// Setzt den "Alle"-Checkbox-Status basierend auf den Items.
        /// </summary>
        private static void SyncAlleCheckbox(CheckedListBox clb, CheckBox chkAlle, int skipItems = 0)
        {
            // Unlike AllItemsChecked, a list with no items beyond skipItems leaves chkAlle
            // untouched rather than unchecking it. skipItems lets the plan list leave out the
            // Originalplan at index 0.
            if (clb.Items.Count <= skipItems) return;
            bool allChecked = true;
            for (int i = skipItems; i < clb.Items.Count; i++)
            {
                if (!clb.GetItemChecked(i))
                {
                    allChecked = false;
                    break;
                }
            }
            // Callers hold _controllingLoading while this runs, so the "all" box's CheckedChanged
            // handler returns early instead of checking or unchecking every item.
            chkAlle.Checked = allChecked;
        }

        // ── Event-Handler für Controlling-Tab ──

        private void chkKost_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling either Kost box re-evaluates which groups are enabled, unless a rebuild is
            // in progress.
            if (_controllingLoading) return;
            UpdateControlsState();
            UpdateAlternativplaeneGroup();
        }

        /// <summary>
        /// Bulk toggle of all IPS items. The flag held during the loop stops clbIps_ItemCheck from
        /// queuing one deferred sync per item, and the plan group is re-evaluated once at the end.
        /// </summary>
        private void chkAlleIps_CheckedChanged(object sender, EventArgs e)
        {
            if (_controllingLoading) return;
            bool checkAll = chkAlleIps.Checked;
            // Liste bleibt immer aktiv
            clbIps.Enabled = true;
            _controllingLoading = true;
            if (checkAll)
            {
                for (int i = 0; i < clbIps.Items.Count; i++)
                    clbIps.SetItemChecked(i, true);
            }
            else
            {
                // Alle IPS-Einträge abwählen.
                for (int i = 0; i < clbIps.Items.Count; i++)
                    clbIps.SetItemChecked(i, false);
            }
            _controllingLoading = false;
            UpdateAlternativplaeneGroup();
        }

        /// <summary>
        /// ItemCheck fires before the item's new state is stored. The sync is therefore posted with
        /// BeginInvoke, so it runs once GetItemChecked reflects the click.
        /// </summary>
        private void clbIps_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Während des Ladens keine Folgeaktualisierung.
            if (_controllingLoading) return;
            // Erst nach Übernahme des neuen Check-Status auswerten
            this.BeginInvoke((Action)(() =>
            {
                // The flag keeps the programmatic change of chkAlleIps from checking or unchecking
                // every IPS item in chkAlleIps_CheckedChanged.
                _controllingLoading = true;
                SyncAlleCheckbox(clbIps, chkAlleIps);
                clbIps.Enabled = true;
                _controllingLoading = false;
                // Runs after the flag is cleared, because the group state depends on the
                // now-updated IPS checks.
                UpdateAlternativplaeneGroup();
            }));
        }

        /// <summary>
        /// Aktualisiert den Aktiv-Status der Alternativpläne.
        /// Aktiv, wenn Kost1 oder Kost2 und mindestens ein plankompatibles IPS gewählt ist.
        /// </summary>
        private void UpdateAlternativplaeneGroup()
        {
            bool hasUiKostActive = chkKost1.Checked || chkKost2.Checked;
            bool hasPlanIps = IsPlanIpsSelected();
            bool isActive = hasUiKostActive && hasPlanIps;
            grpAlternativplaene.Enabled = isActive;
        }

        /// <summary>
        /// Unlike the IPS variant, no plan-group update follows, because the year list does not
        /// enter into that condition.
        /// </summary>
        private void chkAlleJahre_CheckedChanged(object sender, EventArgs e)
        {
            if (_controllingLoading) return;
            bool checkAll = chkAlleJahre.Checked;
            clbPlanjahre.Enabled = true;
            _controllingLoading = true;
            for (int i = 0; i < clbPlanjahre.Items.Count; i++)
                clbPlanjahre.SetItemChecked(i, checkAll);
            _controllingLoading = false;
        }

        /// <summary>
        /// e.Index and e.NewValue are captured for the deferred call. By the time it runs, the
        /// clicked item already holds its new state, which EnforceContiguousWj relies on when it
        /// scans the checks.
        /// </summary>
        private void clbPlanjahre_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_controllingLoading) return;
            this.BeginInvoke((Action)(() =>
            {
                _controllingLoading = true;
                // The SetItemChecked calls inside re-raise ItemCheck, but the flag makes this
                // handler return for them, so the adjustment does not recurse.
                EnforceContiguousWj(e.Index, e.NewValue == CheckState.Checked);
                SyncAlleCheckbox(clbPlanjahre, chkAlleJahre);
                clbPlanjahre.Enabled = true;
                _controllingLoading = false;
            }));
        }

        /// <summary>
        /// Hält die gewählten Wirtschaftsjahre lückenlos.
        /// Anhaken füllt den Bereich zwischen erstem und letztem gewählten Jahr auf,
        /// Abwählen entfernt alle folgenden Jahre, sofern davor noch ein Jahr gewählt ist.
        /// </summary>
        private void EnforceContiguousWj(int changedIndex, bool nowChecked)
        {
            // Example with five entries where 0 and 1 are checked: checking 4 finds first 0 and
            // last 4, then checks 0 through 4 and closes the gap.
            if (nowChecked)
            {
                // Seeded with changedIndex, so the range always includes the clicked entry.
                int first = changedIndex;
                int last = changedIndex;
                for (int i = 0; i < clbPlanjahre.Items.Count; i++)
                {
                    if (clbPlanjahre.GetItemChecked(i))
                    {
                        if (i < first) first = i;
                        if (i > last) last = i;
                    }
                }
                for (int i = first; i <= last; i++)
                    clbPlanjahre.SetItemChecked(i, true);
                return;
            }

            // Unchecking example with 0 to 3 checked. Unchecking 2 finds 0 checked before it and
            // clears 2 and 3, leaving 0 and 1. Unchecking 0 instead finds nothing before it and
            // clears only 0, leaving 1 to 3.
            bool hatVorherGewaehlte = false;
            for (int i = 0; i < changedIndex; i++)
            {
                if (clbPlanjahre.GetItemChecked(i))
                {
                    hatVorherGewaehlte = true;
                    break;
                }
            }

            if (hatVorherGewaehlte)
            {
                for (int i = changedIndex; i < clbPlanjahre.Items.Count; i++)
                    clbPlanjahre.SetItemChecked(i, false);
                return;
            }

            // Only the clicked entry is cleared, so removing the first selected year shrinks the
            // block from its start without leaving a gap.
            clbPlanjahre.SetItemChecked(changedIndex, false);
        }

        /// <summary>
        /// Unchecking never clears index 0, so the Originalplan stays selected. Checking sets every
        /// item, including index 0.
        /// </summary>
        private void chkAlleAlternativplaene_CheckedChanged(object sender, EventArgs e)
        {
            if (_controllingLoading) return;
            bool checkAll = chkAlleAlternativplaene.Checked;
            clbAlternativplaene.Enabled = true;
            _controllingLoading = true;
            if (checkAll)
            {
                for (int i = 0; i < clbAlternativplaene.Items.Count; i++)
                    clbAlternativplaene.SetItemChecked(i, true);
            }
            else
            {
                // Originalplan (Index 0) bleibt angehakt
                for (int i = 1; i < clbAlternativplaene.Items.Count; i++)
                    clbAlternativplaene.SetItemChecked(i, false);
            }
            _controllingLoading = false;
        }

        private void clbAlternativplaene_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // While the group condition is false, the handler returns before anything else,
            // including the index 0 guard below.
            if (!((chkKost1.Checked || chkKost2.Checked) && IsPlanIpsSelected())) return;

            // Originalplan wird immer ausgegeben
            if (e.Index == 0)
            {
                // Overriding NewValue inside ItemCheck cancels an uncheck of the Originalplan
                // before it takes effect. This runs even while _controllingLoading is set.
                e.NewValue = CheckState.Checked;
                return;
            }

            if (_controllingLoading) return;
            this.BeginInvoke((Action)(() =>
            {
                _controllingLoading = true;
                // skipItems 1 leaves the Originalplan out of the "all" decision.
                SyncAlleCheckbox(clbAlternativplaene, chkAlleAlternativplaene, 1);
                clbAlternativplaene.Enabled = true;
                _controllingLoading = false;
            }));
        }

        /// <summary>
        /// Überträgt die Controlling-Auswahl des Tabs in die übergebenen Faktoren.
        /// </summary>
        private void SaveToFaktoren(Faktoren ziel)
        {
            // Variante is stored as 1 for the SME radio button and 0 otherwise.
            ziel.Controlling_Variante = rdoSME.Checked ? 1 : 0;
            ziel.Controlling_Kost1 = chkKost1.Checked;
            ziel.Controlling_Kost2 = chkKost2.Checked;
            ziel.Controlling_AlleIps = chkAlleIps.Checked;

            // IPS-Auswahl
            var ipsList = new List<int>();
            for (int i = 0; i < clbIps.Items.Count; i++)
            {
                if (clbIps.GetItemChecked(i))
                    ipsList.Add(((IpsItem)clbIps.Items[i]).Sort);
            }
            // A new list replaces the stored selection rather than being merged with it.
            ziel.Controlling_IpsAuswahl = ipsList;

            // Jahre und "Alle Jahre" speichern.
            // Bei MultiControlling: Anzahl der letzten WJs/Planjahre, keine einzelnen Jahre.
            // Sonst: ausgewählte WJ-Endjahre.
            ziel.Controlling_AlleJahre = !_multiMandantControllingFilter && chkAlleJahre.Checked;
            // In MultiControlling mode, "all years" is stored as false, the year counts come from
            // the two numeric up-downs, and the stored year list is emptied. In single mode the
            // counts are reset to 0.
            if (_multiMandantControllingFilter)
            {
                ziel.Controlling_LetzteWjsAnzahl = (int)_nudLetzteWjs.Value;
                ziel.Controlling_LetztePlanjahreAnzahl = (int)_nudLetztePlanjahre.Value;
                ziel.Controlling_Planjahre.Clear();
            }
            else
            {
                ziel.Controlling_LetzteWjsAnzahl = 0;
                ziel.Controlling_LetztePlanjahreAnzahl = 0;
                // Ausgewählte WJ-Endjahre im Planjahre-Feld speichern (positive Zahlen).
                var planjahreList = new List<int>();
                for (int i = 0; i < clbPlanjahre.Items.Count; i++)
                {
                    if (clbPlanjahre.GetItemChecked(i))
                    {
                        // Labels are a bare year, a year with " (Plan)", or raw display text. The
                        // text before the first space is parsed, so "2031 (Plan)" yields 2031. A
                        // raw range such as "01.04.2026 - 31.03.2031" fails the integer parse and
                        // is dropped.
                        string text = clbPlanjahre.Items[i].ToString();
                        int year = 0;
                        var parts = text.Split(' ');
                        if (parts.Length > 0) int.TryParse(parts[0], out year);
                        if (year > 0) planjahreList.Add(year);
                    }
                }
                ziel.Controlling_Planjahre = planjahreList;
            }

            // The checkbox state is saved as the flag, and the item list below is written in
            // addition to it.
            ziel.Controlling_AlleAlternativplaene = chkAlleAlternativplaene.Checked;

            // Alternativpläne (Index 0 = "Originalplan", ab Index 1 = echte Pläne)
            var planList = new List<int>();
            // Starts at 1 because index 0 is the Originalplan string, which is not an ApItem and
            // would fail the cast.
            for (int i = 1; i < clbAlternativplaene.Items.Count; i++)
            {
                if (clbAlternativplaene.GetItemChecked(i))
                {
                    // Sort direkt aus dem Item holen (jedes Item ist ein eigenes ApItem-Objekt)
                    var apItem = (ApItem)clbAlternativplaene.Items[i];
                    planList.Add(apItem.Sort);
                }
            }
            ziel.Controlling_Alternativplaene = planList;

            // When this option is not unlocked, ziel keeps whatever value it already had.
            if (_andereProjekteIgnorierenFreigeschaltet)
                ziel.Controlling_AndereProjekteIgnorieren = chkAndereProjekteIgnorieren.Checked;
        }

        /// <summary>
        /// Übernimmt WJ-/AP-Daten und baut die Controlling-Auswahl neu auf.
        /// </summary>
        private void ApplyLiveFilterData(
            IList<Tuple<string, bool>> wjDisplays,
            IList<Tuple<int, string>> apData,
            bool multiMandant)
        {
            // LoadWirtschaftsjahre reads _liveWjDisplays, so passing null wjDisplays selects its
            // generated year range. The mode flag is later read by SaveToFaktoren.
            _liveWjDisplays = wjDisplays;
            _liveApData = apData;
            _multiMandantControllingFilter = multiMandant;

            // Während des Neuaufbaus keine Folgeaktualisierung durch Events
            _controllingLoading = true;
            // The flag suppresses the check handlers while the lists are cleared and refilled. The
            // finally block clears it even if a step throws; otherwise every later user click
            // would be ignored.
            try
            {
                // BuildEffectiveApItems runs before RebuildAlternativplaene, which enumerates
                // _effectiveApItems.
                BuildEffectiveApItems();
                LoadWirtschaftsjahre();
                ConfigureJahreControls();
                RebuildAlternativplaene();
            }
            finally
            {
                _controllingLoading = false;
            }

            // Runs after the flag is cleared and sets the group enabled states from the rebuilt
            // lists.
            UpdateControlsState();
        }

        /// <summary>
        /// Wechselt zwischen Einzelmandant- und MultiControlling-Modus, sofern der Controlling-Tab bereit ist.
        /// </summary>
        private void UpdateMultiMandantMode(bool multiMandant)
        {
            // Does nothing before the tab is ready or when the mode is unchanged, so repeated
            // calls with the same mode leave the user's current checks alone.
            if (!ControllingTabBereit) return;
            if (_multiMandantControllingFilter == multiMandant) return;

            _multiMandantControllingFilter = multiMandant;

            _controllingLoading = true;
            try
            {
                BuildEffectiveApItems();
                LoadWirtschaftsjahre();
                ConfigureJahreControls();
                RebuildAlternativplaene();
            }
            finally
            {
                _controllingLoading = false;
            }

            UpdateControlsState();
        }

        /// <summary>
        /// Wird ausgelöst, wenn "Andere Projekte ignorieren" geändert wird.
        /// </summary>
        private void chkAndereProjekteIgnorieren_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while _controllingLoading is set, so a change made during a rebuild neither
            // backs up nor restores the other area checkboxes.
            if (_controllingLoading) return;
            OnAndereProjekteIgnorierenChanged(chkAndereProjekteIgnorieren.Checked);
        }

        /// <summary>
        /// Aktualisiert die Controlling-Filter-Controls bei Tab-Wechsel.
        /// multiMandant: true = MultiControlling-Modus, false = Einzelmandant-Modus.
        /// </summary>
        private void RefreshForTabActivation(bool multiMandant)
        {
            // The lists are first rebuilt from the data already held in the fields.
            // ApplyLiveFilterData below then rebuilds them again with fresh data.
            _multiMandantControllingFilter = multiMandant;
            Cursor = Cursors.WaitCursor;
            try
            {
                _controllingLoading = true;
                try
                {
                    BuildEffectiveApItems();
                    LoadWirtschaftsjahre();
                    ConfigureJahreControls();
                    RebuildAlternativplaene();
                }
                finally
                {
                    _controllingLoading = false;
                }

                UpdateControlsState();

                // Computed in both modes, though only the single-client branch passes it on.
                int mandantNr = DetermineCurrentSingleMandantNr();
                // MultiControlling passes null data, so LoadWirtschaftsjahre falls back to its
                // generated year range.
                if (multiMandant)
                    ApplyLiveFilterData(null, null, true);
                else
                {
                    IList<Tuple<string, bool>> wjDisplays = null;
                    IList<Tuple<int, string>> apData = null;
                    // Both ref arguments start as null. If the loader leaves them null,
                    // LoadWirtschaftsjahre uses its generated year range, and single mode is still
                    // stored.
                    ControllingFilterDataLoader.TryLoadFilterData(_controllingFaktoren, ref wjDisplays, ref apData, mandantNr);
                    ApplyLiveFilterData(wjDisplays, apData, false);
                }
            }
            finally
            {
                // Restored in finally, so an exception during loading does not leave the wait
                // cursor showing.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lädt die Filter-Daten beim Aktivieren des Controlling-Tabs,
        /// sobald sich der Mandanten-Modus bzw. der Einzelmandant geändert hat.
        /// </summary>
        private void Tc_Bereiche_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            // Only the tab page named TpBereichControlling triggers a load. Other tabs, or a tab
            // that is not ready yet, pass through unchanged.
            if (ControllingTabBereit && e.TabPage != null && e.TabPage.Name == "TpBereichControlling")
            {
                bool multiMandant = DetermineMultiMandant();
                // The key changes with the mode or the client number, for example "SINGLE:12"
                // after "MULTI". Returning to the tab with the same mode and client therefore
                // skips the reload and keeps the user's selection.
                string key = multiMandant ? "MULTI" : "SINGLE:" + DetermineCurrentSingleMandantNr().ToString();
                if (key != _controllingLastLoadKey)
                {
                    // Stored before the refresh, so a refresh that throws is not attempted again
                    // until the key changes.
                    _controllingLastLoadKey = key;
                    RefreshForTabActivation(multiMandant);
                }
            }
        }

        /// <summary>
        /// Führt die Aktion mit der ursprünglichen Bereichsauswahl aus, solange "Andere Projekte ignorieren" aktiv ist.
        /// Danach wird der aktuelle Zustand wiederhergestellt.
        /// </summary>
        private void MitUrspruenglicherBereichsauswahl(Action aktion)
        {
            // The backup exists only while "Andere Projekte ignorieren" is active. Without it, the
            // action runs against the current checkbox states.
            if (_andereProjekteBackup == null)
            {
                aktion();
                return;
            }

            // Each backed-up checkbox first has its current value noted and is then switched to
            // its saved Checked value (Item1). Enabled states are not touched.
            var aktuell = new Dictionary<CheckBox, bool>();
            foreach (var kv in _andereProjekteBackup)
            {
                aktuell[kv.Key] = kv.Key.Checked;
                kv.Key.Checked = kv.Value.Item1;
            }

            try
            {
                aktion();
            }
            finally
            {
                // finally puts the current states back even if the action throws, so the option's
                // cleared selection stays in force afterwards.
                foreach (var kv in aktuell)
                    kv.Key.Checked = kv.Value;
            }
        }

        /// <summary>Alle Bereiche außer "Controlling".</summary>
        private CheckBox[] AlleAusserControllingCheckboxen()
        {
            // A new array is built on each call, but it holds the same control instances, so they
            // match the keys of _andereProjekteBackup by reference.
            return new[] {
                Chk_Auto_Debitoren, Chk_Auto_Kreditoren, Chk_Auto_Sachkonten,
                Chk_Auto_Unterkonten, Chk_Auto_SslZkd, Chk_BilanzGuv,
                Chk_Auto_Kblatt_Debitoren, Chk_Auto_Kblatt_Kreditoren,
                Chk_Auto_Kblatt_Sachkonten,
                Chk_Auto_Salden_Debitoren, Chk_Auto_Salden_Kreditoren,
                Chk_Auto_Salden_Sachkonten,
                Chk_Auto_Op_Debitoren, Chk_Auto_Op_Kreditoren,
                Chk_Auto_Ausgez_Debitoren, Chk_Auto_Ausgez_Kreditoren,
                Chk_Lohn_Personalstamm, Chk_Lohn_Krankenkassen,
                Chk_Lohn_Lohnarten, Chk_Lohn_Lohnkonten,
                Chk_Lohn_Lohnbewegungen, Chk_Lohn_Lohnstatus,
                Chk_Auto_Kost1, Chk_Auto_Kost2, Chk_Kost1_Bewegungen, Chk_Kost2_Bewegungen,
                Chk_Auto_Kanzlei, Chk_Tax_Elster, Chk_Lohn_Dls
            };
        }

        /// <summary>
        /// Reagiert auf eine Änderung von "Andere Projekte ignorieren".
        /// Aktiv: sichert den Ist-Zustand und deaktiviert alle anderen Bereiche.
        /// Inaktiv: stellt den gesicherten Zustand wieder her.
        /// </summary>
        private void OnAndereProjekteIgnorierenChanged(bool andereProjekteIgnorieren)
        {
            if (andereProjekteIgnorieren)
            {
                // The backup is taken only when none exists, so a second activation does not
                // overwrite the saved states with the already cleared and disabled ones.
                if (_andereProjekteBackup == null)
                {
                    _andereProjekteBackup = new Dictionary<CheckBox, Tuple<bool, bool>>();
                    foreach (var cb in AlleAusserControllingCheckboxen())
                        _andereProjekteBackup[cb] = new Tuple<bool, bool>(cb.Checked, cb.Enabled);
                }
                foreach (var cb in AlleAusserControllingCheckboxen())
                {
                    // Every other area is unchecked and disabled.
                    // MitUrspruenglicherBereichsauswahl can still run actions with the saved
                    // checks.
                    cb.Checked = false;
                    cb.Enabled = false;
                }
            }
            else
            {
                foreach (var cb in AlleAusserControllingCheckboxen())
                {
                    // Only boxes found in the backup are restored, and without a backup nothing
                    // changes. The backup is dropped afterwards, so the next activation saves
                    // afresh.
                    if (_andereProjekteBackup != null && _andereProjekteBackup.TryGetValue(cb, out var backup))
                    {
                        cb.Checked = backup.Item1;
                        cb.Enabled = backup.Item2;
                    }
                }
                _andereProjekteBackup = null;
            }
        }
        #endregion


        #region Form_Wk_Mandantenauswahl
        /// <summary>Mandanten auswählen (Mandanten-Tab)</summary>
        /// <remarks>Die gewählten Mandanten werden zu Von-Bis-Bereichen zusammengefasst und im Grid ergänzt.</remarks>
        protected void Form_Wk_Mandantenauswahl()
        {
            try
            {
                // Passes the selected database name from cbx_AddDatenbank, or null if the selected
                // item is not a string.
                FormWkMandanten Mandanten_List = new FormWkMandanten(factory_WK, cbx_AddDatenbank.SelectedItem as string);

                if (DialogResult.OK == Mandanten_List.ShowDialog())
                {
                    // Mandanten-Liste in VonBis-Bereiche umwandeln
                    List<Tuple<long, long>> vonBisListe = new List<Tuple<long, long>>();
                    // Groups the returned client numbers into runs of consecutive values: [1, 2,
                    // 3, 7, 9, 10] gives (1, 3), (7, 7) and (9, 10). A run ends at the last entry
                    // or where the next number is more than one higher, so a number equal to or
                    // below its predecessor stays in the same run.
                    int i = 0;
                    while (i < Mandanten_List.List.Count)
                    {
                        for (int j = i; j < Mandanten_List.List.Count; j++)
                        {
                            if (j + 1 == Mandanten_List.List.Count || (Mandanten_List.List[j + 1] > Mandanten_List.List[j] + 1))
                            {
                                vonBisListe.Add(new Tuple<long, long>(Mandanten_List.List[i], Mandanten_List.List[j]));
                                // Restarts the scan after the finished run. The outer loop ends
                                // once every entry belongs to a range.
                                i = j + 1;
                                break;
                            }
                        }
                    }

                    // Bereiche ins DataGridView einfügen
                    foreach (Tuple<long, long> bereich in vonBisListe)
                    {
                        dgv_WK_Mandanten_VonBis.Rows.Add(new object[] { bereich.Item1, bereich.Item2 });
                    }
                    // Merges the newly added ranges with the rows already in the grid.
                    NormalizeMandantenVonBisGrid();
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "Form_Wk_Mandantenauswahl", MessageBoxButtons.OK, MessageBoxIcon.Error); ErrorLogger.Log("Fehler: ", e); }
        }

        /// <summary>Normalisiert doppelte und sich überlappende Zeilen im DataGridView.</summary>
        protected void NormalizeMandantenVonBisGrid()
        {
            List<Tuple<long, long>> ranges = new List<Tuple<long, long>>();

            // The last grid row is not read. Rows whose from or to cell is empty or not a number
            // are skipped, and they are gone once the grid is rebuilt below.
            for (int i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
            {
                string von = dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value?.ToString();
                string bis = dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value?.ToString();
                if (long.TryParse(von, out long vonNr) && long.TryParse(bis, out long bisNr))
                {
                    // A reversed row such as (9, 5) is stored as (5, 9).
                    if (bisNr < vonNr) { var tmp = vonNr; vonNr = bisNr; bisNr = tmp; }
                    ranges.Add(new Tuple<long, long>(vonNr, bisNr));
                }
            }

            // With no readable range, the grid is left as it is.
            if (ranges.Count == 0) return;

            // Sorting by start and then by end lets a single pass merge overlapping and adjacent
            // ranges. Example: (5, 8), (1, 3), (4, 4), (10, 12) sorts to (1, 3), (4, 4), (5, 8),
            // (10, 12) and merges to (1, 8) and (10, 12).
            List<Tuple<long, long>> normalized = ranges.OrderBy(x => x.Item1).ThenBy(x => x.Item2).ToList();
            var merged = new List<Tuple<long, long>>();
            foreach (var r in normalized)
            {
                if (merged.Count == 0) { merged.Add(new Tuple<long, long>(r.Item1, r.Item2)); continue; }
                var last = merged[merged.Count - 1];
                // Adjacent ranges count as overlapping, since a start of last end + 1 continues
                // the range. Math.Max keeps a range that lies inside the previous one from
                // shortening it.
                if (r.Item1 <= last.Item2 + 1)
                {
                    long newTo = Math.Max(last.Item2, r.Item2);
                    merged[merged.Count - 1] = new Tuple<long, long>(last.Item1, newTo);
                }
                else { merged.Add(new Tuple<long, long>(r.Item1, r.Item2)); }
            }

            // The grid is cleared and refilled, so its rows end up sorted and non-overlapping.
            dgv_WK_Mandanten_VonBis.Rows.Clear();
            foreach (var r in merged)
            {
                dgv_WK_Mandanten_VonBis.Rows.Add(new object[] { r.Item1, r.Item2 });
            }
        }
        #endregion

        #region Datencheck Viewer
        /// <summary>
        /// Opens the data check viewer for the selected SQL database. With the BBS entry license
        /// flag, the login must also have sysadmin rights; without the flag, only a selected
        /// database is needed. Exceptions from the viewer are shown and logged.
        /// </summary>
        protected void Form_Datencheck()
        {
            if (WkStatics.Datacube_Lizenz_BBS_Entry)
            {
                if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
                {
                    if (SqlSysadmin == true)
                    {
                        try
                        {
                            FormCheckViewer f = new FormCheckViewer(Ts_Txt_SqlDB.Text, Ts_Sql_Server.Text, Ts_Sql_User.Text, SqlUserPassword);
                            f.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Form_Datencheck", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ErrorLogger.Log("Fehler Form_Datencheck: ", ex);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ErrorLogger.Log("Der Login-Name hat nicht die erforderlichen Rechte.");
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Keine SQL-Datenbank ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
                {
                    try
                    {
                        FormCheckViewer f = new FormCheckViewer(Ts_Txt_SqlDB.Text, Ts_Sql_Server.Text, Ts_Sql_User.Text, SqlUserPassword);
                        f.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Form_Datencheck", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ErrorLogger.Log("Fehler Form_Datencheck: ", ex);
                    }
                }
                else
                {
                    MessageBox.Show("Keine SQL-Datenbank ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

        #region Optionen
        /// <summary>Optionen anzeigen und bearbeiten.</summary>
        protected void Form_Options()
        {
            // The wait cursor covers the dialog and the list reload. It is reset after the outer
            // catch, so it is restored whether or not an exception occurred.
            Cursor = Cursors.WaitCursor;
            try
            {
                FormDboTools f = new FormDboTools(faktoren, Ts_Txt_SqlDB.Text, Ts_Sql_Server.Text, Ts_Sql_User.Text, SqlUserPassword, SqlSysadmin);
                f.ShowDialog();
                // Selection changes are applied only when the dialog reports success. A new
                // database is selected and marked as a cube, and a deleted one clears the
                // selection.
                if (f.AuslesenErfolgreich == true)
                {
                    // Wurde neu angelegt
                    if (!string.IsNullOrEmpty(f.NewDatabase))
                    {
                        SetzeDatenbankAuswahlOhneEvent(f.NewDatabase);
                        IsDatabaseCube = true;
                    }
                    // Wurde gelöscht
                    if (f.DatabaseDeleted)
                    {
                        SetzeDatenbankAuswahlOhneEvent(string.Empty);
                        // An empty database field is highlighted in Bisque. Otherwise the default
                        // Color value resets the background.
                        if (string.IsNullOrEmpty(Ts_Txt_SqlDB.Text)) { Ts_Txt_SqlDB.BackColor = Color.Bisque; }
                        else { Ts_Txt_SqlDB.BackColor = new Color(); }
                        Check_Action();
                    }
                }
                // Datenbankliste neu einlesen
                try
                {
                    // The database list is re-read after every options dialog, whether it
                    // succeeded or not. An exception from this reload is discarded, so it neither
                    // shows a message nor skips the cursor reset.
                    SQL_Auslesen_Datenbanken_Runtime(neuLaden: true);
                }
                catch (Exception) { }                
            }
            catch (Exception e) { MessageBox.Show(e.Message, "Form_Options", MessageBoxButtons.OK, MessageBoxIcon.Error); ErrorLogger.Log("Fehler: ", e); }
            Cursor = Cursors.Default;
        }
        #endregion

        #region BBS_Login
        /// <summary>BBS Optionen.</summary>
        protected void Form_BBS_Login()
        {
            try
            {
                // Without the BBS entry license flag, the method does nothing except reset the
                // cursor.
                if (WkStatics.Datacube_Lizenz_BBS_Entry)
                {
                    // Pruefung DB verfuegbar
                    if (!string.IsNullOrEmpty(Ts_Txt_SqlDB.Text))
                    {
                        // With sysadmin rights, the dialog gets the SQL user, password and
                        // Windows-auth setting. Without them, a warning is shown and logged, and
                        // the dialog still opens, but with an empty user and password and Windows
                        // auth off.
                        if (SqlSysadmin == true)
                        {
                            try
                            {
                                Form_BBS_Login f = new Form_BBS_Login(faktoren, Ts_Txt_SqlDB.Text, Ts_Sql_Server.Text, Ts_Sql_User.Text, SqlUserPassword, SqlWindowsAuth);
                                f.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "BBS-Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Der Login-Name hat nicht die erforderlichen Rechte.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ErrorLogger.Log("Der Login-Name hat nicht die erforderlichen Rechte.");
                            // Ohne Zugangsdaten öffnen
                            Form_BBS_Login f = new Form_BBS_Login(faktoren, Ts_Txt_SqlDB.Text, Ts_Sql_Server.Text, "", "", false);
                            // After either dialog closes, the selected profile is reloaded. An
                            // exception inside the sysadmin dialog is shown without logging and
                            // still reaches that reload.
                            f.ShowDialog();
                        }
                        // Ausgewähltes Profil neu laden
                        ReloadSelectedProfile();
                    }
                    else
                    {
                        MessageBox.Show("Keine SQL-Datenbank ausgewählt.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "Form_BBS_Login", MessageBoxButtons.OK, MessageBoxIcon.Error); ErrorLogger.Log("Fehler: ", e); }
            // The cursor is reset on every path, including after a caught exception.
            Cursor = Cursors.Default;
        }
        #endregion
    }
}
