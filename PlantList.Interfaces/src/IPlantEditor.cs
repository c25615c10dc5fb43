/*
 * Contract for a view that displays a single plant.
 */
namespace GarvoLio
{
  public interface IPlantEditor
  {
    void ShowPlant(Plant plant);
  }
}
