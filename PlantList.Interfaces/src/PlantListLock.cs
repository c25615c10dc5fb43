/*
 * Holds the machine, user and date strings of a plant list lock, serialized by XmlSerializer as
 * elements under a namespaced PlantList root.
 */
using System;
using System.Xml.Serialization;

namespace GarvoLio
{
    [Serializable()]
    [XmlRoot("PlantList", Namespace = "http://www.garvolio.com/schemas/PlantList/v1.0")]
    public class PlantListLock
    {
        [XmlElement]
        public string Machine { get; set; }

        [XmlElement]
        public string User { get; set; }

        [XmlElement]
        public string Date { get; set; }

    }

}
