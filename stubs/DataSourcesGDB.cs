// Stand-in for the GIS host's ESRI.ArcGIS.DataSourcesGDB namespace (not the host): a file or a
// personal geodatabase is a folder of class files.
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public class FileGDBWorkspaceFactoryClass : IWorkspaceFactory
    {
        /// <summary>Makes the database folder Name in Path; a COM error where it is there already.</summary>
        public IWorkspaceName Create(string Path, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string Folder = System.IO.Path.Combine(Workspace.HostPath(Path), Name);
            if (Directory.Exists(Folder)) throw Com.Error("Geoandmebaas " + Folder + " on juba olemas");
            Directory.CreateDirectory(Folder);
            return new Workspace(Folder);
        }

        public IWorkspace OpenFromFile(string FileName, int hWnd)
        {
            if (!Directory.Exists(Workspace.HostPath(FileName))) throw Com.Error("Geoandmebaasi " + FileName + " ei ole");
            return new Workspace(FileName);
        }
    }

    public class AccessWorkspaceFactoryClass : FileGDBWorkspaceFactoryClass { }
}
