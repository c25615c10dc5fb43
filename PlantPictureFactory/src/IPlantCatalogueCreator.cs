using System;
using System.Runtime.InteropServices;

namespace PlantPictureFactory
{
    /// <summary>
    /// Interface to the Central Office Plant Picture Factory
    /// </summary>
    [ComVisible(true)]
    [Guid("1EF05DB5-6895-4b30-BDBC-04C52311E51D")]
    public interface IPlantCatalogueCreator
    {
        /// <summary>
        /// Creates a plant catalogue according to the search specifications in the XML Fragment
        /// </summary>
        /// <param name="ParentHWND">Handle of the parent window</param>
        /// <param name="ClientName">The client name to create the catalogue for</param>
        /// <param name="XMLFragment">Search criteria in the XML Fragment</param>
        void CreatePlantCatalogue(IntPtr ParentHWND, String ClientName, String XMLFragment);
    }

}
