using System;

namespace DesignLabeling
{
    /// <summary>
    /// One label of the user's design-label list (.dlb), or one estimating material or kit row.
    /// The property names are the element names in the list file.
    /// </summary>
    public class MaterialListItem
    {
        public Guid Id { get; set; }
        public string Text { get; set; } = "";
        public decimal Price { get; set; }
        /// <summary>0 each, 1 area, 2 length.</summary>
        public int MeasurementType { get; set; }
        /// <summary>As Utility.LinkTypeEnum.</summary>
        public int LinkType { get; set; }
        public string LinkId { get; set; } = "";
        public string LinkName { get; set; } = "";
        public string KitId { get; set; } = "";
        public string KitName { get; set; } = "";
        /// <summary>The data source the link was made in, as (int)DataSourceLinkType.</summary>
        public int LinkSrc { get; set; }
        public int Quantity { get; set; }
    }
}
