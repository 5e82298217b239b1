// Stand-in for the GIS host's ESRI.ArcGIS.Catalog and ESRI.ArcGIS.CatalogUI namespaces (not the
// host): the catalog dialog is a file dialog over the class files and database folders.
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
        string Name { get; }
        string FullName { get; }
    }

    public interface IGxDataset
    {
        IDataset Dataset { get; }
    }

    public interface IEnumGxObject
    {
        IGxObject Next();
    }

    public interface IGxObjectFilter { }
    public class GxFilterSDEFeatureClassesClass : IGxObjectFilter { }
    public class GxFilterPolygonFeatureClassesClass : IGxObjectFilter { }
    public class GxFilterFileGeodatabasesClass : IGxObjectFilter { }

    /// <summary>A file or folder that the dialog gave; a class file also gives its class as Dataset.</summary>
    public class GxObject : IGxObject, IGxDataset, IEnumGxObject
    {
        private bool Given;

        internal GxObject(string FullName)
        {
            this.FullName = FullName;
        }

        public string FullName { get; private set; }
        public string Name { get { return Path.GetFileNameWithoutExtension(FullName); } }
        public IDataset Dataset { get { return Workspace.Of(FullName).OpenFeatureClass(Name); } }

        public IGxObject Next()
        {
            if (Given) return null;
            Given = true;
            return this;
        }
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxObjectFilterCollection
    {
        void AddFilter(IGxObjectFilter filter, bool Default);
    }

    public interface IGxDialog
    {
        string Title { get; set; }
        bool AllowMultiSelect { get; set; }
        bool DoModalOpen(int parentWindow, out IEnumGxObject Selection);
        bool DoModalSave(int parentWindow);
        IGxObject FinalLocation { get; }
        string Name { get; }
    }

    public class GxDialogClass : IGxDialog, IGxObjectFilterCollection
    {
        public string Title { get; set; }
        public bool AllowMultiSelect { get; set; }
        public IGxObject FinalLocation { get; private set; }
        public string Name { get; private set; }

        public void AddFilter(IGxObjectFilter filter, bool Default) { }

        /// <summary>Lets a person pick a class file; false when cancelled.</summary>
        public bool DoModalOpen(int parentWindow, out IEnumGxObject Selection)
        {
            Selection = null;
            using (OpenFileDialog Dialog = new OpenFileDialog { Title = Title, Filter = "Nähtusklassid (*.tsv)|*.tsv" })
            {
                if (Dialog.ShowDialog() != DialogResult.OK) return false;
                Selection = new GxObject(Dialog.FileName);
                return true;
            }
        }

        /// <summary>Lets a person name a new database or pick one; false when cancelled.</summary>
        public bool DoModalSave(int parentWindow)
        {
            using (SaveFileDialog Dialog = new SaveFileDialog { Title = Title, OverwritePrompt = false })
            {
                if (Dialog.ShowDialog() != DialogResult.OK) return false;
                FinalLocation = new GxObject(Path.GetDirectoryName(Dialog.FileName));
                Name = Path.GetFileName(Dialog.FileName);
                return true;
            }
        }
    }
}
