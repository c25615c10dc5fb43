namespace SSLabel.LilyData {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LilyPlantCategoryType", Namespace="http://schemas.datacontract.org/2004/07/GarvoLio")]
    public enum LilyPlantCategoryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlantCategory = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Horticopia = 1,
    }
}
