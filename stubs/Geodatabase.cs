// Stand-in for the GIS host's ESRI.ArcGIS.Geodatabase namespace (not the host). A workspace is a
// folder (*.sde, *.gdb, *.mdb), a feature dataset a subfolder, a feature class a tab-separated
// file CLASSNAME.tsv; an archived class keeps every state of an object as a line with
// GDB_FROM_DATE and GDB_TO_DATE (README.md gives the format).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0,
        esriFieldTypeInteger = 1,
        esriFieldTypeSingle = 2,
        esriFieldTypeDouble = 3,
        esriFieldTypeString = 4,
        esriFieldTypeDate = 5,
        esriFieldTypeOID = 6,
        esriFieldTypeGeometry = 7,
        esriFieldTypeGUID = 10,
        esriFieldTypeGlobalID = 11
    }

    public enum esriDatasetType { esriDTFeatureClass = 5 }
    public enum esriFeatureType { esriFTSimple = 1 }
    public enum esriSpatialRelEnum { esriSpatialRelIntersects = 1 }

    public enum esriDifferenceType
    {
        esriDifferenceTypeInsert = 0,
        esriDifferenceTypeDeleteNoChange = 1,
        esriDifferenceTypeUpdateNoChange = 3,
        esriDifferenceTypeUpdateUpdate = 4
    }

    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
        bool HasZ { get; }
        bool HasM { get; }
        double AvgNumPoints { get; }
    }

    public interface IGeometryDefEdit
    {
        esriGeometryType GeometryType { set; }
        ISpatialReference SpatialReference { set; }
        bool HasZ { set; }
        bool HasM { set; }
        double AvgNumPoints { set; }
        int GridCount { set; }
        void set_GridSize(int Index, double size);
    }

    public class GeometryDefClass : IGeometryDef, IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; set; }
        public ISpatialReference SpatialReference { get; set; }
        public bool HasZ { get; set; }
        public bool HasM { get; set; }
        public double AvgNumPoints { get; set; }
        public int GridCount { get; set; }
        /// <summary>
        /// The arguments are ignored in this stub; in ArcObjects this sets the spatial index grid
        /// size at that index.
        /// </summary>
        public void set_GridSize(int Index, double size) { }
    }

    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        int Length { get; }
        IGeometryDef GeometryDef { get; }
    }

    public interface IFieldEdit
    {
        string Name { get; set; }
        string AliasName { get; set; }
        esriFieldType Type { get; set; }
        bool IsNullable { set; }
        object DefaultValue { set; }
        bool Editable { set; }
        int Length { get; set; }
        IGeometryDef GeometryDef { get; set; }
    }

    public interface IFieldEdit2 : IFieldEdit { }

    public class FieldClass : IField, IFieldEdit2
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public esriFieldType Type { get; set; }
        public bool IsNullable { get; set; }
        public object DefaultValue { get; set; }
        public bool Editable { get; set; }
        public int Length { get; set; }
        public IGeometryDef GeometryDef { get; set; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        int FindField(string Name);
    }

    public interface IFieldsEdit
    {
        void AddField(IField Field);
    }

    public class FieldsClass : IFields, IFieldsEdit
    {
        private readonly List<IField> List = new List<IField>();

        public int FieldCount { get { return List.Count; } }

        public IField get_Field(int Index)
        {
            return List[Index];
        }

        /// <summary>Field names are matched without regard to case; -1 where there is none.</summary>
        public int FindField(string Name)
        {
            return List.FindIndex(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public void AddField(IField Field)
        {
            List.Add(Field);
        }
    }

    public interface IFieldError
    {
        int FieldIndex { get; }
        int FieldError { get; }
    }

    public interface IEnumFieldError
    {
        void Reset();
        IFieldError Next();
    }

    public interface IFieldChecker
    {
        IWorkspace ValidateWorkspace { set; }
        void Validate(IFields Fields, out IEnumFieldError Error, out IFields FixedFields);
    }

    /// <summary>The text files take any field name, so the fields come back as they are.</summary>
    public class FieldCheckerClass : IFieldChecker
    {
        public IWorkspace ValidateWorkspace { get; set; }

        public void Validate(IFields Fields, out IEnumFieldError Error, out IFields FixedFields)
        {
            Error = null;
            FixedFields = Fields;
        }
    }

    public interface IFeatureClassDescription { }
    public interface IObjectClassDescription { }
    public class FeatureClassDescriptionClass : IFeatureClassDescription, IObjectClassDescription { }

    public interface IQueryFilter
    {
        string SubFields { get; set; }
        string WhereClause { get; set; }
    }

    public interface ISpatialFilter : IQueryFilter
    {
        IGeometry Geometry { get; set; }
        esriSpatialRelEnum SpatialRel { get; set; }
    }

    public class QueryFilterClass : IQueryFilter
    {
        public string SubFields { get; set; }
        public string WhereClause { get; set; }
    }

    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter
    {
        public IGeometry Geometry { get; set; }
        public esriSpatialRelEnum SpatialRel { get; set; }
    }

    public interface IRow
    {
        IFields Fields { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
    }

    public interface IFeature : IRow
    {
        IGeometry Shape { get; set; }
        void Store();
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IDifferenceCursor
    {
        void Next(out int OID, out IRow differenceRow);
    }

    public interface ITable
    {
        IFields Fields { get; }
        IRow GetRow(int OID);
    }

    public interface IVersionedTable
    {
        IDifferenceCursor Differences(ITable differenceTable, esriDifferenceType differenceType, IQueryFilter filter);
    }

    public interface IDataset
    {
        string Name { get; }
        IWorkspace Workspace { get; }
    }

    public interface IFeatureDataset
    {
        string Name { get; }
    }

    public interface IGeoDataset
    {
        ISpatialReference SpatialReference { get; }
    }

    public interface IArchivableObject
    {
        bool IsArchiving { get; }
    }

    public interface IFeatureClass
    {
        IFields Fields { get; }
        IFeatureDataset FeatureDataset { get; }
        string ShapeFieldName { get; }
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
        IFeature CreateFeature();
    }

    public interface IWorkspace
    {
        IPropertySet ConnectionProperties { get; }
        string PathName { get; }
    }

    public interface IWorkspace2
    {
        bool get_NameExists(esriDatasetType Type, string Name);
    }

    public interface IWorkspaceName { }

    public interface IWorkspaceFactory
    {
        IWorkspaceName Create(string Path, string Name, IPropertySet ConnectionProperties, int hWnd);
        IWorkspace OpenFromFile(string FileName, int hWnd);
    }

    public interface IFeatureWorkspace
    {
        ITable OpenTable(string Name);
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
    }

    public interface IHistoricalVersion { }

    public interface IHistoricalWorkspace
    {
        string DefaultMarkerName { get; }
        IHistoricalVersion FindHistoricalVersionByTimeStamp(object TimeStamp);
        IHistoricalVersion FindHistoricalVersionByName(string Name);
    }

    /// <summary>A database folder: its classes are the .tsv files in it and in its subfolders.</summary>
    public class Workspace : IWorkspace, IWorkspace2, IFeatureWorkspace, IHistoricalWorkspace, IDataset, IWorkspaceName, IName
    {
        internal const string DefaultMarker = "DEFAULT";

        public Workspace(string Path)
        {
            PathName = HostPath(Path).TrimEnd('/');
        }

        /// <summary>The host's paths are Windows paths, so a backslash separates folders here too.</summary>
        internal static string HostPath(string Path)
        {
            return Path.Replace('\\', '/');
        }

        /// <summary>The workspace folder a class file stands in, past any feature dataset folder.</summary>
        internal static Workspace Of(string ClassFile)
        {
            for (string Dir = Path.GetDirectoryName(HostPath(ClassFile)); Dir != null; Dir = Path.GetDirectoryName(Dir))
                if (new[] { ".sde", ".gdb", ".mdb" }.Contains(Path.GetExtension(Dir).ToLowerInvariant())) return new Workspace(Dir);
            // Every error here carries the same HRESULT, whereas ArcObjects errors carry codes
            // that tell failures apart.
            throw Com.Error("'" + ClassFile + "' ei ole geoandmebaasis");
        }

        public string PathName { get; private set; }
        public string Name { get { return Path.GetFileName(PathName); } }
        IWorkspace IDataset.Workspace { get { return this; } }

        public IPropertySet ConnectionProperties
        {
            get
            {
                PropertySet Set = new PropertySet();
                string File = Path.Combine(PathName, "connection.properties");
                if (System.IO.File.Exists(File))
                    foreach (string Line in System.IO.File.ReadAllLines(File).Where(l => l.Contains("=")))
                        Set.Values[Line.Substring(0, Line.IndexOf('=')).Trim()] = Line.Substring(Line.IndexOf('=') + 1).Trim();
                return Set;
            }
        }

        internal string FindClassFile(string ClassName)
        {
            return Directory.GetFiles(PathName, ClassName + ".tsv", SearchOption.AllDirectories).FirstOrDefault();
        }

        internal FeatureClass OpenFeatureClass(string ClassName)
        {
            string File = FindClassFile(ClassName);
            if (File == null) throw Com.Error("Nähtusklassi " + ClassName + " ei ole");
            return new FeatureClass(this, File);
        }

        public bool get_NameExists(esriDatasetType Type, string Name)
        {
            // Type is ignored in this stub: any class file of that name counts, while ArcObjects
            // looks only among datasets of the given type.
            return FindClassFile(Name) != null;
        }

        public ITable OpenTable(string Name)
        {
            return new VersionTable(OpenFeatureClass(Name), null);
        }

        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            if (FindClassFile(Name) != null) throw Com.Error("Nähtusklass " + Name + " on juba olemas");
            List<string> Header = new List<string>();
            for (int i = 0; i < Fields.FieldCount; i++)
            {
                IField Field = Fields.get_Field(i);
                Header.Add(Field.Name + ":" + Field.Type.ToString().Substring("esriFieldType".Length)
                    + (Field.Type == esriFieldType.esriFieldTypeGeometry ? ":" + Field.GeometryDef.GeometryType.ToString().Substring("esriGeometry".Length) : ""));
            }
            string File = Path.Combine(PathName, Name + ".tsv");
            System.IO.File.WriteAllText(File, string.Join("\t", Header) + "\n");
            return new FeatureClass(this, File);
        }

        public string DefaultMarkerName { get { return DefaultMarker; } }

        public IHistoricalVersion FindHistoricalVersionByTimeStamp(object TimeStamp)
        {
            return new HistoricalVersion(this, (DateTime)TimeStamp);
        }

        public IHistoricalVersion FindHistoricalVersionByName(string Name)
        {
            if (Name != DefaultMarker) throw Com.Error("Ajaloolist versiooni " + Name + " ei ole");
            return new HistoricalVersion(this, null);
        }

        public object Open()
        {
            return this;
        }
    }

    /// <summary>The host reports its errors as COM errors.</summary>
    internal static class Com
    {
        internal static COMException Error(string Message)
        {
            return new COMException(Message, unchecked((int)0x80040000));
        }
    }

    internal class FeatureDataset : IFeatureDataset
    {
        public string Name { get; set; }
    }

    /// <summary>One line of a class file: an object's values, and for an archived class the period it is valid in.</summary>
    internal class State
    {
        public object[] Values;
        public string[] Cells;
        public DateTime From;
        public DateTime? To;
    }

    /// <summary>A class file: its header gives the fields, each further line a row (a state, where the class is archived).</summary>
    public class FeatureClass : IFeatureClass, IDataset, IGeoDataset, IArchivableObject
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly string File;
        private readonly Workspace WSpace;
        internal readonly List<State> States = new List<State>();
        private readonly FieldsClass FieldSet = new FieldsClass();

        internal FeatureClass(Workspace WSpace, string File)
        {
            this.WSpace = WSpace;
            this.File = File;
            string[] Lines = System.IO.File.ReadAllLines(File);
            foreach (string Column in Lines[0].Split('\t'))
            {
                string[] Parts = Column.Split(':');
                if (Parts[0] == "GDB_FROM_DATE" || Parts[0] == "GDB_TO_DATE")
                {
                    IsArchiving = true;
                    continue;
                }
                FieldClass Field = new FieldClass { Name = Parts[0], AliasName = Parts[0], Type = (esriFieldType)Enum.Parse(typeof(esriFieldType), "esriFieldType" + Parts[1]) };
                if (Field.Type == esriFieldType.esriFieldTypeGeometry)
                {
                    Field.GeometryDef = new GeometryDefClass { GeometryType = (esriGeometryType)Enum.Parse(typeof(esriGeometryType), "esriGeometry" + Parts[2]) };
                    ShapeFieldName = Field.Name;
                }
                FieldSet.AddField(Field);
            }
            foreach (string Line in Lines.Skip(1).Where(l => l.Trim() != ""))
            {
                string[] Cells = Line.Split('\t');
                State Row = new State { Values = new object[FieldSet.FieldCount], Cells = Cells.Take(FieldSet.FieldCount).ToArray() };
                for (int i = 0; i < FieldSet.FieldCount; i++) Row.Values[i] = Parse(FieldSet.get_Field(i).Type, Cells[i]);
                if (IsArchiving)
                {
                    Row.From = DateTime.ParseExact(Cells[FieldSet.FieldCount], DateFormat, CultureInfo.InvariantCulture);
                    if (Cells[FieldSet.FieldCount + 1] != "") Row.To = DateTime.ParseExact(Cells[FieldSet.FieldCount + 1], DateFormat, CultureInfo.InvariantCulture);
                }
                States.Add(Row);
            }
            string DatasetDir = Path.GetDirectoryName(File);
            if (DatasetDir != WSpace.PathName) FeatureDataset = new FeatureDataset { Name = Path.GetFileName(DatasetDir) };
        }

        private static object Parse(esriFieldType Type, string Cell)
        {
            if (Cell == "") return DBNull.Value;
            switch (Type)
            {
                case esriFieldType.esriFieldTypeOID:
                case esriFieldType.esriFieldTypeInteger: return int.Parse(Cell, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeSmallInteger: return short.Parse(Cell, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDouble: return double.Parse(Cell, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeSingle: return float.Parse(Cell, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDate: return DateTime.ParseExact(Cell, DateFormat, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeGeometry: return Shape.FromWkt(Cell);
                default: return Cell;
            }
        }

        private static string Format(object Value)
        {
            if (Value == null || Value is DBNull) return "";
            if (Value is DateTime) return ((DateTime)Value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (Value is Shape) return ((Shape)Value).ToWkt();
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        internal int OIDIndex
        {
            get
            {
                for (int i = 0; i < FieldSet.FieldCount; i++)
                    if (FieldSet.get_Field(i).Type == esriFieldType.esriFieldTypeOID) return i;
                return -1;
            }
        }

        /// <summary>Each object in its state valid at Time, or in its current state where Time is null, by OID.</summary>
        internal SortedDictionary<int, State> StatesAt(DateTime? Time)
        {
            SortedDictionary<int, State> Rows = new SortedDictionary<int, State>();
            foreach (State Row in States)
                if (Time == null ? Row.To == null : Row.From <= Time && (Row.To == null || Time < Row.To))
                    Rows[(int)Row.Values[OIDIndex]] = Row;
            return Rows;
        }

        internal Feature FeatureOf(State Row)
        {
            return new Feature(this, (object[])Row.Values.Clone());
        }

        /// <summary>Adds a stored feature as a line of the file.</summary>
        internal void Append(object[] Values)
        {
            System.IO.File.AppendAllText(File, string.Join("\t", Values.Select(Format)) + "\n");
            States.Add(new State { Values = Values });
        }

        public string Name { get { return Path.GetFileNameWithoutExtension(File); } }
        public IWorkspace Workspace { get { return WSpace; } }
        /// <summary>
        /// Always null in this stub, where an ArcObjects dataset returns the spatial reference it
        /// was created with.
        /// </summary>
        public ISpatialReference SpatialReference { get { return null; } }
        public bool IsArchiving { get; private set; }
        public IFields Fields { get { return FieldSet; } }
        public IFeatureDataset FeatureDataset { get; private set; }
        public string ShapeFieldName { get; private set; }

        public IFeatureCursor Search(IQueryFilter filter, bool Recycling)
        {
            // The filter and Recycling are ignored in this stub: every object in its current state
            // comes back by ascending OID, each as a new Feature; ArcObjects applies the where
            // clause and spatial relation and, when recycling, reuses one feature object.
            return new FeatureCursor(StatesAt(null).Values.Select(FeatureOf).GetEnumerator());
        }

        public IFeature CreateFeature()
        {
            Feature New = new Feature(this, Enumerable.Repeat((object)DBNull.Value, FieldSet.FieldCount).ToArray());
            New.Values[OIDIndex] = States.Count + 1;
            return New;
        }
    }

    public class Feature : IFeature
    {
        private readonly FeatureClass Class;
        internal readonly object[] Values;

        internal Feature(FeatureClass Class, object[] Values)
        {
            this.Class = Class;
            this.Values = Values;
        }

        public IFields Fields { get { return Class.Fields; } }

        public object get_Value(int Index)
        {
            return Values[Index];
        }

        public void set_Value(int Index, object Value)
        {
            if (Index < 0 || Index >= Values.Length) throw Com.Error("Välja nr. " + Index + " ei ole");
            Values[Index] = Value ?? DBNull.Value;
        }

        public IGeometry Shape
        {
            get { return Values[Fields.FindField(Class.ShapeFieldName)] as IGeometry; }
            set { set_Value(Fields.FindField(Class.ShapeFieldName), value); }
        }

        public void Store()
        {
            // Each call appends another line, so storing the same feature twice gives two states
            // here, while in ArcObjects a second Store updates the same row.
            Class.Append(Values);
        }
    }

    internal class FeatureCursor : IFeatureCursor
    {
        private readonly IEnumerator<Feature> Rows;

        public FeatureCursor(IEnumerator<Feature> Rows)
        {
            this.Rows = Rows;
        }

        public IFeature NextFeature()
        {
            return Rows.MoveNext() ? Rows.Current : null;
        }
    }

    /// <summary>The workspace as it was at a moment, or as it is now where Time is null.</summary>
    public class HistoricalVersion : IHistoricalVersion, IFeatureWorkspace
    {
        private readonly Workspace WSpace;
        private readonly DateTime? Time;

        internal HistoricalVersion(Workspace WSpace, DateTime? Time)
        {
            this.WSpace = WSpace;
            this.Time = Time;
        }

        public ITable OpenTable(string Name)
        {
            return new VersionTable(WSpace.OpenFeatureClass(Name), Time);
        }

        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            throw Com.Error("Ajalooline versioon on ainult lugemiseks");
        }
    }

    /// <summary>A class as one historical version sees it.</summary>
    public class VersionTable : ITable, IVersionedTable
    {
        private readonly FeatureClass Class;
        private readonly SortedDictionary<int, State> Rows;

        internal VersionTable(FeatureClass Class, DateTime? Time)
        {
            this.Class = Class;
            Rows = Class.StatesAt(Time);
        }

        public IFields Fields { get { return Class.Fields; } }

        public IRow GetRow(int OID)
        {
            State Row;
            if (!Rows.TryGetValue(OID, out Row)) throw Com.Error("Objekti OID=" + OID + " selles versioonis ei ole");
            return Class.FeatureOf(Row);
        }

        /// <summary>
        /// The OIDs that differ from the source version, each tested against the filter on its state
        /// in this version (in the source, for a delete), by ascending OID.
        /// </summary>
        public IDifferenceCursor Differences(ITable differenceTable, esriDifferenceType differenceType, IQueryFilter filter)
        {
            SortedDictionary<int, State> Source = ((VersionTable)differenceTable).Rows;
            List<State> Found = new List<State>();
            if (differenceType == esriDifferenceType.esriDifferenceTypeInsert)
                Found.AddRange(Rows.Where(r => !Source.ContainsKey(r.Key)).Select(r => r.Value));
            else if (differenceType == esriDifferenceType.esriDifferenceTypeDeleteNoChange)
                Found.AddRange(Source.Where(r => !Rows.ContainsKey(r.Key)).Select(r => r.Value));
            else if (differenceType == esriDifferenceType.esriDifferenceTypeUpdateNoChange)
                Found.AddRange(Rows.Where(r => Source.ContainsKey(r.Key) && !r.Value.Cells.SequenceEqual(Source[r.Key].Cells)).Select(r => r.Value));
            return new DifferenceCursor(Filter(Found, filter).Select(Class.FeatureOf).GetEnumerator(), Class.OIDIndex);
        }

        /// <summary>The where clause as a System.Data filter expression over the attributes, and a spatial filter's intersects.</summary>
        private IEnumerable<State> Filter(List<State> Found, IQueryFilter filter)
        {
            ISpatialFilter Spatial = filter as ISpatialFilter;
            if (Spatial != null && Spatial.Geometry != null)
            {
                NetTopologySuite.Geometries.Geometry Area = ((Shape)Spatial.Geometry).Geom;
                int ShapeIndex = Class.Fields.FindField(Class.ShapeFieldName);
                Found = Found.Where(s => s.Values[ShapeIndex] is Shape && ((Shape)s.Values[ShapeIndex]).Geom.Intersects(Area)).ToList();
            }
            if (filter == null || string.IsNullOrWhiteSpace(filter.WhereClause)) return Found;
            DataTable Table = new DataTable();
            List<int> Columns = new List<int>();
            for (int i = 0; i < Class.Fields.FieldCount; i++)
            {
                IField Field = Class.Fields.get_Field(i);
                if (Field.Type == esriFieldType.esriFieldTypeGeometry) continue;
                Table.Columns.Add(Field.Name, Field.Type == esriFieldType.esriFieldTypeDate ? typeof(DateTime) : Field.Type == esriFieldType.esriFieldTypeString || Field.Type == esriFieldType.esriFieldTypeGUID || Field.Type == esriFieldType.esriFieldTypeGlobalID ? typeof(string) : typeof(double));
                Columns.Add(i);
            }
            foreach (State Row in Found) Table.Rows.Add(Columns.Select(i => Row.Values[i]).ToArray());
            try
            {
                HashSet<DataRow> Passed = new HashSet<DataRow>(Table.Select(filter.WhereClause));
                return Found.Where((s, i) => Passed.Contains(Table.Rows[i]));
            }
            catch (Exception e) when (e is EvaluateException || e is SyntaxErrorException)
            {
                throw Com.Error("Vigane päring: " + e.Message);
            }
        }
    }

    internal class DifferenceCursor : IDifferenceCursor
    {
        private readonly IEnumerator<Feature> Rows;
        private readonly int OIDIndex;

        public DifferenceCursor(IEnumerator<Feature> Rows, int OIDIndex)
        {
            this.Rows = Rows;
            this.OIDIndex = OIDIndex;
        }

        /// <summary>-1 and a null row past the last difference.</summary>
        public void Next(out int OID, out IRow differenceRow)
        {
            differenceRow = Rows.MoveNext() ? Rows.Current : null;
            OID = differenceRow == null ? -1 : (int)Rows.Current.Values[OIDIndex];
        }
    }
}
