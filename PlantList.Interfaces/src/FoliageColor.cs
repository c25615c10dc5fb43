/*
 * A selectable foliage color with a numeric Id, a Name and a Value flag whose changes raise
 * PropertyChanged. Name alone decides equality, hash code and displayed text.
 */
using System;
using System.ComponentModel;

namespace GarvoLio
{
    public class FoliageColor : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        public int Id { get; set; }
        public String Name { get; set; }
        #region Value
        private bool _Value;
        public bool Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                OnPropertyChanged("Value");
            }
        }
        #endregion

        #region Equals
        /// <summary>
        /// Unlike the flower color check, only a null Name refuses equality, so two instances with
        /// empty names compare equal. The comparison is case-sensitive and ignores Id and Value.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FoliageColor;

            if (other == null)
                return false;
            
            if (Name == null)
                return false;

            return Name.Equals(other.Name);
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Hashes Name alone, which matches Equals, and puts null names in bucket 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (Name == null)
                return 0;

            return Name.GetHashCode();
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return Name == null ? base.ToString() : Name;
        }
        #endregion
    }
}
