/*
 * Finds the features of a versioned geodatabase feature class that were updated, inserted or
 * deleted between a start-date historical marker and either the default marker or an end-date
 * marker, and copies them into new feature classes in a file or personal geodatabase. Calculate
 * checks the settings, then for each change type that is switched on calls FindChanges to collect
 * object IDs from a difference cursor, and passes them to ExportChanges, which builds the output
 * class and copies the selected fields. FindChanges leaves the two opened version tables in
 * NewTable and OldTable, and ExportChanges reads rows from them, so it must run after FindChanges
 * for the same settings. Updated features get paired columns for the new and the old value, and
 * their shape column becomes a two-character geometry comparison code. Progress and status go to
 * the main form's progress bar and status label, with Application.DoEvents calls to keep the form
 * responsive during long loops.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Linq;

namespace SDEChanges 
{    
    /// <summary>
    /// Caller sets the public fields (dates, flags, suffixes, output database) after construction
    /// and then calls Calculate.
    /// </summary>
    public class Changes 
    {
        /// <summary>
        /// Source feature class description. Calculate needs WSpace and FCName to be non-null, and
        /// the export reads KeyField, FieldNameList, FieldList and FeatureClass from it.
        /// </summary>
        public FeatureData InputData;

        /// <summary>
        /// Owner of the progress bar, the status label and the message boxes used throughout.
        /// </summary>
        private MainForm AppMainForm;
        /// <summary>
        /// Table opened from the target (newer) version by FindChanges. ExportChanges reads updated
        /// and inserted rows from it.
        /// </summary>
        private ITable NewTable;
        /// <summary>
        /// Table opened from the start-date version by FindChanges. ExportChanges reads deleted
        /// rows, and the old side of updated rows, from it.
        /// </summary>
        private ITable OldTable;

        /// <summary>
        /// DateTime.MinValue means not chosen, and Calculate refuses to run in that case.
        /// </summary>
        public DateTime StartDate;
        /// <summary>
        /// Only used to find the target marker when UseDefaultVersion is false.
        /// </summary>
        public DateTime EndDate;
        /// <summary>
        /// When true, the target is the workspace's default marker, so changes are measured up to
        /// the current state.
        /// </summary>
        public bool UseDefaultVersion;

        /// <summary>
        /// Must end in ".gdb" (file geodatabase) or ".mdb" (personal geodatabase), otherwise
        /// CreateWorkspace rejects it.
        /// </summary>
        public string OutDBName;     
        /// <summary>
        /// Passed to the factory's Create as the folder, and concatenated directly with OutDBName
        /// for the open fallback, so it should end with a path separator.
        /// </summary>
        public string OutDBPath;
        
        /// <summary>
        /// Appended to the normalized field name for old-value columns in update output, e.g.
        /// "NIMI" becomes "NIMI_vana".
        /// </summary>
        public string HistoricalAttributeSuffix;
        /// <summary>
        /// Each of these three flags that is true adds one find-and-export pass to Calculate. All
        /// three start false.
        /// </summary>
        public bool FindUpdates;
        public bool FindInserts;
        public bool FindDeletes;

        /// <summary>
        /// These suffixes are appended to the unqualified source class name to name each output
        /// class, e.g. "ROADS" becomes "ROADS_muudetud".
        /// </summary>
        public string UpdatedDataSuffix;
        public string InsertedDataSuffix;
        public string DeletedDataSuffix;

        /// <summary>
        /// Sets the defaults. The output database name stays null, so it must be set before
        /// anything can be exported.
        /// </summary>
        public Changes(MainForm MainFrm, FeatureData InputFC)
        {
            this.AppMainForm = MainFrm;
            this.InputData = InputFC;
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
            UseDefaultVersion = true;
            NewTable = null;
            OldTable = null;
            HistoricalAttributeSuffix = "_vana";
            UpdatedDataSuffix = "_muudetud";
            InsertedDataSuffix = "_lisatud";
            DeletedDataSuffix = "_kustutatud";
            OutDBName = null;
            OutDBPath = null;
        }

        /// <summary>
        /// Runs the whole comparison. It returns early with an error box if no feature class or
        /// start date is set, or if the start and end dates are equal, and otherwise runs the
        /// update, insert and delete passes in that order.
        /// </summary>
        public void Calculate()
        {
            List<int> OIDList;
            int ChangeCount = 0;
            int InsertCount = 0;
            int DeleteCount = 0;

            // Wall-clock start, used for the elapsed time in the final status message.
            DateTime StartTime = DateTime.Now;
            Cursor.Current = Cursors.WaitCursor;

            if (InputData == null || InputData.WSpace == null || InputData.FCName == null) 
            {
                ErrorMessage("Nähtusklass pole valitud!");
                return;
            }
            if (StartDate == DateTime.MinValue)
            {
                ErrorMessage("Perioodi algusaeg pole valitud!");
                return;
            }
            // Only equality is tested, so an EndDate left at MinValue passes this check when the
            // default version is used.
            if (StartDate == EndDate)
            {
                ErrorMessage("Perioodi alg- ja lõppaeg on võrdsed!");
                return;
            }
            InputData.GetFieldInfo();

            // Each pass resets the bar and exports only when FindChanges returned a list. A null
            // list means nothing was found or the search failed.
            if (FindUpdates)
            {
                StatusMsg("Muudetud objektide leidmine...");
                AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                OIDList = this.FindChanges(ChangeType.Update);
                if (OIDList != null)
                {
                    AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                    // ExportChanges returns -1 on failure, and the > 0 tests below leave such a
                    // count out of the message.
                    ChangeCount = ExportChanges(NormalizeOutputClassName(InputData.FCName, UpdatedDataSuffix), OIDList, ChangeType.Update);
                }
            }
            if (FindInserts)
            {
                StatusMsg("Lisatud objektide leidmine...");
                AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                OIDList = this.FindChanges(ChangeType.Insert);
                if (OIDList != null)
                {
                    AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                    InsertCount = ExportChanges(NormalizeOutputClassName(InputData.FCName, InsertedDataSuffix), OIDList, ChangeType.Insert);
                }
            }
            if (FindDeletes)
            {
                StatusMsg("Kustutatud objektide leidmine...");
                AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                OIDList = this.FindChanges(ChangeType.Delete);
                if (OIDList != null)
                {
                    AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                    DeleteCount = ExportChanges(NormalizeOutputClassName(InputData.FCName, DeletedDataSuffix), OIDList, ChangeType.Delete);
                }
            }

            // Each non-zero count adds a piece ending in ", ", and the trailing separator is
            // trimmed before the message is shown.
            String StatusMessage = "Valmis! Leitud ";
            if (ChangeCount > 0) StatusMessage += String.Format("{0} muudetud, ", ChangeCount);
            if (InsertCount > 0) StatusMessage += String.Format("{0} lisatud, ",  InsertCount);
            if (DeleteCount > 0) StatusMessage += String.Format("{0} kustutatud, ",  DeleteCount);

            // With nothing exported, the status line goes back to the product name and version
            // instead of a result summary.
            if ((ChangeCount + InsertCount + DeleteCount) < 1)
            {
                StatusMsg(String.Format("{0} ver. {1}", Application.ProductName, Application.ProductVersion));
                AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
            }
            else
            {
                TimeSpan ExecTime = DateTime.Now - StartTime;
                // The elapsed TimeSpan is turned into a DateTime only so the HH:mm:ss.f format can
                // be used, e.g. 83.4 s shows as 00:01:23.4. A run over 24 hours would lose its day
                // part in this format.
                DateTime ExecTimeClock = new DateTime(ExecTime.Ticks);
                // Example: "Valmis! Leitud 3 muudetud, 2 lisatud, " is trimmed to "Valmis! Leitud
                // 3 muudetud, 2 lisatud" before the count label and elapsed time are appended.
                StatusMessage = StatusMessage.TrimEnd(new char[] { ',', ' ' }) + String.Format(" objekti, aega kulus {0:HH:mm:ss.f}",  ExecTimeClock);
                StatusMsg(StatusMessage);
                AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Maximum;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns the OIDs of features that differ between the start-date version and the default
        /// version or end-date version, or null when none were found or the search failed.
        /// </summary>
        public List<int> FindChanges(ChangeType Type)
        {   
            //**********************************************
            //Raskemad junnid: Versioonid, võrdluskursorid *
            //**********************************************
             
            List<int> OIDList = new List<int>();
            
            // Exactly one of the two filters is built, depending on whether a spatial filter class
            // was chosen. Both carry the same attribute where clause.
            IQueryFilter QFilter = null;
            ISpatialFilter SFilter = null;
            
            // Label used in messages. It stays empty for the default case.
            String ChangeName = "";
            esriDifferenceType DifferenceType;

            // Differences is called on the newer table with the start table as its argument.
            // Update selects rows updated in the newer version and unchanged in the old one,
            // Insert selects rows added, and Delete selects rows deleted in the newer version.
            switch (Type)
            {
                case ChangeType.Update:
                    ChangeName = "Muutunud";
                    DifferenceType = esriDifferenceType.esriDifferenceTypeUpdateNoChange;
                    break;
                case ChangeType.Insert:
                    ChangeName = "Lisatud";
                    DifferenceType = esriDifferenceType.esriDifferenceTypeInsert;
                    break;
                case ChangeType.Delete:
                    ChangeName = "Kustutatud";
                    DifferenceType = esriDifferenceType.esriDifferenceTypeDeleteNoChange;
                    break;
                // No ChangeType value reaches this branch. It only gives DifferenceType a definite
                // value.
                default:
                    DifferenceType = esriDifferenceType.esriDifferenceTypeUpdateUpdate;
                    break;
            }

            AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;

            if (InputData.SpatialFilterFC != null)
            {
                SFilter = new SpatialFilterClass();
                SFilter.SubFields = "*";
                SFilter.WhereClause = InputData.FilterClause;
                // Restricts the search to features intersecting the union of every shape in the
                // filter class.
                SFilter.Geometry = GetUnionGeometry(InputData.SpatialFilterFC);
                SFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            }
            else
            {
                QFilter = new QueryFilterClass();
                QFilter.SubFields = "*";
                QFilter.WhereClause = InputData.FilterClause;
            }

            // All COM objects are declared outside the try block so the finally block can release
            // whichever ones were obtained.
            IDifferenceCursor CurDiff = null;
            IRow CurRow = null;
            IHistoricalVersion HistoricalSource = null;
            IHistoricalVersion HistoricalTarget = null;
            IFeatureWorkspace HWSpaceSource = null;
            IFeatureWorkspace HWSpaceTarget = null;
            IVersionedTable NewVersion = null;

            try
            {
                //Get the source and target versions. The source version holds initial data of a period,
                //the target version holds the changed data.
                HistoricalSource = InputData.WSpace.FindHistoricalVersionByTimeStamp(StartDate); //Alguskuupäev
                //Lõppkuupäev võib olla määramata, siis võrdleme aktuaalse versiooniga.
                if (UseDefaultVersion)
                    HistoricalTarget = InputData.WSpace.FindHistoricalVersionByName(InputData.WSpace.DefaultMarkerName);
                else
                    HistoricalTarget = InputData.WSpace.FindHistoricalVersionByTimeStamp(EndDate); 
                
                // In ArcObjects a historical version is itself a workspace, so it can be cast to
                // IFeatureWorkspace to open tables as of that moment.
                HWSpaceSource = (IFeatureWorkspace)HistoricalSource;
                HWSpaceTarget = (IFeatureWorkspace)HistoricalTarget;

                // The tables are kept in fields and not released in finally, because ExportChanges
                // reads rows from them afterwards.
                NewTable = HWSpaceTarget.OpenTable(InputData.FCName);
                OldTable = HWSpaceSource.OpenTable(InputData.FCName);
               
                NewVersion = (IVersionedTable)NewTable;

                // The filter passed in is the one built above, and the other filter is null.
                if (InputData.SpatialFilterFC == null) //Kasutame atribuudifiltrit
                    CurDiff = NewVersion.Differences(OldTable, DifferenceType, QFilter);
                else //Kasutame filtrit ruumiandmeklassi kujundi põhjal
                    CurDiff = NewVersion.Differences(OldTable, DifferenceType, SFilter);

                // Next sets the OID to -1 when the cursor is exhausted, so -1 right after the
                // first call means an empty difference set.
                int oid = -1;
                CurDiff.Next(out oid, out CurRow);
                if (oid == -1) //Näitab, et midagi ei leitud
                {
                    MessageBox.Show(AppMainForm, String.Format("{0} objekte ei leitud!", ChangeName), "Teade", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    StatusMsg("{0} objekte ei leitud!", ChangeName);
                    // The finally block still runs on this early return, so the version objects
                    // are released.
                    return null;
                }
                // The total number of differences isn't known in advance, so the bar just counts
                // up and wraps to Minimum when it reaches Maximum, acting as an activity
                // indicator.
                while (oid != -1)
                {
                    AppMainForm.ProgressBar.Increment(1);
                    if (AppMainForm.ProgressBar.Value >= AppMainForm.ProgressBar.Maximum)
                        AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;
                    // Lets the form repaint between rows, and also processes any pending user
                    // input.
                    Application.DoEvents();
                    OIDList.Add(oid);
                    CurDiff.Next(out oid, out CurRow);
                }
            }
            catch (COMException err)
            {
                // On error null is returned, as when nothing is found, so Calculate exports no
                // partial result.
                ErrorMessage("{2} objektide leidmisel ilmnes tõsine jama. Kood:{0} \n {1}", err.ErrorCode, err.Message, ChangeName);
                OIDList = null;
            }
            catch (Exception err)
            {
                // Non-COM failures are handled the same way, with a null result.
                ErrorMessage("{1} objektide leidmisel ilmnes muuu jama! \n {0}", err.Message, ChangeName);
                OIDList = null;
            }
            finally 
            {
                // Each reference is released only if it was obtained, then cleared. The forced
                // collection afterwards reclaims the wrappers promptly.
                if (CurDiff != null) ReleaseComObject(CurDiff);
                CurDiff = null;
                if (CurRow != null) 
                {
                    ReleaseComObject(CurRow);
                    CurRow = null;
                }
                if (HistoricalTarget != null) ReleaseComObject(HistoricalTarget);
                HistoricalTarget = null;
                if (HistoricalSource != null) ReleaseComObject(HistoricalSource);
                HistoricalSource = null;
                if (HWSpaceTarget != null) ReleaseComObject(HWSpaceTarget);
                HWSpaceTarget = null;
                if (HWSpaceSource != null) ReleaseComObject(HWSpaceSource);
                HWSpaceSource = null;

                System.GC.Collect();
            }
            // Either the full list of OIDs, or null from the error handlers.
            return OIDList;
        }

        /// <summary>
        /// Builds one polygon from every feature of the class. The shapes are gathered in a
        /// geometry bag carrying the class's spatial reference, and then ConstructUnion merges
        /// them. A null class gives a null geometry.
        /// </summary>
        private IPolygon GetUnionGeometry(IFeatureClass FC)
        {
            if (FC == null) return null;
            IGeometry UnionizerGeom = new GeometryBagClass();
            IGeometryCollection UnionGeomCol = UnionizerGeom as IGeometryCollection;
            IGeoDataset GDSet = FC as IGeoDataset;
            UnionizerGeom.SpatialReference = GDSet.SpatialReference;

            IFeatureCursor FCur = FC.Search(null, false);
            IFeature TempFeat = FCur.NextFeature();
            while (TempFeat != null)
            {
                // Type.Missing for both the before and after index appends the shape at the end of
                // the bag.
                Object GeomIDX = Type.Missing;
                UnionGeomCol.AddGeometry(TempFeat.Shape, ref GeomIDX, ref GeomIDX);
                TempFeat = FCur.NextFeature();
            }
            ReleaseComObject(FCur);

            ITopologicalOperator Unioner = new PolygonClass();
            Unioner.ConstructUnion(UnionizerGeom as IEnumGeometry);
            return Unioner as IPolygon;
        }
        
        /// <summary>
        /// Writes the given OIDs into a new feature class named FeatureClassName and returns how
        /// many features were stored, or -1 after showing an error. Updated rows whose selected
        /// fields all match their old values are skipped and not counted.
        /// </summary>
        public int ExportChanges(String FeatureClassName, List<int> OIDList, ChangeType Type)
        {//**********************************************
            //"Lihtne" ekspordimine! Kursorid, tsüklid      *
            //**********************************************

            String ChangeName = "";
            switch (Type)
            {
                case ChangeType.Update:
                    ChangeName = "Muutunud";
                    break;
                case ChangeType.Insert:
                    ChangeName = "Lisatud";
                    break;
                case ChangeType.Delete:
                    ChangeName = "Kustutatud";
                    break;
            }

            // Without a key field there is nothing to link output rows back to source rows, so the
            // export stops.
            if (InputData.KeyField == "") //Algandmetel ei ole võtmeväli valitud
            {
                ErrorMessage("Nähtusklassil {0} ei ole võtmevälja valitud.", InputData.FCName);
                return -1;
            }

            StatusMsg("{0} objektide väljastamine...", ChangeName);
            AppMainForm.ProgressBar.Value = AppMainForm.ProgressBar.Minimum;

            // A new workspace object is obtained for every export pass. It creates the database,
            // or opens it if it already exists.
            IWorkspace OutWSpace = this.CreateWorkspace(OutDBPath, OutDBName);
            if (OutWSpace == null) return -1;

            IFeatureClass OutFC;
            // Update output carries both a current and a historical column for every selected
            // field.
            if (Type == ChangeType.Update) 
                OutFC = CreateOutputFeatureClass(FeatureClassName, OutWSpace, true); //Veergude arv topelt.
            else
                OutFC = CreateOutputFeatureClass(FeatureClassName, OutWSpace, false);

            // A null class covers an empty name, an existing class with the same name, and a
            // creation failure.
            if (OutFC == null) return -1;

            IRow SRow;
            IFeature NewFeature;
            IFeature CurFeature = null;
            IFeature OldFeature = null;
            Object SVal;
            Object OldVal;

            int InputKeyIDX;
            int OutputKeyIDX;

            int i = 0;
            bool AttributesChanged;
            
            // Key position in the source rows and in the output class. The output key field is
            // created with the same name as the source, for the direct copy below.
            InputKeyIDX = NewTable.Fields.FindField(InputData.KeyField);
            OutputKeyIDX = OutFC.Fields.FindField(InputData.KeyField);

            foreach (int OID in OIDList)
            {
                try
                {
                    // A deleted row only exists in the start version, so it is read from OldTable.
                    // Updated and inserted rows are read from the newer table.
                    if ((Type == ChangeType.Update) || (Type == ChangeType.Insert))
                        CurFeature = (IFeature)NewTable.GetRow(OID); 
                    else 
                        CurFeature = (IFeature)OldTable.GetRow(OID);
                    if (Type == ChangeType.Update)
                        OldFeature = (IFeature)OldTable.GetRow(OID);
                }
                catch (COMException err)
                {
                    ErrorMessage("Viga andmete lugemisel (OID={2}) Kood:{0} \n {1}", err.ErrorCode, err.Message, OID);
                    return -1;
                }

                // First pass over the fields decides whether any selected field really changed,
                // because the difference cursor can report rows whose selected columns are
                // identical.
                if (Type == ChangeType.Update)
                {
                    AttributesChanged = false;
                    for (int n = 0; n < CurFeature.Fields.FieldCount; n++)
                    {
                        try
                        {
                            IField CurField = CurFeature.Fields.get_Field(n);
                            
                            //Võtame arvesse ainult valitud väljad.
                            if (!InputData.FieldNameList.Contains(CurField.Name)) 
                                continue;

                            // Values at index n are compared across versions, which relies on both
                            // tables having the same field order.
                            SVal = CurFeature.get_Value(n);
                            Object OldSVal = OldFeature.get_Value(n); //Vana tabeli sama atribuut.
                            if (!SVal.Equals(OldSVal))
                            {
                                if (CurField != null)
                                {
                                    // For the shape field, an Equals mismatch only counts when
                                    // CompareGeometries finds a real coordinate or vertex-count
                                    // change, i.e. any code other than "==".
                                    if (CurField.Name == OutFC.ShapeFieldName)
                                    {
                                        String GeomCompare = CompareGeometries((IGeometry5)SVal, (IGeometry5)OldSVal);
                                        if (GeomCompare != "==")
                                            AttributesChanged = true;
                                    } 
                                    else
                                        AttributesChanged = true;
                                }
                            }
                        }
                        catch (COMException err)
                        {
                            ErrorMessage("Viga välja nr. {0} lugemisel. Kood: {1} \n {2}", n, err.ErrorCode, err.Message);
                            return -1;
                        }
                    }
                    
                    //Kui muutunud objekt ei olnud tegelikult muutunud, jätame järgmisele muutunud objektile vaatamise.
                    if (!AttributesChanged)
                    {
                        // Unchanged rows are released and skipped without creating an output
                        // feature or advancing the count.
                        if (OldFeature != null) ReleaseComObject(OldFeature);
                        OldFeature = null;
                        ReleaseComObject(CurFeature);
                        CurFeature = null;
                        continue;
                    } 
                }

                // The shape and key value are copied first. The field loop then fills the selected
                // attributes.
                NewFeature = OutFC.CreateFeature();
                NewFeature.Shape = CurFeature.Shape;
                SRow = NewFeature;
                SRow.set_Value(OutputKeyIDX, CurFeature.get_Value(InputKeyIDX));
                // Second pass copies the selected fields. Names go through NormalizeFieldName so
                // they match the columns CreateOutputFeatureClass created.
                for (int n = 0; n < CurFeature.Fields.FieldCount; n++)
                {
                    IField CurField;
                    OldVal = null;
                    try
                    {
                        CurField = CurFeature.Fields.get_Field(n);
                        if (!InputData.FieldNameList.Contains(CurField.Name))
                            continue;

                        SVal = CurFeature.get_Value(n);
                        // The old value is only needed for updates, and OldFeature is only read
                        // for them.
                        if (Type == ChangeType.Update)
                            OldVal = OldFeature.get_Value(n); //Vana tabeli sama atribuut.
                    }
                    catch (COMException err)
                    {
                        ErrorMessage("Viga välja nr. {0} teistkordsel lugemisel nähtusklassist. Kood: {1} \n {2}", n, err.ErrorCode, err.Message);
                        return -1;
                    }
                    try
                    {
                        if (Type == ChangeType.Update) //Muudetud objektide väljastamise korral kirjutame mõlemad väärtused
                        {          
                            // The suffixed column holds the old value. For the shape field this
                            // column is a two-character string, and it receives the comparison
                            // code, e.g. "Shape_vana" = "Z" when only heights changed.
                            int FieldIDX = NewFeature.Fields.FindField(NormalizeFieldName(CurField.Name) + this.HistoricalAttributeSuffix);
                            if (CurField.Name == OutFC.ShapeFieldName)
                            {
                                String GeomCompare = CompareGeometries((IGeometry5)SVal, (IGeometry5)OldVal);
                                SRow.set_Value(FieldIDX, GeomCompare);
                            }
                            else
                            {
                                // Unsuffixed column holds the newer value and the suffixed one the
                                // start-version value.
                                int FieldIDX2 = NewFeature.Fields.FindField(NormalizeFieldName(CurField.Name));
                                SRow.set_Value(FieldIDX2, SVal);
                                SRow.set_Value(FieldIDX, OldVal);
                            }
                        }
                        else
                        {
                            // Inserts and deletes have one column per field. If the shape field is
                            // selected, its geometry is written to the output geometry field
                            // again.
                            int FieldIDX = NewFeature.Fields.FindField(NormalizeFieldName(CurField.Name));
                            SRow.set_Value(FieldIDX, SVal);
                        }
                    }
                    catch (COMException err)
                    {
                        ErrorMessage("Viga välja {0} kirjutamisel nähtusklassi {3}. Kood: {1} \n {2}", NormalizeFieldName(CurField.Name), 
                                     err.ErrorCode, err.Message, FeatureClassName);
                        return -1;
                    }
                }

                // Shows the count of features stored so far, before this one.
                StatusMsg("{1} objektide väljastamine... {0}", i, ChangeName);
                try
                {
                    NewFeature.Store(); 
                }
                catch (COMException err)
                {
                    ErrorMessage("Viga andmete kirjutamisel (OID={2}) Kood:{0} \n {1}", err.ErrorCode, err.Message, OID);
                    return -1;
                }
                i++;

                // Each feature is released as soon as it is stored, to keep COM references from
                // piling up over large lists.
                ReleaseComObject(NewFeature);
                NewFeature = null;
                if (OldFeature != null) ReleaseComObject(OldFeature);
                OldFeature = null;
                ReleaseComObject(CurFeature);
                CurFeature = null;
                
                // Progress is the share of OIDs stored, e.g. 50 of 200 with Maximum 100 gives 25.
                // Skipped unchanged updates don't advance it.
                AppMainForm.ProgressBar.Value = (int)((((double)i) / OIDList.Count) * AppMainForm.ProgressBar.Maximum);
                Application.DoEvents();
                
            }
            // Output workspace and class are released after the loop, followed by a forced
            // collection.
            ReleaseComObject(OutWSpace);
            OutWSpace = null;
            ReleaseComObject(OutFC);
            OutFC = null;

            System.GC.Collect();
            return i;
        }

        /// <summary>
        /// Returns a two-character code that fits the string column made for geometry: "=="
        /// identical, "Z" only heights differ, "XY" some vertex moved in plan, "12" different
        /// vertex counts. Points are compared directly, and other shapes vertex by vertex by index
        /// as point collections.
        /// </summary>
        private String CompareGeometries(IGeometry5 New, IGeometry5 Old)
        {
            IPoint NewPoint, OldPoint;
            IPointCollection NewPointCol, OldPointCol;
            String RetVal, IndRetVal;
            if (New.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                NewPoint = (IPoint)New;
                OldPoint = (IPoint)Old;
                return ComparePoints(NewPoint, OldPoint);
            }
            else
            {
                NewPointCol = (IPointCollection)New;
                OldPointCol = (IPointCollection)Old;
                // A different vertex count makes index-wise comparison meaningless, so "12" is
                // returned at once.
                if (NewPointCol.PointCount != OldPointCol.PointCount)
                    return "12"; //Kujundi versioonid erineva punktide arvuga.
                RetVal = "==";
                for (int i = 0; i < NewPointCol.PointCount; i++)
                {
                    IndRetVal = ComparePoints(NewPointCol.get_Point(i), OldPointCol.get_Point(i));
                    if (RetVal == "XY") return RetVal;
                    // An "XY" result ends the scan immediately, and a "Z" is remembered. For
                    // example, a three-vertex line whose middle vertex only changed height returns
                    // "Z".
                    switch (IndRetVal)
                    {
                        case "XY":
                            return "XY";
                        case "Z":
                            RetVal = "Z";
                            break;
                    }
                }
                return RetVal;
            }
        }

        /// <summary>
        /// Coordinates are compared exactly, with no tolerance. Two NaN heights count as equal,
        /// because NaN never equals itself, e.g. NaN vs NaN gives "==" while 10 vs NaN gives "Z".
        /// </summary>
        private String ComparePoints(IPoint NewPoint, IPoint OldPoint)
        {
            if (NewPoint.X != OldPoint.X || NewPoint.Y != OldPoint.Y)
                return "XY"; //Muutunud on X või Y
            else
            {
                if (NewPoint.Z == OldPoint.Z || (Double.IsNaN(NewPoint.Z) && Double.IsNaN(OldPoint.Z)))
                    return "=="; //Z ja X,Y on identsed!
                else
                    return "Z"; //Ainult z muutus
            }
        }

        /// <summary>
        /// Chooses the workspace factory from the name's extension. It tries to create a new
        /// database, and if creation throws (for instance because it already exists), it opens Path
        /// + Name instead.
        /// </summary>
        private IWorkspace CreateWorkspace(string Path, string Name)
        {
            Type WSpaceFactType;
            if (Name.EndsWith(".gdb")) 
                WSpaceFactType = typeof(ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass);
            else if (Name.EndsWith(".mdb")) 
                WSpaceFactType = typeof(ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass);
            else
            {
                ErrorMessage("Tundmatu geoandmebaasi tüüp");
                return null;
            }
            IWorkspaceFactory WSFact = (IWorkspaceFactory)Activator.CreateInstance(WSpaceFactType);
            try
            {
                // The trailing 0 is the window handle argument, and null means no connection
                // properties.
                IWorkspaceName WSpaceNm = WSFact.Create(Path, Name, null, 0);
                IName aName = (IName)WSpaceNm;
                return (IWorkspace)aName.Open();
            }
            catch (COMException)
            {
                try
                {
                    return WSFact.OpenFromFile(Path + Name, 0);
                }
                catch (COMException)
                {
                    ErrorMessage("Geoandmebaasi '{0}{1}' ei ole võimalik luua ega avada", Path, Name);
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds an output field from a template, with a normalized name plus an optional suffix.
        /// The result is always nullable and editable, with the alias set to the new name.
        /// </summary>
        private IField CreateField(IField TemplateField, String NameSuffix)
        {
            IField NewField = new FieldClass();
            IFieldEdit2 NewField2 = (IFieldEdit2)NewField;
            String FldName = NormalizeFieldName(TemplateField.Name);
            if (NameSuffix == null)
                NewField2.Name = FldName;
            else
                NewField2.Name = FldName + NameSuffix;

            // The output class has its own OID, so a copied OID becomes a plain integer. GUID and
            // GlobalID values are kept as text.
            if (TemplateField.Type == esriFieldType.esriFieldTypeOID)
                NewField2.Type = esriFieldType.esriFieldTypeInteger;
            else if (TemplateField.Type == esriFieldType.esriFieldTypeGUID)
                NewField2.Type = esriFieldType.esriFieldTypeString;
            else if (TemplateField.Type == esriFieldType.esriFieldTypeGlobalID)
                NewField2.Type = esriFieldType.esriFieldTypeString;
            else if (TemplateField.Type == esriFieldType.esriFieldTypeGeometry) 
            {
                // A geometry template becomes a two-character text field. This is where the
                // comparison codes from CompareGeometries are written.
                NewField2.Type = esriFieldType.esriFieldTypeString;
                NewField2.IsNullable = true;
                NewField2.AliasName = NewField2.Name;
                NewField2.DefaultValue = null;
                NewField2.Editable = true;
                NewField2.Length = 2;
                return NewField;
            }
            else
                NewField2.Type = TemplateField.Type;

            NewField2.IsNullable = true;
            NewField2.AliasName = NewField2.Name;
            NewField2.DefaultValue = null;
            NewField2.Editable = true;
            NewField2.Length = TemplateField.Length;
            return NewField;
        }
       
        private String NormalizeFieldName(String FieldName)
        {
            // A dot in a qualified name becomes a double underscore, e.g. "OWNER.NAME" becomes
            // "OWNER__NAME". Creation and lookup must both use this to find the same column.
            return FieldName.Replace(".", "__");
        }

        private String NormalizeOutputClassName(String InputClassName, String Suffix)
        {
            String RetVal;
            // Strips everything up to the last dot, e.g. "GIS.ROADS" with "_lisatud" gives
            // "ROADS_lisatud".
            if (InputClassName.Contains("."))
                RetVal = InputClassName.Substring(InputClassName.LastIndexOfAny(new char[] { '.' }) + 1) + Suffix;
            else
                RetVal = InputClassName + Suffix;
            return RetVal;
        }

        /// <summary>
        /// Builds the field set (own OID, key field, geometry field, then the selected fields,
        /// doubled when OldFields is true). It validates the set for the target workspace and
        /// creates a simple feature class. Null is returned for an empty name, an existing class,
        /// or a creation error.
        /// </summary>
        private IFeatureClass CreateOutputFeatureClass(string Name, IWorkspace Workspace, bool OldFields)
        {
            if (Name == "")
            {
                ErrorMessage("Tühja nimega nähtusklassi ei saa tekitada!");
                return null;
            }
            
            IFeatureWorkspace pFWS = (IFeatureWorkspace)Workspace;

            IFeatureClassDescription pFeatureClassDescription = new FeatureClassDescriptionClass();
            IObjectClassDescription pObjectClassDescription = (IObjectClassDescription)pFeatureClassDescription;
            IFields Fields = new FieldsClass();
            IFieldsEdit pFieldsEdit = (IFieldsEdit)Fields;

            // Create a fields collection for the FeatureClass.
            IField oidField = new FieldClass();
            IFieldEdit oidFieldEdit = (IFieldEdit)oidField;
            // The output OID is named "ObjectID" unless a selected field or the key already uses
            // that name in any letter case. In that case it is named "OID" to avoid a clash.
            if (!InputData.FieldNameList.Contains("ObjectID", StringComparer.OrdinalIgnoreCase) && (InputData.KeyField.ToUpper() != "OBJECTID"))
                oidFieldEdit.Name = "ObjectID";
            else
                oidFieldEdit.Name = "OID";
            oidFieldEdit.AliasName = "FID";
            oidFieldEdit.Type = esriFieldType.esriFieldTypeOID;
            pFieldsEdit.AddField(oidField);

            // This pass only takes the key field and the geometry field from the full source
            // class. All other fields come from the selected list below.
            for (int i = 0; i < InputData.FeatureClass.Fields.FieldCount; i++) //Väljade kaupa init
            {
                IField CurField = InputData.FeatureClass.Fields.get_Field(i);

                // The key field is added through CreateField, so a source OID key becomes an
                // ordinary integer column.
                if (i == InputData.FeatureClass.Fields.FindField(InputData.KeyField))
                {
                    //Erand: võtmeväli peab olema sama mis algmisel, sest ei ole garanteeritud, et ObjectID esineb. Olgu omadustelt identsed.
                    IField NewField = CreateField(CurField, null);
                    pFieldsEdit.AddField(NewField);
                    continue;
                }
                // The geometry field keeps its name, type, spatial reference and Z/M flags. The
                // grid uses a single level with size 0.
                if (CurField.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    IField NewField = new FieldClass();
                    IFieldEdit NewFieldEdit = (IFieldEdit)NewField;
                    NewFieldEdit.Name = CurField.Name;
                    NewFieldEdit.AliasName = CurField.AliasName;
                    NewFieldEdit.Type = CurField.Type;
                    IGeometryDef TemplateGeoDef = CurField.GeometryDef;
                    IGeometryDef GeoDef = new GeometryDefClass();
                    IGeometryDefEdit GeoDefEdit = (IGeometryDefEdit)GeoDef;
                    GeoDefEdit.GeometryType = TemplateGeoDef.GeometryType;
                    GeoDefEdit.SpatialReference = TemplateGeoDef.SpatialReference;
                    GeoDefEdit.HasZ = TemplateGeoDef.HasZ;
                    GeoDefEdit.HasM = TemplateGeoDef.HasM;
                    GeoDefEdit.GridCount = 1;
                    GeoDefEdit.set_GridSize(0, 0);
                    GeoDefEdit.AvgNumPoints = TemplateGeoDef.AvgNumPoints;
                    NewFieldEdit.GeometryDef = GeoDef;

                    pFieldsEdit.AddField(NewField);
                    continue;
                }
            }
            
            //Kasutaja suvalised väljad
            foreach (IField CurField in InputData.FieldList)
            {
                // The key and geometry fields were added above. With OldFields, every selected
                // field, including those two, also gets a suffixed old-value column.
                if ((CurField.Name != InputData.KeyField) && (CurField.Type != esriFieldType.esriFieldTypeGeometry)) //Võtmeväli on juba olemas
                {
                    IField NewField = CreateField(CurField, null);
                    pFieldsEdit.AddField(NewField);
                }
                if (OldFields) //Kahekordsed väljad, vanade väärtuste väljad saavad sufiksi.
                {
                    IField NewField = CreateField(CurField, this.HistoricalAttributeSuffix);
                    pFieldsEdit.AddField(NewField);
                }
            }

            IField CurField2;
            IDataset WSpaceDataset = (IDataset)Workspace;

            IFieldChecker FieldsCheck = new FieldCheckerClass();
            IEnumFieldError FieldError = null;
            IFields RFields = null;
            
            FieldsCheck.ValidateWorkspace = Workspace;
            // The validator may return a changed field set in RFields. Problems are only written
            // to the console, and creation continues with RFields.
            FieldsCheck.Validate(Fields, out FieldError, out RFields);
            IFieldError EnumErr = null;
            if (FieldError != null)
            {
                FieldError.Reset();
                while ((EnumErr = FieldError.Next()) != null)
                {
                    IField ErrField = Fields.get_Field(EnumErr.FieldIndex);
                    System.Console.WriteLine("Field '{0}': Error '{1}'", ErrField.Name, EnumErr.FieldError);
                }
            }

            String ShapeFieldName = "";
            // The shape field name is taken from the validated fields. It stays empty if there is
            // no geometry field.
            for (int i = 0; i < RFields.FieldCount; i++)
            {
                CurField2 = RFields.get_Field(i);
                if (CurField2.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    ShapeFieldName = CurField2.Name;
                    break;
                }
            }            
            
            IWorkspace2 WS2 = (IWorkspace2)pFWS;
            // An existing class is never overwritten, so a second run into the same database needs
            // a different class name.
            if (WS2.get_NameExists(esriDatasetType.esriDTFeatureClass, Name))
            {
                ErrorMessage("Nähtusklass {0} on geoandmebaasis {1} juba olemas!", Name, WSpaceDataset.Name);
                return null;
            }
            else
            {
                IFeatureClass NewFeatureClass = null;
                try {
                    // Creates a simple feature class with the standard feature CLSID, no extension
                    // class and an empty configuration keyword.
                    NewFeatureClass = pFWS.CreateFeatureClass(Name, RFields, new UIDClass() { Value = "esriGeoDatabase.Feature" },
                        null, esriFeatureType.esriFTSimple, ShapeFieldName, "");
                } catch (COMException err) {
                    ErrorMessage("Viga nähtusklassi loomisel. Kood:{0} \n {1}", err.ErrorCode, err.Message);
                }
                return NewFeatureClass;
            }
        }

        /// <summary>
        /// Only a COM object holds a reference count to give back; a managed host object is left
        /// to the collector.
        /// </summary>
        private void ReleaseComObject(Object O)
        {
            if (Marshal.IsComObject(O)) Marshal.ReleaseComObject(O);
        }

        /// <summary>
        /// Message is a String.Format pattern, so literal braces in it must be doubled. DoEvents
        /// makes the label repaint during long loops.
        /// </summary>
        private void StatusMsg(String Message, params object[] Args)
        {
            String Msg = String.Format(Message, Args);
            AppMainForm.StatusLabel.Text = Msg;
            Application.DoEvents();
        }

        /// <summary>
        /// Writes the formatted error to the console and shows it in a modal box owned by the main
        /// form.
        /// </summary>
        private void ErrorMessage(String Message, params object[] Args)
        {
            String ErrMsg = String.Format(Message, Args);
            System.Console.WriteLine(ErrMsg);
            MessageBox.Show(AppMainForm, ErrMsg, "Viga!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Values are not persisted or compared numerically; only the names are used.
        /// </summary>
        public enum ChangeType
        {
            Insert = 0,
            Update = 1,
            Delete = 2
        }
    }
}
