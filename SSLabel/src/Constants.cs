namespace SSLabel
{
    /// <summary>
    /// Values the panel compares with its stored settings and sends with its searches.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The plant source (Utility.MyPlantsLoc): 0 the local plant list, 1 the Manage Website list, 2 the legacy Q/M database.
        /// </summary>
        public static class PlantSearchType
        {
            public const int OnlineDatabase = 0;
            public const int MyPlants = 1;
            public const int Legacy = 2;
        }

        public enum PlantSearchTypeIndex
        {
            PlantList = 0,
            OnlineDatabase = 1,
            HotList = 2,
            ManageWebsiteQM = 3,
            ManageWebsiteFavorites = 4,
            LegacyQM = 5,
            LegacyHotList = 6,
            LegacySoftscapeKits = 7
        }

        public enum AttributeFilter
        {
            AttractiveFoliage = 1,
            BirdAttract = 2,
            Edible = 3,
            FragrantFoliage = 4,
            GrowsSubmerged = 5,
            Invasive = 6,
            Naturalizing = 7,
            NorthAmericanNative = 8,
            NotNorthAmericanNative = 9,
            Poisonous = 10,
            WetlandsPlant = 11
        }

        public enum ExposureFilter { FullShade = 1, PartialShadeOrSun = 2, FullSun = 3 }

        public enum MoistureFilter { Dry = 1, Moist = 2, Wet = 3 }

        public enum CheckBoxState { Unchecked = 0, Checked = 1 }
    }
}
