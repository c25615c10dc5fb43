using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace GarvoLio
{
    /// <summary>
    /// Climate zone identified by its zone number
    /// </summary>
    public class SunsetZone : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes an instance of the object
        /// </summary>
        public SunsetZone()
        {
        }

        #region Constructor(s)

        /// <summary>
        /// Initializes an instance of the object
        /// </summary>
        /// <param name="zone"></param>
        public SunsetZone(int zone)
        {
            Zone = zone;
        }

        #endregion

        #region Properties

        public int Zone { get; set; }

        #endregion

        #region DataBinding(s)

        /// <summary>
        /// Culture is read once, when the type is first used, from whichever thread that is; later
        /// culture changes do not reach Text.
        /// </summary>
        private static IFormatProvider cc = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Read-only text correlative to the <see cref="Zone"/> property
        /// </summary>
        /// <remarks>
        /// This property was defined so that controls such as a dropdown list does not need a converter.
        /// </remarks>
        public string Text
        {
            // Gives the same shape as ToString, e.g. zone 7 gives "Zone 7", so a list can show
            // either.
            get { return string.Format(cc, "Zone {0}", Zone); }
        }

        bool _Value;
        /// <summary>
        /// Property is intended for data binding, specifically, as an indicator for a <see cref="System.ComponentModel.ICollectionView"/>
        /// </summary>
        public bool Value
        {
            get { return _Value; }
            // Every set raises the change, even when the value is the same.
            set { _Value = value; OnPropertyChanged("Value"); }
        }

        /// <summary>
        /// Remember - define an event on the Control for a handler.
        /// </summary>
        /// 
        /// <remarks>
        /// The C# complier will automatically '+=' subscribe this CLASS with the EVENT upon adding the event handler on the Control " <controls:PieChart PropertyChanged="HandlerName"/> "
        /// </remarks>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        /// <summary>
        /// Determines if the current instance is equal to <paramref name="obj"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null and other types compare unequal; Value is ignored, so a ticked and an unticked
            // zone 7 are equal.
            if (!(obj is SunsetZone))
                return false;

            var sc = obj as SunsetZone;
            return this.Zone.Equals(sc.Zone);
        }

        /// <summary>
        /// Gets an int type that represents this instance
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, so Zone must not change while the instance
            // sits in a hashed collection.
            return Zone.GetHashCode();
        }

        /// <summary>
        /// Represents this instance as a <see cref="System.String"/>
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "Zone " + Zone;
        }
    }
}
