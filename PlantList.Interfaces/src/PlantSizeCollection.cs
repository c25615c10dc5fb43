using System.Collections.ObjectModel;

namespace GarvoLio
{
    /// <summary>
    /// Custom collection for PlantSize which stores first element as System
    /// </summary>
    /// <remarks>
    /// XmlSerializer works great with .Net 2.0 classes, but .Net 1.0 classes
    /// seem to have no supported serialization method.  This class creates the 
    /// items collection as a custom Collection of PlantSize so that it's available
    /// when PlantList deserializes itself.
    /// </remarks>
    [System.Serializable]
    public class PlantSizeCollection : ObservableCollection<PlantSize>
    {
        private const string SYSTEM_SIZE = "None";

        /// <summary>
        /// Starts with one system placeholder, and ClearItems restores it, so the collection never
        /// ends up empty.
        /// </summary>
        public PlantSizeCollection() : base()
        {
            // Create default PlantSize for this collection
            this.InsertItem(0, new PlantSize(true));
        }
        protected override void InsertItem(int index, PlantSize item)
        {

            // Duplicates, as judged by PlantSize.Equals, are ignored silently.
            if (this.Contains(item))
            {
                return;
            }
            // Once the list is non-empty, a system item overwrites index 0 instead of growing the
            // list.
            if (this.Count > 0 && item.IsSystem)
            {
                this[0] = item;
            }
            else
            {
                base.InsertItem(index, item);
            }
            // Appending the first real item after the placeholder drops the placeholder. Inserting
            // a real item at index 0 leaves it at index 1.
            if (!item.IsSystem && this[0].IsSystem)
            {
                base.RemoveItem(0);
            }
        }

        protected override void RemoveItem(int index)
        {
            // Remove and RemoveAt cannot drop the system item. Only InsertItem does, through
            // base.RemoveItem.
            if (this[index].IsSystem)
            {
                return;
            }
            base.RemoveItem(index);
        }
        protected override void ClearItems()
        {
            base.ClearItems();
            this.Add(new PlantSize(true));
        }
    }
}
