/*
 * Collects the settings for a change search on an archived geodatabase feature class and hands
 * them to a Changes object, whose Calculate does the work. The constructor creates one FeatureData
 * and gives it to Changes, so values the form later writes into InputFeature (feature class,
 * spatial filter, field list, key field) are visible to Change. Browse dialogs and the date,
 * checkbox and suffix controls write into Change or InputFeature as events fire and set the
 * selection flags. CalculateButton_Click then checks those flags and texts in a fixed order,
 * copying values into Change along the way, and calls Calculate only when every check passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Geometry;

namespace SDEChanges
{
  public partial class MainForm : Form
  {
    private Changes Change;
    private FeatureData InputFeature;
    /// <summary>
    /// These flags are set only by the event handlers below and are read by CalculateButton_Click
    /// to decide whether a run may start.
    /// </summary>
    bool StartDateSelected   = false;    
    bool EndDateSelected     = false;    
    bool FeatureClassSelected = false;
    bool OutDatabaseSelected  = false;

    /// <summary>
    /// InitializeComponent must run first so the controls exist; the suffix boxes then start with
    /// the defaults held by Changes, and CalculateButton_Click writes any edits back.
    /// </summary>
    public MainForm()
    {
      InitializeComponent();
      InputFeature = new FeatureData();
      Change = new Changes(this, InputFeature);

      HistoricalFieldSuffixTextBox.Text = Change.HistoricalAttributeSuffix;
      UpdateSuffixTextBox.Text = Change.UpdatedDataSuffix;
      InsertSuffixTextBox.Text = Change.InsertedDataSuffix;
      DeleteSuffixTextBox.Text = Change.DeletedDataSuffix;
    }  

    private void ExitButton_Click(object sender, EventArgs e)
    {
      System.Windows.Forms.Application.Exit();
    }

    /// <summary>
    /// Each check shows a warning and returns at the first failure. Values copied before a later
    /// check fails stay in Change, so a stopped run can leave Change partly updated.
    /// </summary>
    private void CalculateButton_Click(object sender, EventArgs e)
    {
      if (!FeatureClassSelected)
      {
        MessageBox.Show("Nähtusklass on valimata!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (!OutDatabaseSelected)
      {
        MessageBox.Show("Väljundbaas on valimata!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (!StartDateSelected)
      {
        MessageBox.Show("Perioodi algusaeg on valimata!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      // An end date is needed only when the default-version option is off, since that option
      // replaces the end date.
      if (!EndDateSelected && !DefaultVersionCheckBox.Checked)
      {
        MessageBox.Show("Perioodi lõppaeg on valimata!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (!UpdateCheckBox.Checked && !DeleteCheckBox.Checked && !InsertCheckBox.Checked)
      {
        MessageBox.Show("Tee valik, kas tahad leida muutmisi, kustutamisi või lisamisi!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      } 

      // An empty suffix is rejected only for a change kind that is checked. The suffix text is
      // copied to Change even when its kind is unchecked.
      if (UpdateCheckBox.Checked && UpdateSuffixTextBox.Text == "")
      {
        MessageBox.Show("Muutuste sufiks ei tohi olla tühi!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      } 
      Change.FindUpdates = UpdateCheckBox.Checked;
      Change.UpdatedDataSuffix = UpdateSuffixTextBox.Text;
     
      if (InsertCheckBox.Checked && InsertSuffixTextBox.Text == "")
      {
        MessageBox.Show("Lisamiste sufiks ei tohi olla tühi!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      Change.FindInserts = InsertCheckBox.Checked;
      Change.InsertedDataSuffix = InsertSuffixTextBox.Text;

      if (DeleteCheckBox.Checked && DeleteSuffixTextBox.Text == "")
      {
        MessageBox.Show("Kustutamiste sufiks ei tohi olla tühi!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      Change.FindDeletes = DeleteCheckBox.Checked;
      Change.DeletedDataSuffix = DeleteSuffixTextBox.Text;

      Change.InputData.FilterClause = FilterTextBox.Text;

      // Field names are collected in list order from the checked rows only.
      List<string> selAttr = new List<string>();
      foreach (ListViewItem item in AttrListView.Items)
      {
         if (item.Checked) selAttr.Add(item.Text);
      }
      if (selAttr.Count == 0) 
      {
        MessageBox.Show("Atribuudid on valimata!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      InputFeature.FieldNameList = selAttr;

      if (HistoricalFieldSuffixTextBox.Text == "")
      {
        MessageBox.Show("Ajalooliste väljade sufiks ei tohi olla tühi!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      Change.HistoricalAttributeSuffix = HistoricalFieldSuffixTextBox.Text;

      // SelectedIndex is -1 when no item of the key combo is chosen.
      if (KeyAttrCombo.SelectedIndex == -1)
      {
        MessageBox.Show("Võtmeväli on valimata!", "Probleem...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      InputFeature.KeyField = (string)KeyAttrCombo.SelectedItem;
      
      Change.Calculate();
    }

    /// <summary>
    /// MaxDate stops either picker from going past the moment the form loads. Setting the picker
    /// values here raises ValueChanged, which forwards them to Change.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
      StartDatePicker.Value = System.DateTime.Now;
      StartDatePicker.MaxDate = System.DateTime.Now;
      EndDatePicker.Value = System.DateTime.Now;
      EndDatePicker.MaxDate = System.DateTime.Now;
      // Only a date that the user picks counts as selected, not the one set here.
      StartDateSelected = false;
      EndDateSelected = false;
      EndTimeZeroButton.Enabled = false;
      EndDatePicker.Enabled = false;
      // The designer leaves this box unchecked, so checking it raises
      // DefaultVersionCheckBox_CheckedChanged, which disables the end-date controls and sets
      // Change.UseDefaultVersion.
      DefaultVersionCheckBox.Checked = true;
      AttrSelAllButton.Enabled = false;
      AttrClearAllButton.Enabled = false;
      
      FeatureClassLabel.Text = "";
      SpatialFilterLabel.Text = "";
      OutDatabaseLabel.Text = "";

      // The placeholder texts are cleared above and the status line shows the product name and
      // version.
      StatusLabel.Text = Application.ProductName + " ver. " + Application.ProductVersion;
    }

    /// <summary>
    /// Shows a single-select dialog limited to SDE feature classes; a cancelled dialog returns
    /// before anything changes.
    /// </summary>
    private void FeatureClassButton_Click(object sender, EventArgs e)
    {
      IEnumGxObject gxEnum = null;

      IGxObjectFilter gxFilter = new GxFilterSDEFeatureClassesClass();
      IGxDialog gxDialog = new GxDialogClass();

      IGxObjectFilterCollection gxObjectFilterCollection = (IGxObjectFilterCollection)gxDialog;
      gxObjectFilterCollection.AddFilter(gxFilter, true);
      gxDialog.Title = "Vali nähtusklass";
      gxDialog.AllowMultiSelect = false;

      if (!gxDialog.DoModalOpen(0, out gxEnum)) return;

      IGxObject gxObj = gxEnum.Next();
      IGxDataset gxDS = (IGxDataset)gxObj; 
      IFeatureClass ifc = (IFeatureClass)gxDS.Dataset;
      IArchivableObject archiveObject = (IArchivableObject)ifc;
      // Only a class with archiving on is accepted.
      if (!archiveObject.IsArchiving)
      {
        MessageBox.Show(this, "Valitud nähtusklass ei ole arhiveeritav.", "Viga!", 
           MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // The class is stored only after the archiving check, so a rejected class leaves the earlier
      // selection and field lists as they were.
      InputFeature.FeatureClass = ifc;

      IDataset gxDataset = gxDS.Dataset;
      IWorkspace iWS = gxDataset.Workspace;
      // The label shows the connection as SERVER:USER taken from the workspace connection
      // properties.
      string connectionString = (string)iWS.ConnectionProperties.GetProperty("SERVER") + ":" 
                                + (string)iWS.ConnectionProperties.GetProperty("USER");

      string FCName;
      // A class outside a feature dataset shows its full name. Inside one, only the part after the
      // last dot is kept and prefixed with the dataset name as returned, so "A.B" in dataset "D"
      // shows as "D/B".
      if (ifc.FeatureDataset == null) FCName = gxObj.Name; else
      {        
        if (gxObj.Name.Contains(".")) 
        {
          string[] ns = gxObj.Name.Split('.');
          FCName = ns[ns.Length - 1];
        } else FCName = gxObj.Name;
        FCName = ifc.FeatureDataset.Name + "/" + FCName;
      }
      FeatureClassLabel.Text = connectionString + "--" + FCName;
      
      // Get the list of attributes for the selected feature class
      AttrListView.Items.Clear();
      // Every field of the class is listed and checked by default, replacing any earlier list.
      for (int i = 0; i < ifc.Fields.FieldCount; i++)
      {        
        ListViewItem newItem = new ListViewItem(ifc.Fields.get_Field(i).Name);
        newItem.Checked = true;
        AttrListView.Items.Add(newItem);
      }
      AttrListView.Enabled = true;
      KeyAttrCombo.Enabled = true;
      AttrSelAllButton.Enabled = true;
      AttrClearAllButton.Enabled = true;

      KeyAttrCombo.Items.Clear();
      // The key combo preselects the field whose name matches the current InputFeature.KeyField
      // ignoring case; if none matches, index 0, the first field, is chosen.
      int selIndex = 0;
      for (int i = 0; i < ifc.Fields.FieldCount; i++)
      {        
        if (ifc.Fields.get_Field(i).Name.ToUpper() == InputFeature.KeyField.ToUpper()) selIndex = i;
        KeyAttrCombo.Items.Add(ifc.Fields.get_Field(i).Name);
      }
      KeyAttrCombo.SelectedIndex = selIndex;

      // The flag is set only after the lists are filled, so a dialog that is cancelled or rejected
      // leaves it unchanged.
      FeatureClassSelected = true;
    }

    /// <summary>
    /// Lets the user pick a polygon feature class as a spatial filter. Cancelling the dialog
    /// removes any filter chosen before, which is the way to clear it.
    /// </summary>
    private void SpatialFilterButton_Click(object Sender, EventArgs E)
    {
      IEnumGxObject gxEnum = null;
      IGxObjectFilter gxFilter = new GxFilterPolygonFeatureClassesClass();
      IGxDialog gxDialog = new GxDialogClass();
      IGxObjectFilterCollection gxObjectFilterCollection = (IGxObjectFilterCollection)gxDialog;
      gxObjectFilterCollection.AddFilter(gxFilter, true);
      gxDialog.Title = "Vali ruumifilter";
      gxDialog.AllowMultiSelect = false;
      if (!gxDialog.DoModalOpen(0, out gxEnum))
      {
        SpatialFilterLabel.Text = "";
        InputFeature.SpatialFilterFC = null;
        return;
      }
      IGxObject gxObj = gxEnum.Next();
      IGxDataset gxDS = (IGxDataset)gxObj; 
      IFeatureClass ifc = (IFeatureClass)gxDS.Dataset;
      InputFeature.SpatialFilterFC = ifc;
      IDataset gxDataset = gxDS.Dataset;
      IWorkspace iWS = gxDataset.Workspace;
      // The label path joins the workspace path, the feature dataset name if there is one, and the
      // class name.
      if (ifc.FeatureDataset == null) SpatialFilterLabel.Text = Path.Combine(iWS.PathName, gxObj.Name);
      else SpatialFilterLabel.Text = Path.Combine(Path.Combine(iWS.PathName, ifc.FeatureDataset.Name), gxObj.Name);
    }

    /// <summary>
    /// Each value change is forwarded to Change.StartDate straight away.
    /// </summary>
    private void StartDatePicker_ValueChanged(object Sender, EventArgs E)
    {
      if (((DateTimePicker)Sender).Value != System.DateTime.Now) StartDateSelected = true;
      Change.StartDate = ((DateTimePicker)Sender).Value;
    }

    private void EndDatePicker_ValueChanged(object sender, EventArgs e)
    {
      if (((DateTimePicker)sender).Value != System.DateTime.Now) EndDateSelected = true;
      Change.EndDate = ((DateTimePicker)sender).Value;
    }

    /// <summary>
    /// Keeps the date and sets the time to midnight, so 14 Jan 2011 12:00 becomes 14 Jan 2011 0:00;
    /// the assignment raises ValueChanged, which forwards the new value to Change.
    /// </summary>
    private void StartTimeZeroButton_Click(object sender, EventArgs e)
    {
      DateTime bt = StartDatePicker.Value;
      StartDatePicker.Value = new System.DateTime(bt.Year, bt.Month, bt.Day, 0, 0, 0);
    }

    /// <summary>
    /// Same as the start button, for the end picker.
    /// </summary>
    private void EndTimeZeroButton_Click(object sender, EventArgs e)
    {
      DateTime bt = EndDatePicker.Value;
      EndDatePicker.Value = new System.DateTime(bt.Year, bt.Month, bt.Day, 0, 0, 0);
    }

    /// <summary>
    /// Checks every attribute row; CalculateButton_Click later reads these checks.
    /// </summary>
    private void AttrSelAllButton_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item in AttrListView.Items)
      {
         item.Checked = true;
      }
    }

    /// <summary>
    /// Unchecks every row; starting a run with none checked is refused.
    /// </summary>
    private void AttrClearAllButton_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item in AttrListView.Items)
      {
         item.Checked = false;
      }
    }

    /// <summary>
    /// A save dialog with a file geodatabase filter supplies a folder and a name rather than an
    /// existing item; a cancelled dialog changes nothing.
    /// </summary>
    private void OutDatabasesButton_Click(object sender, EventArgs e)
    {
      IGxObjectFilter gxFilter = new GxFilterFileGeodatabasesClass();
      IGxDialog gxDialog = new GxDialogClass();
      IGxObjectFilterCollection gxObjectFilterCollection = (IGxObjectFilterCollection)gxDialog;

      gxObjectFilterCollection.AddFilter(gxFilter, true);
      gxDialog.Title = "Vali andmebaas";

      if (!gxDialog.DoModalSave(0)) return;

      OutDatabaseLabel.Text = gxDialog.FinalLocation.FullName + "\\" + gxDialog.Name;
      OutDatabaseSelected = true;
      Change.OutDBName = gxDialog.Name;
      // The path keeps a trailing backslash, so for folder F and name N the label shows F\N and
      // OutDBPath plus OutDBName join to the same string.
      Change.OutDBPath = gxDialog.FinalLocation.FullName + @"\";

    }

    /// <summary>
    /// Each suffix box is enabled only while its change kind is checked.
    /// </summary>
    private void UpdateCheckBox_CheckedChanged(object Sender, EventArgs E)
    {
      UpdateSuffixTextBox.Enabled = ((CheckBox)Sender).Checked;
    }

    private void DeleteCheckBox_CheckedChanged(object Sender, EventArgs E)
    {
      DeleteSuffixTextBox.Enabled = ((CheckBox)Sender).Checked;
    }

    private void InsertCheckBox_CheckedChanged(object Sender, EventArgs E)
    {
      InsertSuffixTextBox.Enabled = ((CheckBox)Sender).Checked;
    }

    /// <summary>
    /// While checked, the end-date controls are disabled and Change is told to use the default
    /// version in place of an end date.
    /// </summary>
    private void DefaultVersionCheckBox_CheckedChanged(object Sender, EventArgs E)
    {
      if (((CheckBox)Sender).Checked) 
      {
        EndDatePicker.Enabled = false;
        EndTimeZeroButton.Enabled = false;
      } else 
      {
        EndDatePicker.Enabled = true;
        EndTimeZeroButton.Enabled = true;
      }
      Change.UseDefaultVersion = ((CheckBox)Sender).Checked;
    }
  }
}
