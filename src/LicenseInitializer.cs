using ESRI.ArcGIS.esriSystem;

namespace SDEChanges
{
    /// <summary>
    /// Asks the host's licence service for a product licence before any ArcObjects are made, and
    /// gives it back when the program ends.
    /// </summary>
    public class LicenseInitializer
    {
        private IAoInitialize AoInit;

        /// <summary>
        /// Tries the product codes in their order and takes the first one granted, with the listed
        /// extensions; returns whether a licence was granted.
        /// </summary>
        public bool InitializeApplication(esriLicenseProductCode[] ProductCodes, esriLicenseExtensionCode[] ExtensionCodes)
        {
            IAoInitialize Init = new AoInitializeClass();
            foreach (esriLicenseProductCode ProductCode in ProductCodes)
            {
                if (Init.Initialize(ProductCode) != esriLicenseStatus.esriLicenseCheckedOut) continue;
                AoInit = Init;
                foreach (esriLicenseExtensionCode ExtensionCode in ExtensionCodes)
                {
                    if (Init.CheckOutExtension(ExtensionCode) != esriLicenseStatus.esriLicenseCheckedOut) return false;
                }
                return true;
            }
            return false;
        }

        public void ShutdownApplication()
        {
            if (AoInit != null) AoInit.Shutdown();
            AoInit = null;
        }
    }
}
