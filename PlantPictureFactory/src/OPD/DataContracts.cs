/*
 * Holds the data contracts exchanged with the online plant search service: the plain search, plant
 * detail, labeling search and plant match messages. Each class pairs its contract name with one
 * shared contract namespace, and the serializer matches members on both, so changing either stops
 * the service's data from binding. Members carry no explicit names, so each property name is also
 * its name on the wire.
 */
namespace PlantPictureFactory.OPD
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The namespace repeated on each class must stay identical to the one the service uses.
    /// </summary>
    [DataContract(Name = "SearchRequest", Namespace = "http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
    public class SearchRequest { [DataMember] public string Name { get; set; } }

    [DataContract(Name = "SearchResponse", Namespace = "http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
    public class SearchResponse
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string BotanicalName { get; set; }
        [DataMember] public string CommonName { get; set; }
    }

    [DataContract(Name = "PlantDetail", Namespace = "http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
    public class PlantDetail
    {
        [DataMember] public string BotanicalName { get; set; }
        [DataMember] public string CommonName { get; set; }
        /// <summary>
        /// IDs of the plant's images, not the image data itself.
        /// </summary>
        [DataMember] public int[] Images { get; set; }
    }

    /// <summary>
    /// ReadCriteria fills these by element name; members it leaves unset go out as 0 for numbers
    /// and null for strings.
    /// </summary>
    [DataContract(Name = "LabelingSearchRequest", Namespace = "http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
    public class LabelingSearchRequest
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public int PlantType { get; set; }
        /// <summary>
        /// A double, so ReadCriteria accepts a zone written with a decimal point, parsed with the
        /// invariant culture.
        /// </summary>
        [DataMember] public double USDAZone { get; set; }
        [DataMember] public int SunsetZone { get; set; }
        [DataMember] public int Exposure { get; set; }
        [DataMember] public int Moisture { get; set; }
        [DataMember] public string BloomColors { get; set; }
        [DataMember] public string FoliageColors { get; set; }
        [DataMember] public int Attribute { get; set; }
    }

    [DataContract(Name = "LabelingSearchResponse", Namespace = "http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
    public class LabelingSearchResponse
    {
        [DataMember] public int Id { get; set; }
        /// <summary>
        /// FindPlants passes this to GetFirstPlantImage to fetch each plant's picture.
        /// </summary>
        [DataMember] public string HorticopiaId { get; set; }
        [DataMember] public string BotanicalName { get; set; }
        [DataMember] public string CommonName { get; set; }
        [DataMember] public string PlantTypes { get; set; }
        [DataMember] public string Exposure { get; set; }
        [DataMember] public string Moisture { get; set; }
        [DataMember] public string BloomColors { get; set; }
        [DataMember] public string FoliageColors { get; set; }
        [DataMember] public string USDAZones { get; set; }
        [DataMember] public string SunsetZones { get; set; }
        [DataMember] public string SunsetZonesVerbose { get; set; }
    }

    [DataContract(Name = "MatchPlantResult", Namespace = "http://schemas.datacontract.org/2004/07/GarvoLio.Services")]
    public class MatchPlantResult
    {
        /// <summary>
        /// Spelled ID rather than Id as in the other contracts, and that spelling is part of the
        /// wire name.
        /// </summary>
        [DataMember] public string HorticopiaID { get; set; }
        [DataMember] public string BotanicalName { get; set; }
        [DataMember] public string CommonName { get; set; }
    }
}
