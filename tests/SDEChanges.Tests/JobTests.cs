/*
 * Drives MainForm through its named controls, one job per test, and checks what it shows and the
 * Changes and FeatureData objects it holds. Each test builds and shows the form inside Run, ticks
 * boxes, sets pickers or clicks buttons (passing the paths a dialog would return), asserts on the
 * result, and closes the form. The export test then reads the written class files back and checks
 * their rows by ETAK_ID. The path with no picked class checks only the start state and the
 * controls whose enabled state follows a checkbox.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SDEChanges.Tests.Ui;

namespace SDEChanges.Tests
{
    /// <summary>One test a job, through MainForm as Program starts it.</summary>
    public class JobTests
    {
        [Fact]
        public void Start_OpensInUpToNowModeWithProductInStatus()
        {
            Run(() =>
            {
                MainForm F = Shown();
                Assert.Equal("SDEMuutused", F.Text);
                Assert.True(Get<CheckBox>(F, "DefaultVersionCheckBox").Checked);
                Assert.False(Get<DateTimePicker>(F, "EndDatePicker").Enabled);
                Assert.Equal("SDEMuutused ver. 1.0.0.0", F.StatusLabel.Text);
                F.Close();
            });
        }

        [Fact]
        public void PickInputClass_FillsLabelAttributesAndKeepsKeyField()
        {
            Run(() =>
            {
                // The second workspace has a connection.properties with SERVER and USER values,
                // and its class sits in a feature dataset folder NET; its header ends with
                // GDB_FROM_DATE and GDB_TO_DATE, so it is read as archived.
                string Sde = Path.Combine(NewDir(), "test.sde");
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Sde).FullName, "connection.properties"), "SERVER=srv\nUSER=kasutaja\n");
                string NetRoads = Class(Path.Combine(Sde, "NET"), "DB.OWNER.ROADS", "OID:OID\tNAME:String\tETAK_ID:Integer\tSHAPE:Geometry:Point\tGDB_FROM_DATE:Date\tGDB_TO_DATE:Date");
                MainForm F = Shown();
                // Picking the class must make Click give back nothing, and ETAK_ID must be chosen
                // as key without any pick on the combo.
                Assert.Empty(Click(F, "FeatureClassButton", Roads));
                Assert.Equal("gisserver:gis--GIS.TEED", Get<Label>(F, "FeatureClassLabel").Text);
                Assert.Equal(new[] { "OBJECTID", "ETAK_ID", "NIMI", "LAIUS", "MARKUS", "SHAPE" }, Get<ListView>(F, "AttrListView").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.All(Get<ListView>(F, "AttrListView").Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                Assert.Equal("ETAK_ID", Get<ComboBox>(F, "KeyAttrCombo").SelectedItem);

                // The new class has an ETAK_ID field as well, so the key is expected to stay; its
                // label is built from the SERVER and USER values, the dataset folder and the class
                // name without its dotted prefix.
                Click(F, "FeatureClassButton", NetRoads);
                Assert.Equal("srv:kasutaja--NET/ROADS", Get<Label>(F, "FeatureClassLabel").Text);
                Assert.Equal("ETAK_ID", Get<ComboBox>(F, "KeyAttrCombo").SelectedItem);
                F.Close();
            });
        }

        [Fact]
        public void SpatialFilter_PickSetsItCancelClearsIt()
        {
            Run(() =>
            {
                MainForm F = Shown();
                FeatureData Input = Get<FeatureData>(F, "InputFeature");
                Click(F, "SpatialFilterButton", Path.Combine(Sample, "GIS.PIIRID", "GIS.VALD.tsv"));
                Assert.Equal(Path.Combine(Sample, "GIS.PIIRID", "GIS.VALD"), Get<Label>(F, "SpatialFilterLabel").Text);
                Assert.NotNull(Input.SpatialFilterFC);
                // A single null pick is the cancelled case: it must empty the label and set
                // SpatialFilterFC back to null.
                Click(F, "SpatialFilterButton", new string[] { null });
                Assert.Equal("", Get<Label>(F, "SpatialFilterLabel").Text);
                Assert.Null(Input.SpatialFilterFC);
                F.Close();
            });
        }

        [Fact]
        public void PickOutputDatabase_SetsPathAndName()
        {
            Run(() =>
            {
                string Dir = NewDir();
                MainForm F = Shown();
                Click(F, "OutDatabaseButton", Path.Combine(Dir, "muutused.gdb"));
                Changes Change = Get<Changes>(F, "Change");
                Assert.Equal("muutused.gdb", Change.OutDBName);
                // OutDBPath is expected to keep a trailing backslash, and the label is that folder
                // joined to the database name by a backslash.
                Assert.Equal(Dir + "\\", Change.OutDBPath);
                Assert.Equal(Dir + "\\muutused.gdb", Get<Label>(F, "OutDatabaseLabel").Text);
                F.Close();
            });
        }

        [Fact]
        public void SetPeriod_PickersMidnightButtonsAndUpToNow()
        {
            Run(() =>
            {
                MainForm F = Shown();
                Changes Change = Get<Changes>(F, "Change");
                // The midnight button keeps the picked day and drops the time, so 12:35 on that
                // day becomes 00:00 in StartDate.
                Get<DateTimePicker>(F, "StartDatePicker").Value = new DateTime(2026, 2, 3, 12, 35, 0);
                Click(F, "StartTimeZeroButton");
                Assert.Equal(new DateTime(2026, 2, 3), Change.StartDate);

                // Unticking the box turns off the up-to-now mode, so the end picker and its
                // midnight button must become enabled; ticking it again disables the picker.
                Get<CheckBox>(F, "DefaultVersionCheckBox").Checked = false;
                Assert.False(Change.UseDefaultVersion);
                Assert.True(Get<DateTimePicker>(F, "EndDatePicker").Enabled);
                Assert.True(Get<Button>(F, "EndTimeZeroButton").Enabled);
                Get<DateTimePicker>(F, "EndDatePicker").Value = new DateTime(2026, 3, 4, 8, 15, 0);
                Click(F, "EndTimeZeroButton");
                Assert.Equal(new DateTime(2026, 3, 4), Change.EndDate);

                Get<CheckBox>(F, "DefaultVersionCheckBox").Checked = true;
                Assert.True(Change.UseDefaultVersion);
                Assert.False(Get<DateTimePicker>(F, "EndDatePicker").Enabled);
                F.Close();
            });
        }

        [Fact]
        public void ChooseAttributes_ClearAllAndSelectAll()
        {
            Run(() =>
            {
                MainForm F = Shown();
                Click(F, "FeatureClassButton", Roads);
                ListView Attributes = Get<ListView>(F, "AttrListView");
                Click(F, "AttrClearAllButton");
                Assert.All(Attributes.Items.Cast<ListViewItem>(), i => Assert.False(i.Checked));
                Click(F, "AttrSelAllButton");
                Assert.All(Attributes.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                F.Close();
            });
        }

        [Fact]
        public void ChooseChangeKinds_EachBoxEnablesItsSuffix()
        {
            Run(() =>
            {
                MainForm F = Shown();
                foreach (string Kind in new[] { "Update", "Insert", "Delete" })
                {
                    // Each suffix box must follow its own checkbox both ways, so a box left ticked
                    // by one kind cannot hide a fault in the next.
                    Get<CheckBox>(F, Kind + "CheckBox").Checked = true;
                    Assert.True(Get<TextBox>(F, Kind + "SuffixTextBox").Enabled);
                    Get<CheckBox>(F, Kind + "CheckBox").Checked = false;
                    Assert.False(Get<TextBox>(F, Kind + "SuffixTextBox").Enabled);
                }
                F.Close();
            });
        }

        [Fact]
        public void FindChanges_ExportsUpdatesInsertsAndDeletes()
        {
            Run(() =>
            {
                string Dir = NewDir();
                MainForm F = Ready(Path.Combine(Dir, "muutused.gdb"), Roads);
                Get<CheckBox>(F, "InsertCheckBox").Checked = true;
                Get<CheckBox>(F, "DeleteCheckBox").Checked = true;
                // Inserts and deletes are ticked on top of what Ready sets, so the status must
                // count all three kinds: 5 updated, 1 inserted, 1 deleted.
                Assert.Empty(Click(F, "CalculateButton"));
                Assert.StartsWith("Valmis! Leitud 5 muudetud, 1 lisatud, 1 kustutatud objekti, aega kulus ", F.StatusLabel.Text);

                string Db = Path.Combine(Dir, "muutused.gdb");
                var Updated = Rows(Path.Combine(Db, "TEED_muudetud.tsv"));
                // Updated rows are expected in ascending ETAK_ID order, and each changed column
                // gets a _vana partner with the earlier value, written as an empty cell where it
                // was empty.
                Assert.Equal(new[] { "1001", "1002", "1003", "1007", "1008" }, Updated.Select(r => r["ETAK_ID"]));
                Assert.Equal(new[] { "==", "XY", "==", "Z", "12" }, Updated.Select(r => r["SHAPE_vana"]));
                Assert.Equal("Tartu maantee", Updated[0]["NIMI"]);
                Assert.Equal("Tartu mnt", Updated[0]["NIMI_vana"]);
                Assert.Equal("kontrollitud", Updated[2]["MARKUS"]);
                Assert.Equal("", Updated[2]["MARKUS_vana"]);
                // Geometry is written as WKT with its Z values, as the stub writes shapes in three
                // dimensions.
                Assert.Equal("LINESTRING Z(10 20 5, 21 22 5)", Updated[1]["SHAPE"]);

                var Inserted = Rows(Path.Combine(Db, "TEED_lisatud.tsv")).Single();
                Assert.Equal(new[] { "1005", "Uus tee", "7" }, new[] { Inserted["ETAK_ID"], Inserted["NIMI"], Inserted["LAIUS"] });
                var Deleted = Rows(Path.Combine(Db, "TEED_kustutatud.tsv")).Single();
                // A deleted object is exported with the attributes and shape of its last state.
                Assert.Equal(new[] { "1004", "Kalda tee", "LINESTRING Z(15 30 4, 25 30 4)" }, new[] { Deleted["ETAK_ID"], Deleted["NIMI"], Deleted["SHAPE"] });
                F.Close();
            });
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            Run(() =>
            {
                MainForm F = Shown();
                // Exit is checked only through Visible, as the closed form is no longer shown.
                Click(F, "ExitButton");
                Assert.False(F.Visible);
            });
        }
    }
}
