// Data contracts of the Lily "Manage website" service that the generated proxy files use and do not hold,
// with the members DesignLabeling (and the Lily stand-in serving SSLabel) read.
namespace DesignLabeling.LilyData {

    /// <summary>
    /// Name and Namespace fix the XML contract name, so the C# class can be renamed without
    /// changing the messages as long as these values stay the same. Only properties marked
    /// DataMember are serialized, and with no Order given they are written in ordinal alphabetical
    /// order after any base-class members.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MaterialCategory", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class MaterialCategory : ObjectBase {
        /// <summary>
        /// A DataMember with no Name takes the property name as its element name, so renaming Id or
        /// Name here changes the wire contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    /// <summary>
    /// Same shape as MaterialCategory, but a separate contract name, so the serializer never treats
    /// one as the other.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="KitCategory", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class KitCategory : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PlantCategory", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class PlantCategory : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    /// <summary>
    /// Carries Code where the category contracts carry Name, so code that reads a name from it must
    /// use Code.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitType", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class UnitType : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
    }

    /// <summary>
    /// Keyed by a Guid UniqueId rather than an int Id; members are written in the order Name,
    /// UniqueId, UnitPrice, because "Uniq" sorts before "Unit".
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MaterialSupplier", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class MaterialSupplier : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UniqueId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// decimal keeps prices such as 12.10 exact, where double could round them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitPrice { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Kit", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class Kit : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UniqueId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    /// <summary>
    /// The key here is spelled ItemID, and XML element names are case-sensitive, so this spelling
    /// must match the service's own element name exactly.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="KitItem", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class KitItem : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ItemID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// Written last, after ItemID and Name, by the alphabetical member order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal UnitPrice { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LaborType", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class LaborType : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UniqueId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    /// <summary>
    /// Unlike Kit, LaborType and MaterialSupplier, its Guid key is named Id, so code that treats
    /// these contracts alike cannot read one shared key property name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Equipment", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class Equipment : ObjectBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// The order on the wire is Id, Name, UnitTypeID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitTypeID { get; set; }
    }

    /// <summary>
    /// Declares no members, so it carries only what ObjectBase contributes, if anything.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LaborRate", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    [System.SerializableAttribute()]
    public class LaborRate : ObjectBase {
    }
}
