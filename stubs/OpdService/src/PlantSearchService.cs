// Stand-in for the Online Plant Database (OPD) service: each operation searches and filters the plant data file.
namespace OpdService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.Text.RegularExpressions;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class PlantSearchService : IPlantSearchService
    {
        private readonly PlantData data;

        public PlantSearchService(string dataFolder)
        {
            data = new PlantData(dataFolder);
        }

        private static bool Contains(string text, string part)
        {
            return text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool HasName(PlantRecord p, string part)
        {
            return Contains(p.BotanicalName, part) || Contains(p.CommonName, part);
        }

        private static bool InRange(string pair, double value)
        {
            double[] r = PlantRecord.Range(pair);
            return r[0] <= value && value <= r[1];
        }

        private static bool SharesId(string plantList, string wanted)
        {
            return PlantRecord.Ids(plantList).Intersect(PlantRecord.Ids(wanted)).Any();
        }

        /// <summary>A botanical name without text in parentheses, punctuation and repeated spaces.</summary>
        private static string Normalise(string name)
        {
            string s = Regex.Replace(name ?? "", @"\(.*\)", "");
            s = Regex.Replace(s, @"[^\w\ ]", "");
            return Regex.Replace(s, " +", " ").Trim();
        }

        private static PlantDetail Detail(PlantRecord p)
        {
            return p == null ? null : new PlantDetail { BotanicalName = p.BotanicalName, CommonName = p.CommonName, Images = p.Images.ToArray() };
        }

        private static MatchPlantResult Match(PlantRecord p)
        {
            return new MatchPlantResult { HorticopiaID = p.HorticopiaId, BotanicalName = p.BotanicalName, CommonName = p.CommonName };
        }

        private static LabelingSearchResponse Labeling(PlantRecord p)
        {
            return new LabelingSearchResponse
            {
                Id = p.Id, HorticopiaId = p.HorticopiaId, BotanicalName = p.BotanicalName, CommonName = p.CommonName,
                PlantTypes = p.PlantTypes, Exposure = p.Exposure, Moisture = p.Moisture, BloomColors = p.BloomColors,
                FoliageColors = p.FoliageColors, USDAZones = p.USDAZones, SunsetZones = p.SunsetZones, SunsetZonesVerbose = p.SunsetZones,
            };
        }

        public SearchResponse[] Search(SearchRequest request)
        {
            string name = request == null ? null : request.Name;
            if (string.IsNullOrEmpty(name))
                return new SearchResponse[0];
            return data.Plants.Where(p => string.Equals(p.HorticopiaId, name, StringComparison.OrdinalIgnoreCase) || HasName(p, name))
                .OrderBy(p => p.BotanicalName, StringComparer.OrdinalIgnoreCase)
                .Select(p => new SearchResponse { Id = p.Id, BotanicalName = p.BotanicalName, CommonName = p.CommonName }).ToArray();
        }

        public PlantDetail GetDetails(int plantId)
        {
            return Detail(data.Plants.FirstOrDefault(p => p.Id == plantId));
        }

        public PlantDetail GetDetailsByHorticopiaId(string HorticopiaId)
        {
            return Detail(data.Plants.FirstOrDefault(p => string.Equals(p.HorticopiaId, HorticopiaId, StringComparison.OrdinalIgnoreCase)));
        }

        public byte[] GetPlantImageById(int id)
        {
            return data.ImageBytes(id);
        }

        public MatchPlantResult[] MatchPlant(string BotanicalName, string Genus, string Species, string Cultivar)
        {
            string wanted = Normalise(BotanicalName);
            var found = data.Plants.Where(p => wanted.Length > 0 && string.Equals(Normalise(p.BotanicalName), wanted, StringComparison.OrdinalIgnoreCase)).ToList();
            if (found.Count == 0 && !string.IsNullOrEmpty(Genus))
            {
                found = data.Plants.Where(p =>
                {
                    string[] words = Normalise(p.BotanicalName).Split(' ');
                    Func<string, bool> has = w => string.IsNullOrEmpty(w) || words.Skip(1).Contains(w, StringComparer.OrdinalIgnoreCase);
                    return string.Equals(words[0], Genus, StringComparison.OrdinalIgnoreCase) && has(Species) && has(Cultivar);
                }).ToList();
            }
            return found.Select(Match).ToArray();
        }

        public MatchPlantResult[] MatchPlantSearch(string SearchString)
        {
            if (string.IsNullOrEmpty(SearchString))
                return new MatchPlantResult[0];
            return data.Plants.Where(p => HasName(p, SearchString)).Select(Match).ToArray();
        }

        public LabelingSearchResponse[] DownloadPlants(string USDAZones, string SunsetZones, string PlantTypes)
        {
            IEnumerable<PlantRecord> q = data.Plants;
            if (!string.IsNullOrEmpty(USDAZones))
            {
                double[] want = PlantRecord.Range(USDAZones);
                q = q.Where(p => { double[] r = PlantRecord.Range(p.USDAZones); return r[0] <= want[1] && want[0] <= r[1]; });
            }
            if (!string.IsNullOrEmpty(SunsetZones))
                q = q.Where(p => SharesId(p.SunsetZones, SunsetZones));
            if (!string.IsNullOrEmpty(PlantTypes))
                q = q.Where(p => SharesId(p.PlantTypes, PlantTypes));
            return q.OrderBy(p => p.BotanicalName, StringComparer.OrdinalIgnoreCase).Select(Labeling).ToArray();
        }

        public LabelingSearchResponse[] DownloadPlantsByHortIds(string Ids)
        {
            string[] ids = (Ids ?? "").Replace("'", "").Replace(" ", "").Split(',');
            return data.Plants.Where(p => ids.Contains(p.HorticopiaId, StringComparer.OrdinalIgnoreCase)).Select(Labeling).ToArray();
        }

        public LabelingSearchResponse[] SearchLabeling(LabelingSearchRequest request)
        {
            IEnumerable<PlantRecord> q = data.Plants;
            if (request == null)
                return q.Select(Labeling).ToArray();
            if (!string.IsNullOrEmpty(request.Name))
                q = q.Where(p => HasName(p, request.Name));
            if (request.PlantType != 0)
                q = q.Where(p => PlantRecord.Ids(p.PlantTypes).Contains(request.PlantType));
            if (request.USDAZone != 0)
                q = q.Where(p => InRange(p.USDAZones, request.USDAZone));
            if (request.SunsetZone != 0)
                q = q.Where(p => PlantRecord.Ids(p.SunsetZones).Contains(request.SunsetZone));
            if (request.Exposure != 0)
                q = q.Where(p => InRange(p.Exposure, request.Exposure));
            if (request.Moisture != 0)
                q = q.Where(p => InRange(p.Moisture, request.Moisture));
            if (!string.IsNullOrEmpty(request.BloomColors))
                q = q.Where(p => SharesId(p.BloomColors, request.BloomColors));
            if (!string.IsNullOrEmpty(request.FoliageColors))
                q = q.Where(p => SharesId(p.FoliageColors, request.FoliageColors));
            if (request.Attribute != 0)
                q = q.Where(p => PlantRecord.Ids(p.Attributes).Contains(request.Attribute));
            return q.Select(Labeling).ToArray();
        }
    }
}
