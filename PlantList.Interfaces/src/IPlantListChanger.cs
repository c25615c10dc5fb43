/*
 * A single event that other interfaces inherit to signal that the plant list changed.
 */
using System;

namespace GarvoLio
{
  public interface IPlantListChanger
  {
    event EventHandler<EventArgs> PlantListChanged;
  }
}
