/*
 * Holds one sellable size of a plant with its SKU, price and hot-list flag, each raising
 * PropertyChanged when set. A size created as a system size starts with the placeholder name in
 * SYSTEM_SIZE. It loses that status as soon as any of its four editable values is assigned.
 * Equality compares Size, Sku and the hot-list flag, and hashing uses Size alone.
 */
using System;
using System.ComponentModel;

namespace GarvoLio
{
    public class PlantSize : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        public PlantSize()
        {
            // Goes through the setter, so it raises an IsHotListItem change. IsSystem is already
            // false here.
            IsHotListItem = false;
        }

        /// <summary>
        /// Writes the fields directly, so no change events fire and IsSystem survives construction.
        /// A system size gets the name "None", and a non-system one keeps a null Size.
        /// </summary>
        public PlantSize(bool isSystem)
        {
            _isSystem = isSystem;
            if (isSystem)
                _size = SYSTEM_SIZE;

            _IsHotlistItem = false;
            _price = 0;
        }

        public const String SYSTEM_SIZE = "None";

        #region Size
        private String _size;
        public virtual String Size
        {
            get { return _size; }
            set
            {
                // Clearing IsSystem first means listeners hear the IsSystem change before the Size
                // change.
                if (IsSystem)
                    IsSystem = false;
                _size = value;
                NotifyPropertyChanged("Size");
            }
        }
        #endregion

        #region Sku
        private String _sku;
        public String Sku
        {
            get { return _sku; }
            set
            {
                if (IsSystem)
                    IsSystem = false;
                _sku = value;
                NotifyPropertyChanged("Sku");
            }
        }
        #endregion
        #region Price
        private decimal _price;
        public decimal Price
        {
            get { return _price; }
            set
            {
                if (IsSystem)
                    IsSystem = false;
                _price = value;
                NotifyPropertyChanged("Price");
            }
        }
        #endregion
        #region IsHotListItem
        private bool _IsHotlistItem;
        public bool IsHotListItem
        {
            get { return _IsHotlistItem; }
            set
            {
                if (IsSystem)
                    IsSystem = false;
                _IsHotlistItem = value;
                NotifyPropertyChanged("IsHotListItem");
            }
        }
        #endregion

        #region IsSystem
        private bool _isSystem;
        public bool IsSystem
        {
            get { return _isSystem; }
            set
            {
                _isSystem = value;
                NotifyPropertyChanged("IsSystem");
            }
        }
        #endregion

        #region Equals
        /// <summary>
        /// Price and IsSystem are ignored. String comparisons are ordinal and case-sensitive, and
        /// two null Sizes count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PlantSize;

            if (other == null)
                return false;

            if (Size != other.Size)
                return false;


            if (IsHotListItem != other.IsHotListItem)
                return false;

            if (Sku != other.Sku)
                return false;

            return true;
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Uses Size only, which stays consistent with Equals because equal sizes always share the
        /// same Size. A null Size maps to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (Size == null)
                return 0;

            return Size.GetHashCode();
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            if (Size == null)
                return base.ToString();

            return Size;
        }
        #endregion

  
    }
}
