/*
 * Picks the item template from the window's sort radio button: botanicalTemplate when botanical
 * sort is checked, otherwise commonTemplate, found through the lstPlants resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarvoLio
{
  public class PlantListTemplateSelector : DataTemplateSelector
  {
    public Editor Window { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      var templateKey = "botanicalTemplate";
      if (Window.rdoSortBotanical.IsChecked.Value)
      {
        templateKey = "botanicalTemplate";
      }
      else
      {
        templateKey = "commonTemplate";
      }

      return Window.lstPlants.FindResource(templateKey) as DataTemplate;
    }
  }
}
