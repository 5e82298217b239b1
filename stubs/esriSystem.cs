// Stand-in for the GIS host's ESRI.ArcGIS.esriSystem namespace (not the host): only the members
// that the program calls, and a licence service that refuses every product code.
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseProductCode
    {
        esriLicenseProductCodeArcView = 40,
        esriLicenseProductCodeArcEditor = 50,
        esriLicenseProductCodeArcInfo = 60
    }

    public enum esriLicenseExtensionCode { }

    public enum esriLicenseStatus
    {
        esriLicenseAvailable = 10,
        esriLicenseUnavailable = 12,
        esriLicenseCheckedOut = 14
    }

    public interface IAoInitialize
    {
        esriLicenseStatus Initialize(esriLicenseProductCode ProductCode);
        esriLicenseStatus CheckOutExtension(esriLicenseExtensionCode ExtensionCode);
        void Shutdown();
    }

    /// <summary>The licence service: no licence can be had here, so every request is refused.</summary>
    public class AoInitializeClass : IAoInitialize
    {
        public esriLicenseStatus Initialize(esriLicenseProductCode ProductCode)
        {
            return esriLicenseStatus.esriLicenseUnavailable;
        }

        public esriLicenseStatus CheckOutExtension(esriLicenseExtensionCode ExtensionCode)
        {
            return esriLicenseStatus.esriLicenseUnavailable;
        }

        public void Shutdown() { }
    }

    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }

    public interface IPropertySet
    {
        object GetProperty(string Name);
    }

    /// <summary>KEY=VALUE pairs; a missing key gives null.</summary>
    internal class PropertySet : IPropertySet
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public object GetProperty(string Name)
        {
            object Value;
            return Values.TryGetValue(Name, out Value) ? Value : null;
        }
    }

    public interface IName
    {
        object Open();
    }
}
