/*
 * Starts ArcObjects licensing with three product codes and no extensions, then runs MainForm on an
 * STA thread.
 */
using System;
using System.Windows.Forms;

namespace SDEChanges
{
    static class Program
    {
        private static LicenseInitializer AOLicenseInitializer = new LicenseInitializer();
        [STAThread]
        static void Main()
        {
            AOLicenseInitializer.InitializeApplication(new ESRI.ArcGIS.esriSystem.esriLicenseProductCode[] {
                ESRI.ArcGIS.esriSystem.esriLicenseProductCode.esriLicenseProductCodeArcView,
                ESRI.ArcGIS.esriSystem.esriLicenseProductCode.esriLicenseProductCodeArcEditor,
                ESRI.ArcGIS.esriSystem.esriLicenseProductCode.esriLicenseProductCodeArcInfo},
                new ESRI.ArcGIS.esriSystem.esriLicenseExtensionCode[] { });
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            // This line runs only after Application.Run returns, when the main form closes, so
            // licensing shuts down once the UI has finished.
            AOLicenseInitializer.ShutdownApplication();
        }
    }
}
