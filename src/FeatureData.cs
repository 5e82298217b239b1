/*
 * Keeps one feature class with its historical workspace and its name, along with the settings used
 * to query it: filter clause, spatial filter class, field names and key field. Setting
 * FeatureClass fills in the workspace and FCName together. GetFieldInfo then turns FieldNameList
 * into field objects, so FeatureClass and FieldNameList must be set before it is called.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;

namespace SDEChanges
{
    public class FeatureData
    {
        private IFeatureClass FC;
        private IHistoricalWorkspace WS;
        private List<IField> FldLst;
        
        public string FCName;
        public string FilterClause;
        public IFeatureClass SpatialFilterFC;
        public List<string> FieldNameList;
        public string KeyField;

        public IHistoricalWorkspace WSpace
        {
            get
            {
                return WS;
            }
        }
        
        public IFeatureClass FeatureClass
        {
            get
            {
                return FC;
            }
            set
            {
                IDataset ds = (IDataset)value;

                // The cast throws InvalidCastException unless the workspace implements
                // IHistoricalWorkspace.
                WS = (IHistoricalWorkspace)ds.Workspace;

                FC = value;
                FCName = ds.Name;
            }
        }

        public List<IField> FieldList
        {
            get
            {
                return FldLst;
            }
        }

        public FeatureData()
        {
            WS = null;
            FCName = null;
            KeyField = "etak_id";
            FldLst = new List<IField>();
            FieldNameList = null;
            FilterClause = null;

            SpatialFilterFC = null;
        }

        public void GetFieldInfo()
        {
            IField field;

            // Clearing first makes each call replace the list rather than append to it.
            FldLst.Clear();

            foreach (string fieldName in FieldNameList)
            {
                field = FC.Fields.get_Field(FC.Fields.FindField(fieldName));
                FldLst.Add(field);
            }
        }
    }
}
