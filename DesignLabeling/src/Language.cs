/*
 * Picks one of two wordings for each on-screen caption by data source link type.
 * DataSourceLinkType.LegacyQuoteManage gets the legacy term and every other link type gets the
 * default term. Each public method hands its pair of strings to GetCaption, which makes the
 * choice.
 */
using System.Collections.Generic;

namespace DesignLabeling
{
    public static class Language
    {
        public static string Material(DataSourceLinkType linkType)
        {
            return GetCaption(linkType, "Materials", "Hardscapes");
        }

        public static string MiscItems(DataSourceLinkType linkType)
        {
            return GetCaption(linkType, "Misc Items", "Gen. Conditions");
        }

        public static string LeadItem(DataSourceLinkType linkType)
        {
            return GetCaption(linkType, "Lead Item", "Variable Component");
        }

        public static string Favorites(DataSourceLinkType linkType)
        {
            return GetCaption(linkType, "Favorites", "Hot List");
        }

        public static string Division(DataSourceLinkType linkType)
        {
            return GetCaption(linkType, "Division", "Profit Center");
        }

        /// <summary>
        /// Only LegacyQuoteManage switches to legacyValue, and any other value keeps defaultValue.
        /// For example, Division(LegacyQuoteManage) returns "Profit Center" while any other type
        /// returns "Division".
        /// </summary>
        static string GetCaption(DataSourceLinkType linkType, string defaultValue, string legacyValue)
        {
            string caption = defaultValue;
            if (linkType == DataSourceLinkType.LegacyQuoteManage)
            {
                caption = legacyValue;
            }

            return caption;
        }
    }
}
