namespace SDEChanges
{
  partial class MainForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.CalculateButton = new System.Windows.Forms.Button();
      this.StartDatePicker = new System.Windows.Forms.DateTimePicker();
      this.CLabel = new System.Windows.Forms.Label();
      this.ExitButton = new System.Windows.Forms.Button();
      this.FeatureClassButton = new System.Windows.Forms.Button();
      this.FeatureClassLabel = new System.Windows.Forms.Label();
      this.StartDateLabel = new System.Windows.Forms.Label();
      this.StartTimeZeroButton = new System.Windows.Forms.Button();
      this.AttrSelAllButton = new System.Windows.Forms.Button();
      this.AttrClearAllButton = new System.Windows.Forms.Button();
      this.AttrListView = new System.Windows.Forms.ListView();
      this.AttrName = new System.Windows.Forms.ColumnHeader();
      this.KeyAttrCombo = new System.Windows.Forms.ComboBox();
      this.KeyLabel = new System.Windows.Forms.Label();
      this.OutDatabaseButton = new System.Windows.Forms.Button();
      this.StatusStrip = new System.Windows.Forms.StatusStrip();
      this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.HistoricalFieldSuffixTextBox = new System.Windows.Forms.TextBox();
      this.FeatureGroupBox = new System.Windows.Forms.GroupBox();
      this.FieldLabel = new System.Windows.Forms.Label();
      this.UpdateCheckBox = new System.Windows.Forms.CheckBox();
      this.DeleteCheckBox = new System.Windows.Forms.CheckBox();
      this.InsertCheckBox = new System.Windows.Forms.CheckBox();
      this.ChangeLabel = new System.Windows.Forms.Label();
      this.ChangesGroupBox = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.DefaultVersionCheckBox = new System.Windows.Forms.CheckBox();
      this.EndTimeZeroButton = new System.Windows.Forms.Button();
      this.EndDatePicker = new System.Windows.Forms.DateTimePicker();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.HistoricalFieldSuffixLabel = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.InsertSuffixTextBox = new System.Windows.Forms.TextBox();
      this.DeleteSuffixTextBox = new System.Windows.Forms.TextBox();
      this.UpdateSuffixTextBox = new System.Windows.Forms.TextBox();
      this.OutputGroupBox = new System.Windows.Forms.GroupBox();
      this.OutDatabaseLabel = new System.Windows.Forms.Label();
      this.Sisend = new System.Windows.Forms.GroupBox();
      this.SpatialFilterLabel = new System.Windows.Forms.Label();
      this.SpatialFilterButton = new System.Windows.Forms.Button();
      this.FilterLabel = new System.Windows.Forms.Label();
      this.FilterTextBox = new System.Windows.Forms.TextBox();
      this.StatusStrip.SuspendLayout();
      this.FeatureGroupBox.SuspendLayout();
      this.ChangesGroupBox.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.OutputGroupBox.SuspendLayout();
      this.Sisend.SuspendLayout();
      this.SuspendLayout();
      // 
      // CalculateButton
      // 
      this.CalculateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.CalculateButton.AutoSize = true;
      this.CalculateButton.Location = new System.Drawing.Point(188, 523);
      this.CalculateButton.Name = "CalculateButton";
      this.CalculateButton.Size = new System.Drawing.Size(100, 25);
      this.CalculateButton.TabIndex = 51;
      this.CalculateButton.Text = "Leia muutused";
      this.CalculateButton.UseVisualStyleBackColor = true;
      this.CalculateButton.Click += new System.EventHandler(this.CalculateButton_Click);
      // 
      // StartDatePicker
      // 
      this.StartDatePicker.AllowDrop = true;
      this.StartDatePicker.CustomFormat = "d MMM yyyy H:mm";
      this.StartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.StartDatePicker.Location = new System.Drawing.Point(45, 18);
      this.StartDatePicker.Name = "StartDatePicker";
      this.StartDatePicker.Size = new System.Drawing.Size(140, 20);
      this.StartDatePicker.TabIndex = 1;
      this.StartDatePicker.Value = new System.DateTime(2011, 1, 14, 12, 0, 0, 0);
      this.StartDatePicker.ValueChanged += new System.EventHandler(this.StartDatePicker_ValueChanged);
      // 
      // CLabel
      // 
      this.CLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.CLabel.Location = new System.Drawing.Point(269, 561);
      this.CLabel.Name = "CLabel";
      this.CLabel.Size = new System.Drawing.Size(81, 25);
      this.CLabel.TabIndex = 0;
      this.CLabel.Text = "Quadaza 2013";
      this.CLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // ExitButton
      // 
      this.ExitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.ExitButton.AutoSize = true;
      this.ExitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ExitButton.Location = new System.Drawing.Point(330, 523);
      this.ExitButton.Name = "ExitButton";
      this.ExitButton.Size = new System.Drawing.Size(100, 25);
      this.ExitButton.TabIndex = 52;
      this.ExitButton.Text = "Välju";
      this.ExitButton.UseVisualStyleBackColor = true;
      this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
      // 
      // FeatureClassButton
      // 
      this.FeatureClassButton.Location = new System.Drawing.Point(5, 15);
      this.FeatureClassButton.Name = "FeatureClassButton";
      this.FeatureClassButton.Size = new System.Drawing.Size(100, 25);
      this.FeatureClassButton.TabIndex = 1;
      this.FeatureClassButton.Text = "Vali nähtusklass";
      this.FeatureClassButton.UseVisualStyleBackColor = true;
      this.FeatureClassButton.Click += new System.EventHandler(this.FeatureClassButton_Click);
      // 
      // FeatureClassLabel
      // 
      this.FeatureClassLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.FeatureClassLabel.Location = new System.Drawing.Point(110, 15);
      this.FeatureClassLabel.Name = "FeatureClassLabel";
      this.FeatureClassLabel.Size = new System.Drawing.Size(493, 25);
      this.FeatureClassLabel.TabIndex = 0;
      this.FeatureClassLabel.Text = "LABEL!";
      this.FeatureClassLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // StartDateLabel
      // 
      this.StartDateLabel.Location = new System.Drawing.Point(5, 16);
      this.StartDateLabel.Name = "StartDateLabel";
      this.StartDateLabel.Size = new System.Drawing.Size(40, 25);
      this.StartDateLabel.TabIndex = 3;
      this.StartDateLabel.Text = "Alates:";
      this.StartDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // StartTimeZeroButton
      // 
      this.StartTimeZeroButton.Location = new System.Drawing.Point(197, 16);
      this.StartTimeZeroButton.Name = "StartTimeZeroButton";
      this.StartTimeZeroButton.Size = new System.Drawing.Size(100, 25);
      this.StartTimeZeroButton.TabIndex = 2;
      this.StartTimeZeroButton.Text = "Kell nulli";
      this.StartTimeZeroButton.UseVisualStyleBackColor = true;
      this.StartTimeZeroButton.Click += new System.EventHandler(this.StartTimeZeroButton_Click);
      // 
      // AttrSelAllButton
      // 
      this.AttrSelAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.AttrSelAllButton.Enabled = false;
      this.AttrSelAllButton.Location = new System.Drawing.Point(34, 317);
      this.AttrSelAllButton.Name = "AttrSelAllButton";
      this.AttrSelAllButton.Size = new System.Drawing.Size(100, 25);
      this.AttrSelAllButton.TabIndex = 12;
      this.AttrSelAllButton.Text = "Vali kõik";
      this.AttrSelAllButton.UseVisualStyleBackColor = true;
      this.AttrSelAllButton.Click += new System.EventHandler(this.AttrSelAllButton_Click);
      // 
      // AttrClearAllButton
      // 
      this.AttrClearAllButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.AttrClearAllButton.Enabled = false;
      this.AttrClearAllButton.Location = new System.Drawing.Point(166, 317);
      this.AttrClearAllButton.Name = "AttrClearAllButton";
      this.AttrClearAllButton.Size = new System.Drawing.Size(100, 25);
      this.AttrClearAllButton.TabIndex = 13;
      this.AttrClearAllButton.Text = "Puhasta kõik";
      this.AttrClearAllButton.UseVisualStyleBackColor = true;
      this.AttrClearAllButton.Click += new System.EventHandler(this.AttrClearAllButton_Click);
      // 
      // AttrListView
      // 
      this.AttrListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.AttrListView.CheckBoxes = true;
      this.AttrListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.AttrName});
      this.AttrListView.Enabled = false;
      this.AttrListView.FullRowSelect = true;
      this.AttrListView.Location = new System.Drawing.Point(5, 75);
      this.AttrListView.Name = "AttrListView";
      this.AttrListView.Size = new System.Drawing.Size(290, 236);
      this.AttrListView.TabIndex = 11;
      this.AttrListView.UseCompatibleStateImageBehavior = false;
      this.AttrListView.View = System.Windows.Forms.View.Details;
      // 
      // AttrName
      // 
      this.AttrName.Text = "Atribuut";
      this.AttrName.Width = 285;
      // 
      // KeyAttrCombo
      // 
      this.KeyAttrCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.KeyAttrCombo.Enabled = false;
      this.KeyAttrCombo.FormattingEnabled = true;
      this.KeyAttrCombo.Location = new System.Drawing.Point(70, 18);
      this.KeyAttrCombo.Name = "KeyAttrCombo";
      this.KeyAttrCombo.Size = new System.Drawing.Size(225, 21);
      this.KeyAttrCombo.TabIndex = 10;
      // 
      // KeyLabel
      // 
      this.KeyLabel.Location = new System.Drawing.Point(5, 18);
      this.KeyLabel.Name = "KeyLabel";
      this.KeyLabel.Size = new System.Drawing.Size(60, 21);
      this.KeyLabel.TabIndex = 0;
      this.KeyLabel.Text = "Võtmeväli:";
      this.KeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // OutDatabaseButton
      // 
      this.OutDatabaseButton.Location = new System.Drawing.Point(5, 17);
      this.OutDatabaseButton.Name = "OutDatabaseButton";
      this.OutDatabaseButton.Size = new System.Drawing.Size(100, 25);
      this.OutDatabaseButton.TabIndex = 41;
      this.OutDatabaseButton.Text = "Vali andmebaas";
      this.OutDatabaseButton.UseVisualStyleBackColor = true;
      this.OutDatabaseButton.Click += new System.EventHandler(this.OutDatabasesButton_Click);
      // 
      // StatusStrip
      // 
      this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.ProgressBar});
      this.StatusStrip.Location = new System.Drawing.Point(0, 590);
      this.StatusStrip.Name = "StatusStrip";
      this.StatusStrip.Size = new System.Drawing.Size(619, 22);
      this.StatusStrip.TabIndex = 0;
      this.StatusStrip.Text = "statusStrip1";
      // 
      // StatusLabel
      // 
      this.StatusLabel.Name = "StatusLabel";
      this.StatusLabel.Size = new System.Drawing.Size(402, 17);
      this.StatusLabel.Spring = true;
      this.StatusLabel.Text = "SDEMuutused";
      this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ProgressBar
      // 
      this.ProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.ProgressBar.Name = "ProgressBar";
      this.ProgressBar.Size = new System.Drawing.Size(200, 16);
      this.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      // 
      // HistoricalFieldSuffixTextBox
      // 
      this.HistoricalFieldSuffixTextBox.Location = new System.Drawing.Point(135, 297);
      this.HistoricalFieldSuffixTextBox.Name = "HistoricalFieldSuffixTextBox";
      this.HistoricalFieldSuffixTextBox.Size = new System.Drawing.Size(155, 20);
      this.HistoricalFieldSuffixTextBox.TabIndex = 5;
      // 
      // FeatureGroupBox
      // 
      this.FeatureGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.FeatureGroupBox.Controls.Add(this.FieldLabel);
      this.FeatureGroupBox.Controls.Add(this.KeyAttrCombo);
      this.FeatureGroupBox.Controls.Add(this.AttrListView);
      this.FeatureGroupBox.Controls.Add(this.KeyLabel);
      this.FeatureGroupBox.Controls.Add(this.AttrClearAllButton);
      this.FeatureGroupBox.Controls.Add(this.AttrSelAllButton);
      this.FeatureGroupBox.Location = new System.Drawing.Point(5, 105);
      this.FeatureGroupBox.Name = "FeatureGroupBox";
      this.FeatureGroupBox.Size = new System.Drawing.Size(300, 347);
      this.FeatureGroupBox.TabIndex = 1;
      this.FeatureGroupBox.TabStop = false;
      this.FeatureGroupBox.Text = "Andmeväljad";
      // 
      // FieldLabel
      // 
      this.FieldLabel.Location = new System.Drawing.Point(5, 50);
      this.FieldLabel.Name = "FieldLabel";
      this.FieldLabel.Size = new System.Drawing.Size(163, 25);
      this.FieldLabel.TabIndex = 0;
      this.FieldLabel.Text = "Väljad, millel muutusi otsitakse:";
      this.FieldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // UpdateCheckBox
      // 
      this.UpdateCheckBox.Checked = true;
      this.UpdateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.UpdateCheckBox.Location = new System.Drawing.Point(0, 9);
      this.UpdateCheckBox.Name = "UpdateCheckBox";
      this.UpdateCheckBox.Size = new System.Drawing.Size(90, 20);
      this.UpdateCheckBox.TabIndex = 31;
      this.UpdateCheckBox.Text = "muudetud";
      this.UpdateCheckBox.UseVisualStyleBackColor = true;
      this.UpdateCheckBox.CheckedChanged += new System.EventHandler(this.UpdateCheckBox_CheckedChanged);
      // 
      // DeleteCheckBox
      // 
      this.DeleteCheckBox.Location = new System.Drawing.Point(0, 34);
      this.DeleteCheckBox.Name = "DeleteCheckBox";
      this.DeleteCheckBox.Size = new System.Drawing.Size(90, 20);
      this.DeleteCheckBox.TabIndex = 33;
      this.DeleteCheckBox.Text = "kustutatud";
      this.DeleteCheckBox.UseVisualStyleBackColor = true;
      this.DeleteCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
      // 
      // InsertCheckBox
      // 
      this.InsertCheckBox.Location = new System.Drawing.Point(0, 59);
      this.InsertCheckBox.Name = "InsertCheckBox";
      this.InsertCheckBox.Size = new System.Drawing.Size(90, 20);
      this.InsertCheckBox.TabIndex = 35;
      this.InsertCheckBox.Text = "lisatud";
      this.InsertCheckBox.UseVisualStyleBackColor = true;
      this.InsertCheckBox.CheckedChanged += new System.EventHandler(this.InsertCheckBox_CheckedChanged);
      // 
      // ChangeLabel
      // 
      this.ChangeLabel.Location = new System.Drawing.Point(5, 144);
      this.ChangeLabel.Name = "ChangeLabel";
      this.ChangeLabel.Size = new System.Drawing.Size(125, 25);
      this.ChangeLabel.TabIndex = 4;
      this.ChangeLabel.Text = "Leia objektid, mis on:";
      this.ChangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ChangesGroupBox
      // 
      this.ChangesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ChangesGroupBox.Controls.Add(this.label3);
      this.ChangesGroupBox.Controls.Add(this.panel2);
      this.ChangesGroupBox.Controls.Add(this.label2);
      this.ChangesGroupBox.Controls.Add(this.label1);
      this.ChangesGroupBox.Controls.Add(this.HistoricalFieldSuffixLabel);
      this.ChangesGroupBox.Controls.Add(this.panel1);
      this.ChangesGroupBox.Controls.Add(this.ChangeLabel);
      this.ChangesGroupBox.Controls.Add(this.HistoricalFieldSuffixTextBox);
      this.ChangesGroupBox.Controls.Add(this.StartTimeZeroButton);
      this.ChangesGroupBox.Controls.Add(this.StartDatePicker);
      this.ChangesGroupBox.Controls.Add(this.StartDateLabel);
      this.ChangesGroupBox.Location = new System.Drawing.Point(310, 105);
      this.ChangesGroupBox.Name = "ChangesGroupBox";
      this.ChangesGroupBox.Size = new System.Drawing.Size(302, 347);
      this.ChangesGroupBox.TabIndex = 2;
      this.ChangesGroupBox.TabStop = false;
      this.ChangesGroupBox.Text = "Muutused";
      // 
      // label3
      // 
      this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label3.Location = new System.Drawing.Point(10, 284);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(280, 2);
      this.label3.TabIndex = 34;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.DefaultVersionCheckBox);
      this.panel2.Controls.Add(this.EndTimeZeroButton);
      this.panel2.Controls.Add(this.EndDatePicker);
      this.panel2.Location = new System.Drawing.Point(45, 50);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(251, 57);
      this.panel2.TabIndex = 3;
      // 
      // DefaultVersionCheckBox
      // 
      this.DefaultVersionCheckBox.AutoSize = true;
      this.DefaultVersionCheckBox.Location = new System.Drawing.Point(0, 7);
      this.DefaultVersionCheckBox.Name = "DefaultVersionCheckBox";
      this.DefaultVersionCheckBox.Size = new System.Drawing.Size(113, 17);
      this.DefaultVersionCheckBox.TabIndex = 0;
      this.DefaultVersionCheckBox.Text = "käesoleva hetkeni";
      this.DefaultVersionCheckBox.UseVisualStyleBackColor = true;
      this.DefaultVersionCheckBox.CheckedChanged += new System.EventHandler(this.DefaultVersionCheckBox_CheckedChanged);
      // 
      // EndTimeZeroButton
      // 
      this.EndTimeZeroButton.Location = new System.Drawing.Point(152, 29);
      this.EndTimeZeroButton.Name = "EndTimeZeroButton";
      this.EndTimeZeroButton.Size = new System.Drawing.Size(100, 25);
      this.EndTimeZeroButton.TabIndex = 2;
      this.EndTimeZeroButton.Text = "Kell nulli";
      this.EndTimeZeroButton.UseVisualStyleBackColor = true;
      this.EndTimeZeroButton.Click += new System.EventHandler(this.EndTimeZeroButton_Click);
      // 
      // EndDatePicker
      // 
      this.EndDatePicker.AllowDrop = true;
      this.EndDatePicker.CustomFormat = "d MMM yyyy H:mm";
      this.EndDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.EndDatePicker.Location = new System.Drawing.Point(0, 29);
      this.EndDatePicker.Name = "EndDatePicker";
      this.EndDatePicker.Size = new System.Drawing.Size(140, 20);
      this.EndDatePicker.TabIndex = 1;
      this.EndDatePicker.Value = new System.DateTime(2011, 1, 14, 12, 0, 0, 0);
      this.EndDatePicker.ValueChanged += new System.EventHandler(this.EndDatePicker_ValueChanged);
      // 
      // label2
      // 
      this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label2.Location = new System.Drawing.Point(10, 120);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(280, 2);
      this.label2.TabIndex = 31;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(5, 66);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(40, 25);
      this.label1.TabIndex = 28;
      this.label1.Text = "Kuni:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // HistoricalFieldSuffixLabel
      // 
      this.HistoricalFieldSuffixLabel.Location = new System.Drawing.Point(5, 300);
      this.HistoricalFieldSuffixLabel.Name = "HistoricalFieldSuffixLabel";
      this.HistoricalFieldSuffixLabel.Size = new System.Drawing.Size(125, 16);
      this.HistoricalFieldSuffixLabel.TabIndex = 0;
      this.HistoricalFieldSuffixLabel.Text = "Ajalooliste väljade sufiks:";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.InsertSuffixTextBox);
      this.panel1.Controls.Add(this.DeleteSuffixTextBox);
      this.panel1.Controls.Add(this.UpdateSuffixTextBox);
      this.panel1.Controls.Add(this.DeleteCheckBox);
      this.panel1.Controls.Add(this.InsertCheckBox);
      this.panel1.Controls.Add(this.UpdateCheckBox);
      this.panel1.Location = new System.Drawing.Point(30, 169);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(265, 90);
      this.panel1.TabIndex = 4;
      // 
      // InsertSuffixTextBox
      // 
      this.InsertSuffixTextBox.Enabled = false;
      this.InsertSuffixTextBox.Location = new System.Drawing.Point(105, 59);
      this.InsertSuffixTextBox.Name = "InsertSuffixTextBox";
      this.InsertSuffixTextBox.Size = new System.Drawing.Size(155, 20);
      this.InsertSuffixTextBox.TabIndex = 36;
      // 
      // DeleteSuffixTextBox
      // 
      this.DeleteSuffixTextBox.Enabled = false;
      this.DeleteSuffixTextBox.Location = new System.Drawing.Point(105, 34);
      this.DeleteSuffixTextBox.Name = "DeleteSuffixTextBox";
      this.DeleteSuffixTextBox.Size = new System.Drawing.Size(155, 20);
      this.DeleteSuffixTextBox.TabIndex = 34;
      // 
      // UpdateSuffixTextBox
      // 
      this.UpdateSuffixTextBox.Location = new System.Drawing.Point(105, 9);
      this.UpdateSuffixTextBox.Name = "UpdateSuffixTextBox";
      this.UpdateSuffixTextBox.Size = new System.Drawing.Size(155, 20);
      this.UpdateSuffixTextBox.TabIndex = 32;
      // 
      // OutputGroupBox
      // 
      this.OutputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.OutputGroupBox.Controls.Add(this.OutDatabaseLabel);
      this.OutputGroupBox.Controls.Add(this.OutDatabaseButton);
      this.OutputGroupBox.Location = new System.Drawing.Point(5, 451);
      this.OutputGroupBox.Name = "OutputGroupBox";
      this.OutputGroupBox.Size = new System.Drawing.Size(607, 50);
      this.OutputGroupBox.TabIndex = 3;
      this.OutputGroupBox.TabStop = false;
      this.OutputGroupBox.Text = "Väljund";
      // 
      // OutDatabaseLabel
      // 
      this.OutDatabaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.OutDatabaseLabel.Location = new System.Drawing.Point(108, 17);
      this.OutDatabaseLabel.Name = "OutDatabaseLabel";
      this.OutDatabaseLabel.Size = new System.Drawing.Size(492, 25);
      this.OutDatabaseLabel.TabIndex = 0;
      this.OutDatabaseLabel.Text = "LABEL!";
      this.OutDatabaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // Sisend
      // 
      this.Sisend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.Sisend.Controls.Add(this.SpatialFilterLabel);
      this.Sisend.Controls.Add(this.SpatialFilterButton);
      this.Sisend.Controls.Add(this.FilterLabel);
      this.Sisend.Controls.Add(this.FilterTextBox);
      this.Sisend.Controls.Add(this.FeatureClassButton);
      this.Sisend.Controls.Add(this.FeatureClassLabel);
      this.Sisend.Location = new System.Drawing.Point(5, 5);
      this.Sisend.Name = "Sisend";
      this.Sisend.Size = new System.Drawing.Size(607, 100);
      this.Sisend.TabIndex = 0;
      this.Sisend.TabStop = false;
      this.Sisend.Text = "Sisend";
      // 
      // SpatialFilterLabel
      // 
      this.SpatialFilterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.SpatialFilterLabel.Location = new System.Drawing.Point(110, 70);
      this.SpatialFilterLabel.Name = "SpatialFilterLabel";
      this.SpatialFilterLabel.Size = new System.Drawing.Size(493, 25);
      this.SpatialFilterLabel.TabIndex = 7;
      this.SpatialFilterLabel.Text = "LABEL!";
      this.SpatialFilterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SpatialFilterButton
      // 
      this.SpatialFilterButton.Location = new System.Drawing.Point(5, 70);
      this.SpatialFilterButton.Name = "SpatialFilterButton";
      this.SpatialFilterButton.Size = new System.Drawing.Size(100, 25);
      this.SpatialFilterButton.TabIndex = 3;
      this.SpatialFilterButton.Text = "Vali ruumifilter";
      this.SpatialFilterButton.UseVisualStyleBackColor = true;
      this.SpatialFilterButton.Click += new System.EventHandler(this.SpatialFilterButton_Click);
      // 
      // FilterLabel
      // 
      this.FilterLabel.Location = new System.Drawing.Point(2, 48);
      this.FilterLabel.Name = "FilterLabel";
      this.FilterLabel.Size = new System.Drawing.Size(80, 20);
      this.FilterLabel.TabIndex = 0;
      this.FilterLabel.Text = "Tärkfilter:";
      // 
      // FilterTextBox
      // 
      this.FilterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.FilterTextBox.Location = new System.Drawing.Point(110, 45);
      this.FilterTextBox.Name = "FilterTextBox";
      this.FilterTextBox.Size = new System.Drawing.Size(493, 20);
      this.FilterTextBox.TabIndex = 2;
      // 
      // MainForm
      // 
      this.AcceptButton = this.CalculateButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.ExitButton;
      this.ClientSize = new System.Drawing.Size(619, 612);
      this.Controls.Add(this.Sisend);
      this.Controls.Add(this.OutputGroupBox);
      this.Controls.Add(this.ChangesGroupBox);
      this.Controls.Add(this.FeatureGroupBox);
      this.Controls.Add(this.StatusStrip);
      this.Controls.Add(this.ExitButton);
      this.Controls.Add(this.CLabel);
      this.Controls.Add(this.CalculateButton);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(635, 650);
      this.Name = "MainForm";
      this.Text = "SDEMuutused";
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.StatusStrip.ResumeLayout(false);
      this.StatusStrip.PerformLayout();
      this.FeatureGroupBox.ResumeLayout(false);
      this.ChangesGroupBox.ResumeLayout(false);
      this.ChangesGroupBox.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.OutputGroupBox.ResumeLayout(false);
      this.Sisend.ResumeLayout(false);
      this.Sisend.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button CalculateButton;
    private System.Windows.Forms.DateTimePicker StartDatePicker;
    private System.Windows.Forms.Label CLabel;
    private System.Windows.Forms.Button ExitButton;
    private System.Windows.Forms.Button FeatureClassButton;
    private System.Windows.Forms.Label FeatureClassLabel;
    System.Windows.Forms.Label StartDateLabel;
    private System.Windows.Forms.Button StartTimeZeroButton;
    private System.Windows.Forms.Button AttrSelAllButton;
    private System.Windows.Forms.Button AttrClearAllButton;

    private System.Windows.Forms.ListView AttrListView;
    private System.Windows.Forms.ColumnHeader AttrName;
    private System.Windows.Forms.ComboBox KeyAttrCombo;
    private System.Windows.Forms.Label KeyLabel;
    private System.Windows.Forms.Button OutDatabaseButton;
    private System.Windows.Forms.StatusStrip StatusStrip;
    private System.Windows.Forms.TextBox HistoricalFieldSuffixTextBox;
    private System.Windows.Forms.GroupBox FeatureGroupBox;
    private System.Windows.Forms.Label FieldLabel;
    private System.Windows.Forms.CheckBox UpdateCheckBox;
    private System.Windows.Forms.CheckBox DeleteCheckBox;
    private System.Windows.Forms.CheckBox InsertCheckBox;
    private System.Windows.Forms.Label ChangeLabel;
    private System.Windows.Forms.GroupBox ChangesGroupBox;
    private System.Windows.Forms.GroupBox OutputGroupBox;
    private System.Windows.Forms.Panel panel1;
    public System.Windows.Forms.ToolStripStatusLabel StatusLabel;
    public System.Windows.Forms.ToolStripProgressBar ProgressBar;
    private System.Windows.Forms.GroupBox Sisend;
    private System.Windows.Forms.Label OutDatabaseLabel;
    private System.Windows.Forms.TextBox InsertSuffixTextBox;
    private System.Windows.Forms.TextBox DeleteSuffixTextBox;
    private System.Windows.Forms.TextBox UpdateSuffixTextBox;
    private System.Windows.Forms.Label HistoricalFieldSuffixLabel;
    private System.Windows.Forms.Label FilterLabel;
    private System.Windows.Forms.TextBox FilterTextBox;
    private System.Windows.Forms.DateTimePicker EndDatePicker;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button EndTimeZeroButton;
    private System.Windows.Forms.CheckBox DefaultVersionCheckBox;
    private System.Windows.Forms.Panel panel2;    
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label SpatialFilterLabel;
    private System.Windows.Forms.Button SpatialFilterButton;
  }
}
