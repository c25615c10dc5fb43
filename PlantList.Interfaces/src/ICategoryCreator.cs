/*
 * Contract for a category-creating view that raises PlantCategoryCreated and inherits the
 * PlantListChanged event.
 */
using System;

namespace GarvoLio
{
  public interface ICategoryCreator : IPlantListChanger
  {
    void ShowMessage(string message);

    void OnCategoryCreated(PlantCategory newCategory);
    event EventHandler<PlantCategoryEventArgs> PlantCategoryCreated;
  }
}
