/*
 * Plain data record for one item: string fields, including Quantity, plus an integer category.
 */
using System;

namespace DesignLabeling
{
    public class LEItem
    {
        public string UniqueId { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Units { get; set; }
        public string Quantity { get; set; }
        public int Category { get; set; }
    }
}
