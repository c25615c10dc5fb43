/*
 * Contract for plant list storage. In PlantRepository, OpenFile or the two-argument SaveFile sets
 * the list and path that SaveFile() and the plant queries then use.
 */
using System.Collections.Generic;

namespace GarvoLio
{
  public interface IPlantRepository
  {
    PlantList OpenFile(string path);
    
    PlantList SaveFile();
    PlantList SaveFile(PlantList plants, string path);

    PlantList PlantList { get; }

    ICollection<Plant> Plants { get; }
    ICollection<Plant> FilteredPlants(string searchFor);

    string FilePath { get; }
  }
}
