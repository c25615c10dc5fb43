/*
 * Event data carrying one Plant, which is set at construction and exposed read-only.
 */
using System;

namespace GarvoLio
{
  public class PlantEventArgs : EventArgs
  {
    private readonly Plant _plant;
    
    public PlantEventArgs(Plant plant)
    {
      _plant = plant;
    }

    public Plant Plant
    {
      get { return _plant; }
    }
  }
}
