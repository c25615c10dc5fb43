/*
 * Holds one matched plant record (identifier, botanical name and common name) and a selection
 * flag. Only Selected raises PropertyChanged, so bound views refresh when the selection changes
 * but not when the three name properties change.
 */
using System.ComponentModel;

namespace GarvoLio
{
  public class OPDSingleMatchItem : INotifyPropertyChanged
  {
    #region Properties

    public string HorticopiaId { get; set; }
    public string BotanicalName { get; set; }
    public string CommonName { get; set; }

    #region bool Selected { get; set; }

    private bool _Selected;

    /// <summary>
    /// Gets or sets a Boolean value that indicates if the item is selected.
    /// </summary>
    public bool Selected
    {
      get { return _Selected; }
      set
      {
        _Selected = value;
        // Raises the event on every set, even when the new value equals the old one.
        OnPropertyChanged("Selected");
      }
    }

    #endregion bool Selected { get; set; }

    #endregion Properties

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
    }

    #endregion Events
  }
}
