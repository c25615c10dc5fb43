/*
 * Event data carrying one PlantCategory, which is set in the constructor and exposed read-only.
 */
using System;

namespace GarvoLio
{
  public class PlantCategoryEventArgs : EventArgs
  {
    private readonly PlantCategory _category;
    
    public PlantCategoryEventArgs(PlantCategory category)
    {
      _category = category;
    }

    public PlantCategory Category
    {
      get { return _category; }
    }
  }
}
