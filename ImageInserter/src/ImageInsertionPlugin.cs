/*
 * A COM entry point that answers SearchImages by creating a new frmImages, passing all four
 * arguments to its GetResults, and returning that string unchanged.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DSErrorHandler;


namespace ImageInserter{
    /// <summary>
    /// ClassInterfaceType.None makes COM clients reach this class only through
    /// IImageInsertionPlugin.
    /// </summary>
    [ComVisible(true), Guid("5B5E0122-AEA6-4b71-9C40-36A9E13BA23A"), ClassInterface(ClassInterfaceType.None)]
    public class ImageInsertionPlugin : IImageInsertionPlugin {
        /// <summary>
        /// COM creation needs a public parameterless constructor.
        /// </summary>
        public ImageInsertionPlugin() { }
        public String SearchImages(IntPtr ParentHWND, String DalviriaId, String PlantIdentifier, String SearchString) {
            frmImages Frm = new frmImages();
            String PhotoInfo = Frm.GetResults(ParentHWND, DalviriaId, PlantIdentifier, SearchString);
            return PhotoInfo;
        }
    }
}
