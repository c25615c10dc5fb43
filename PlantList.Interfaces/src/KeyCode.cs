/*
 * Holds a code of at most three characters that raises change notifications for data binding and
 * tracks whether the code was set after construction. Null clears it to empty without notifying.
 */
using System;
using System.ComponentModel;

namespace GarvoLio
{
    public class KeyCode : INotifyPropertyChanged
    {
        public KeyCode()
        {
        }

        public KeyCode(string code)
        {
            Code = code;
            // Setting Code above marks the instance altered, so this resets the flag; only later
            // assignments count as manual changes.
            IsManuallyAltered = false;
        }

        #region Properties

        string _code = string.Empty;
        public string Code
        {
            set
            {
                // Clearing to empty fires no events and leaves IsManuallyAltered unchanged.
                if (value == null)
                {
                    _code = string.Empty;
                    return;
                }

                // A too-long value throws before anything changes, so "ABCD" fails and keeps the
                // old code, while "ABC" is accepted.
                if (value.Length > 3)
                    throw new ArgumentOutOfRangeException("value", Properties.Resources.KeyCodeTooLongMessage);

                _code = value;

                this.IsManuallyAltered = true;
                this.OnPropertyChanged("IsManuallyAltered");
                this.OnPropertyChanged("Code");
            }
            get { return _code; }
        }

        public bool IsManuallyAltered { get; set; }

        #endregion

        public override bool Equals(object obj)
        {
            KeyCode other = obj as KeyCode;
            if (other == null)
                return false;

            if (this.Code != other.Code)
                return false;

            // Two keys with the same code are unequal when only one was altered.
            if (this.IsManuallyAltered != other.IsManuallyAltered)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Code is never null, because the setter maps null to empty.
            return Code.GetHashCode();
        }

        public override string ToString()
        {
            // With an empty code, this falls back to the default type-name text.
            if (string.IsNullOrEmpty(Code))
                return base.ToString();
            return Code;
        }

        #region INPC

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
