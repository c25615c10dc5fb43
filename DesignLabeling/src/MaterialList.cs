/*
 * Holds material items in an observable collection and passes Add, Remove, the indexer and Count
 * straight through to it. It is the root type that MaterialListLoader serializes. Items has only a
 * getter, so XmlSerializer fills the existing collection by adding to it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace DesignLabeling
{
    public class MaterialList
    {
        #region Private Fields
        /// <summary>
        /// Initialized inline so that Items is never null, including on a freshly deserialized
        /// list.
        /// </summary>
        private ObservableCollection<MaterialListItem> _items = new ObservableCollection<MaterialListItem>();
        #endregion Private Fields

        #region Public Methods
        public void Add(MaterialListItem item)
        {
            this.Items.Add(item);
        }

        public void Remove(MaterialListItem item)
        {
            this.Items.Remove(item);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Out-of-range indexes throw ArgumentOutOfRangeException from the underlying collection.
        /// </summary>
        public MaterialListItem this[int index]
        {
            get
            {
                return this.Items[index];
            }
            set
            {
                this.Items[index] = value;
            }
        }

        public int Count
        {
            get
            {
                return this.Items.Count;
            }
        }

        public ObservableCollection<MaterialListItem> Items
        {
            get
            {
                return this._items;
            }
        }
        #endregion
    }
}
