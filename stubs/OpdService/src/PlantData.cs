// Stand-in for the Online Plant Database (OPD) service: the plant records it answers from, read from data/plants.xml.
namespace OpdService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public class PlantRecord
    {
        public int Id;
        public string HorticopiaId, BotanicalName, CommonName, PlantTypes, Exposure, Moisture, BloomColors, FoliageColors, USDAZones, SunsetZones, Attributes;
        public int[] Images;

        /// <summary>The ids of a comma list such as "1,3,9" ("" gives none).</summary>
        public static int[] Ids(string list)
        {
            return (list ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0)
                .Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>The two numbers of a "lo,hi" pair.</summary>
        public static double[] Range(string pair)
        {
            return pair.Split(',').Select(s => double.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }
    }

    public class PlantData
    {
        public readonly string Folder;
        public readonly List<PlantRecord> Plants;

        public PlantData(string folder)
        {
            Folder = folder;
            Plants = XDocument.Load(Path.Combine(folder, "plants.xml")).Root.Elements("Plant").Select(e => new PlantRecord
            {
                Id = int.Parse((string)e.Attribute("Id"), CultureInfo.InvariantCulture),
                HorticopiaId = (string)e.Attribute("HorticopiaId"),
                BotanicalName = (string)e.Attribute("BotanicalName"),
                CommonName = (string)e.Attribute("CommonName"),
                PlantTypes = (string)e.Attribute("PlantTypes") ?? "",
                Exposure = (string)e.Attribute("Exposure"),
                Moisture = (string)e.Attribute("Moisture"),
                BloomColors = (string)e.Attribute("BloomColors") ?? "",
                FoliageColors = (string)e.Attribute("FoliageColors") ?? "",
                USDAZones = (string)e.Attribute("USDAZones"),
                SunsetZones = (string)e.Attribute("SunsetZones") ?? "",
                Attributes = (string)e.Attribute("Attributes") ?? "",
                Images = PlantRecord.Ids((string)e.Attribute("Images")),
            }).ToList();
        }

        /// <summary>The bytes of data/images/&lt;id&gt;.jpg, or null when there is no such image.</summary>
        public byte[] ImageBytes(int id)
        {
            string path = Path.Combine(Folder, "images", id.ToString(CultureInfo.InvariantCulture) + ".jpg");
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }
}
