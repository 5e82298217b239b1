/*
 * Exercises the form's input checks and the change-finding rules through the UI. Each test builds
 * a form, sets controls by name with the shared Ui helpers, presses buttons, and compares the
 * returned message lists and the exported tab-separated rows with fixed expectations. Tests that
 * need a complete input set start from Ready, which takes an output database and an input class.
 * Output goes to a fresh NewDir directory, because an export refuses a class that already exists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using Xunit;
using static SDEChanges.Tests.Ui;

namespace SDEChanges.Tests
{
    /// <summary>The rules and error paths that the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Every assertion expects exactly one message, so Calculate must report only the first
        /// failing check. Fixing just that input must move to the next message, which fixes this
        /// order: class, output database, start, end, kind, kind suffixes, attributes, historical
        /// suffix, key field.
        /// </summary>
        [Fact]
        public void CalculateButton_ChecksInputsInOrder()
        {
            Run(() =>
            {
                // Not shown, so Load has chosen no start, and the period is not "up to now".
                MainForm F = new MainForm();
                Assert.Equal(new[] { "Nähtusklass on valimata!" }, Click(F, "CalculateButton"));
                Click(F, "FeatureClassButton", Roads);
                Assert.Equal(new[] { "Väljundbaas on valimata!" }, Click(F, "CalculateButton"));
                Click(F, "OutDatabaseButton", Path.Combine(NewDir(), "a.gdb"));
                Assert.Equal(new[] { "Perioodi algusaeg on valimata!" }, Click(F, "CalculateButton"));
                Get<DateTimePicker>(F, "StartDatePicker").Value = new DateTime(2026, 2, 1);
                Assert.Equal(new[] { "Perioodi lõppaeg on valimata!" }, Click(F, "CalculateButton"));
                // Checking DefaultVersionCheckBox is what clears the end-time message. Unchecking
                // Update then leaves no kind at all, so Insert and Delete must already be off.
                Get<CheckBox>(F, "DefaultVersionCheckBox").Checked = true;
                Get<CheckBox>(F, "UpdateCheckBox").Checked = false;
                Assert.Equal(new[] { "Tee valik, kas tahad leida muutmisi, kustutamisi või lisamisi!" }, Click(F, "CalculateButton"));
                // Each kind is turned on alone with an empty suffix and turned off again before
                // the next one. Kind[0] is the control prefix and Kind[1] the word its message
                // uses.
                foreach (var Kind in new[] { new[] { "Update", "Muutuste" }, new[] { "Insert", "Lisamiste" }, new[] { "Delete", "Kustutamiste" } })
                {
                    Get<CheckBox>(F, Kind[0] + "CheckBox").Checked = true;
                    Get<TextBox>(F, Kind[0] + "SuffixTextBox").Text = "";
                    Assert.Equal(new[] { Kind[1] + " sufiks ei tohi olla tühi!" }, Click(F, "CalculateButton"));
                    Get<CheckBox>(F, Kind[0] + "CheckBox").Checked = false;
                }
                Get<CheckBox>(F, "UpdateCheckBox").Checked = true;
                Get<TextBox>(F, "UpdateSuffixTextBox").Text = "_m";
                // With every attribute cleared, the attribute rule fails. Selecting them all again
                // lets the historical suffix check run.
                Click(F, "AttrClearAllButton");
                Assert.Equal(new[] { "Atribuudid on valimata!" }, Click(F, "CalculateButton"));
                Click(F, "AttrSelAllButton");
                Get<TextBox>(F, "HistoricalFieldSuffixTextBox").Text = "";
                Assert.Equal(new[] { "Ajalooliste väljade sufiks ei tohi olla tühi!" }, Click(F, "CalculateButton"));
                Get<TextBox>(F, "HistoricalFieldSuffixTextBox").Text = "_v";
                // An index of -1 leaves no key field chosen, which is the last check.
                Get<ComboBox>(F, "KeyAttrCombo").SelectedIndex = -1;
                Assert.Equal(new[] { "Võtmeväli on valimata!" }, Click(F, "CalculateButton"));
                // The form was never shown, so it is disposed rather than closed.
                F.Dispose();
            });
        }

        [Fact]
        public void Calculate_RefusesNoClassNoStartAndAnEmptyPeriod()
        {
            Run(() =>
            {
                MainForm F = new MainForm();
                // Calling Calculate directly skips the form's own checks, so these messages come
                // from the Changes guards.
                Changes Change = Get<Changes>(F, "Change");
                Assert.Equal(new[] { "Nähtusklass pole valitud!" }, Answer(Change.Calculate));
                Click(F, "FeatureClassButton", Roads);
                // DateTime.MinValue counts as no start time.
                Change.StartDate = DateTime.MinValue;
                Assert.Equal(new[] { "Perioodi algusaeg pole valitud!" }, Answer(Change.Calculate));
                Change.StartDate = Change.EndDate = new DateTime(2026, 2, 1);
                Assert.Equal(new[] { "Perioodi alg- ja lõppaeg on võrdsed!" }, Answer(Change.Calculate));
                F.Dispose();
            });
        }

        [Fact]
        public void Update_OnlyInUnselectedAttributesIsNotExported()
        {
            Run(() =>
            {
                string Db = Path.Combine(NewDir(), "m.gdb");
                MainForm F = Ready(Db, Roads);
                // With MARKUS unchecked, four changed objects are found. Test 146 finds five with
                // every attribute kept. The object whose only difference lay in MARKUS is
                // therefore dropped, and the column is left out of the export.
                Get<ListView>(F, "AttrListView").Items.Cast<ListViewItem>().Single(i => i.Text == "MARKUS").Checked = false;
                Assert.Empty(Click(F, "CalculateButton"));
                Assert.StartsWith("Valmis! Leitud 4 muudetud objekti", F.StatusLabel.Text);
                var Updated = Rows(Path.Combine(Db, "TEED_muudetud.tsv"));
                Assert.Equal(new[] { "1001", "1002", "1007", "1008" }, Updated.Select(r => r["ETAK_ID"]));
                Assert.DoesNotContain("MARKUS", Updated[0].Keys);
                F.Close();
            });
        }

        [Fact]
        public void PointClassWithQualifiedNames_CodesPointsAndDropsQualifiers()
        {
            Run(() =>
            {
                string Dir = NewDir(), Db = Path.Combine(Dir, "p.gdb");
                // Each object has one closed archive row and one open current row with an empty
                // to-date.
                const string Old = "2026-01-01 00:00:00\t2026-03-01 00:00:00", New = "2026-03-01 00:00:00\t";
                // Object 1 moves in X, object 2 changes only in Z, and object 3 changes only its
                // name.
                string Points = Class(Path.Combine(Dir, "x.sde"), "DB.OWNER.POINTS", "OBJECTID:OID\tOWNER.NAME:String\tSHAPE:Geometry:Point\tGDB_FROM_DATE:Date\tGDB_TO_DATE:Date",
                    "1\ta\tPOINT Z (1 1 1)\t" + Old, "1\ta\tPOINT Z (2 1 1)\t" + New,
                    "2\tb\tPOINT Z (1 1 1)\t" + Old, "2\tb\tPOINT Z (1 1 2)\t" + New,
                    "3\tc\tPOINT Z (1 1 1)\t" + Old, "3\tc2\tPOINT Z (1 1 1)\t" + New);
                MainForm F = Ready(Db, Points);
                Assert.Empty(Click(F, "CalculateButton"));
                var Updated = Rows(Path.Combine(Db, "POINTS_muudetud.tsv"));
                // SHAPE_vana holds a code rather than geometry: XY for a move in the plane, Z for
                // a height-only change, == for an unchanged shape.
                Assert.Equal(new[] { "XY", "Z", "==" }, Updated.Select(r => r["SHAPE_vana"]));
                // The qualified field OWNER.NAME is exported as OWNER__NAME with the new value,
                // and the old one goes in the _vana column. The output class takes only the last
                // part of DB.OWNER.POINTS.
                Assert.Equal(new[] { "c2", "c" }, new[] { Updated[2]["OWNER__NAME"], Updated[2]["OWNER__NAME_vana"] });

                // Without Z values, an unmoved point is unchanged.
                Click(F, "FeatureClassButton", Class(Path.Combine(Dir, "x.sde"), "FLAT", "OBJECTID:OID\tNAME:String\tSHAPE:Geometry:Point\tGDB_FROM_DATE:Date\tGDB_TO_DATE:Date",
                    "1\ta\tPOINT (1 1)\t" + Old, "1\tb\tPOINT (1 1)\t" + New));
                // With no Z, only the name differs, so the row is still exported and its shape is
                // coded as unchanged.
                Assert.Empty(Click(F, "CalculateButton"));
                Assert.Equal("==", Rows(Path.Combine(Db, "FLAT_muudetud.tsv")).Single()["SHAPE_vana"]);
                F.Close();
            });
        }

        [Fact]
        public void Export_RefusesAnExistingClassAndAnUnknownDatabaseType()
        {
            Run(() =>
            {
                string Db = Path.Combine(NewDir(), "olemas.gdb");
                // Pre-creating TEED_muudetud in the output database makes the export collide.
                Class(Db, "TEED_muudetud", "OID:OID");
                MainForm F = Ready(Db, Roads);
                Assert.Equal(new[] { "Nähtusklass TEED_muudetud on geoandmebaasis olemas.gdb juba olemas!" }, Click(F, "CalculateButton"));
                // The status label keeps its startup text, so the refusal comes before any work is
                // reported.
                Assert.Equal("SDEMuutused ver. 1.0.0.0", F.StatusLabel.Text);

                // A .txt path is not a database type the export can handle.
                Click(F, "OutDatabaseButton", Path.Combine(NewDir(), "muutused.txt"));
                Assert.Equal(new[] { "Tundmatu geoandmebaasi tüüp" }, Click(F, "CalculateButton"));
                F.Close();
            });
        }

        [Fact]
        public void PickInputClass_RefusesAClassThatIsNotArchived()
        {
            Run(() =>
            {
                MainForm F = Shown();
                // Refusing a class that is not archived also clears the label, so Calculate still
                // sees no class.
                Assert.Equal(new[] { "Valitud nähtusklass ei ole arhiveeritav." }, Click(F, "FeatureClassButton", Path.Combine(Sample, "GIS.JOED.tsv")));
                Assert.Equal("", Get<Label>(F, "FeatureClassLabel").Text);
                Assert.Equal(new[] { "Nähtusklass on valimata!" }, Click(F, "CalculateButton"));
                F.Close();

                // A rejected class leaves the earlier one in place.
                string Db = Path.Combine(NewDir(), "a.gdb");
                F = Ready(Db, Roads);
                // The rejected pick must leave Roads chosen, which still yields its five changed
                // rows.
                Click(F, "FeatureClassButton", Path.Combine(Sample, "GIS.JOED.tsv"));
                Assert.Empty(Click(F, "CalculateButton"));
                Assert.Equal(5, Rows(Path.Combine(Db, "TEED_muudetud.tsv")).Count);
                F.Close();
            });
        }

        [Fact]
        public void Filters_NarrowWhatIsFound()
        {
            Run(() =>
            {
                string Dir = NewDir();
                MainForm F = Ready(Path.Combine(Dir, "a.gdb"), Roads);
                Get<CheckBox>(F, "InsertCheckBox").Checked = true;
                // The attribute filter leaves only 1001 changed and nothing inserted. The
                // no-inserts message is only a notice, because the changed rows are still written.
                Get<TextBox>(F, "FilterTextBox").Text = "NIMI LIKE 'T*'";
                Assert.Equal(new[] { "Lisatud objekte ei leitud!" }, Click(F, "CalculateButton"));
                Assert.Equal(new[] { "1001" }, Rows(Path.Combine(Dir, "a.gdb", "TEED_muudetud.tsv")).Select(r => r["ETAK_ID"]));

                Get<TextBox>(F, "FilterTextBox").Text = "";
                // A polygon class used as a spatial filter keeps 1001 and 1002 as changed and 1005
                // as inserted.
                Click(F, "SpatialFilterButton", Path.Combine(Sample, "GIS.PIIRID", "GIS.VALD.tsv"));
                Click(F, "OutDatabaseButton", Path.Combine(Dir, "s.gdb"));
                Assert.Empty(Click(F, "CalculateButton"));
                Assert.Equal(new[] { "1001", "1002" }, Rows(Path.Combine(Dir, "s.gdb", "TEED_muudetud.tsv")).Select(r => r["ETAK_ID"]));
                Assert.Equal(new[] { "1005" }, Rows(Path.Combine(Dir, "s.gdb", "TEED_lisatud.tsv")).Select(r => r["ETAK_ID"]));

                // A malformed where clause makes the search fail, and no e.gdb directory is left
                // behind.
                Get<TextBox>(F, "FilterTextBox").Text = "NIMI =";
                Click(F, "OutDatabaseButton", Path.Combine(Dir, "e.gdb"));
                Assert.StartsWith("Muutunud objektide leidmisel ilmnes tõsine jama.", Click(F, "CalculateButton")[0]);
                Assert.False(Directory.Exists(Path.Combine(Dir, "e.gdb")));
                F.Close();
            });
        }

        [Fact]
        public void Licence_ServiceRefusesEveryProduct()
        {
            // The test expects initialization to report false for each of the three products.
            Assert.False(new LicenseInitializer().InitializeApplication(new[] {
                esriLicenseProductCode.esriLicenseProductCodeArcView,
                esriLicenseProductCode.esriLicenseProductCodeArcEditor,
                esriLicenseProductCode.esriLicenseProductCodeArcInfo }, new esriLicenseExtensionCode[] { }));
        }
    }
}
