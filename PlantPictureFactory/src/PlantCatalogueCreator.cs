using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace PlantPictureFactory
{
    /// <summary>
    /// The Central Office Plant Picture Factory: makes a plant catalogue for a client, one page per plant, and previews it.
    /// </summary>
    [ComVisible(true), Guid("D5E8CCDA-F13C-4E3A-A7EF-843B54710130"), ClassInterface(ClassInterfaceType.None)]
    public class PlantCatalogueCreator : IPlantCatalogueCreator
    {
        /// <summary>
        /// COM clients create this class through a public parameterless constructor.
        /// </summary>
        public PlantCatalogueCreator() { }

        public void CreatePlantCatalogue(IntPtr ParentHWND, String ClientName, String XMLFragment)
        {
            try
            {
                byte[][] images;
                OPD.LabelingSearchResponse[] plants = FindPlants(XMLFragment, out images);
                if (plants.Length == 0)
                    return;
                ShowPreview(ParentHWND, ClientName, plants, images);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Reads the search criteria: the child elements of the fragment name the members of the search request;
        /// a missing or empty element means any value.
        /// </summary>
        public static OPD.LabelingSearchRequest ReadCriteria(String XMLFragment)
        {
            OPD.LabelingSearchRequest request = new OPD.LabelingSearchRequest();
            foreach (XElement e in XElement.Parse(XMLFragment).Elements())
            {
                PropertyInfo member = typeof(OPD.LabelingSearchRequest).GetProperty(e.Name.LocalName);
                if (member != null && e.Value.Trim().Length > 0)
                    member.SetValue(request, Convert.ChangeType(e.Value.Trim(), member.PropertyType, CultureInfo.InvariantCulture));
            }
            return request;
        }

        /// <summary>
        /// Asks the Online Plant Database for the plants that match the criteria and for each plant's first image
        /// (null or empty where a plant has none).
        /// </summary>
        public static OPD.LabelingSearchResponse[] FindPlants(String XMLFragment, out byte[][] images)
        {
            OPD.PlantSearchServiceClient client = new OPD.PlantSearchServiceClient();
            OPD.LabelingSearchResponse[] plants = client.SearchLabeling(ReadCriteria(XMLFragment));
            images = plants.Select(p => client.GetFirstPlantImage(p.HorticopiaId)).ToArray();
            client.Close();
            return plants;
        }

        private static void ShowPreview(IntPtr ParentHWND, String ClientName, OPD.LabelingSearchResponse[] plants, byte[][] images)
        {
            List<Canvas> pages = new List<Canvas>();
            for (int i = 0; i < plants.Length; i++)
            {
                // US Letter landscape at 96 units per inch, as frmPreview prints it (paper size 1, orientation 2, no margins).
                Canvas page = new Canvas { Width = 1056, Height = 816, Background = Brushes.White };
                AddText(page, ClientName, 32, 48);
                if (images[i] != null && images[i].Length > 0)
                {
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = new MemoryStream(images[i]);
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.EndInit();
                    bitmap.Freeze();
                    Image image = new Image { Source = bitmap, Stretch = Stretch.Uniform, Width = 960, Height = 560 };
                    Canvas.SetLeft(image, 48);
                    Canvas.SetTop(image, 112);
                    page.Children.Add(image);
                }
                AddText(page, plants[i].BotanicalName, 28, 688);
                AddText(page, plants[i].CommonName, 24, 736);
                pages.Add(page);
            }

            frmPreview w = new frmPreview(pages);
            new WindowInteropHelper(w).Owner = ParentHWND;
            w.ShowDialog();
        }

        private static void AddText(Canvas page, String text, double size, double top)
        {
            TextBlock block = new TextBlock { Text = text, FontSize = size };
            Canvas.SetLeft(block, 48);
            Canvas.SetTop(block, top);
            page.Children.Add(block);
        }
    }
}
