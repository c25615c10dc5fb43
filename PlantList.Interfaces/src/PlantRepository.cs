using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using GarvoLio.Properties;

namespace GarvoLio
{
  /// <summary>
  /// Holds the file path and list of the last successful open or save; both start unset, so Plants
  /// and FilteredPlants throw until one succeeds.
  /// </summary>
  public class PlantRepository : IPlantRepository
  {
    private string _filePath = String.Empty;
    private PlantList _plantList;

    /// <summary>
    /// Opens a Plant List file and set the list container in the repository.
    /// </summary>
    /// <param name="path">Path to the file to open.</param>
    public PlantList OpenFile(string path)
    {
      if (String.IsNullOrEmpty(path))
        throw new ArgumentNullException("path");

      _plantList = PlantListLoader.Load(path);
      _filePath = path;
      
      return PlantList;
    }

    /// <summary>
    /// Save active Plant List into a file.
    /// </summary>
    /// <param name="plants">Plants list to save.</param>
    /// <param name="path">File path to the Plant List file to save.</param>
    public PlantList SaveFile(PlantList plants, string path)
    {
      if (plants == null) throw new ArgumentNullException("plants");
      if (String.IsNullOrEmpty(path)) throw new ArgumentNullException("path");

      PlantListLoader.Save(plants, path);
      _filePath = path;
      _plantList = plants;
      return PlantList;
    }

    public PlantList SaveFile()
    {
      // Re-saves to the last path; an empty path means nothing has been opened or saved yet.
      if (String.IsNullOrEmpty(FilePath))
        throw new InvalidOperationException(Resources.FilePathNotSetErrorMessage);

      SaveFile(PlantList, FilePath);
      return PlantList;
    }

    public string FilePath
    {
      get { return _filePath; }
    }

    public PlantList PlantList
    {
      get { return _plantList; }
    }

    public ICollection<Plant> Plants { 
      get
      {
        if (PlantList == null)
          throw new InvalidOperationException(Resources.PlantListNotSetErrorMessage);

        // Returns a new sorted copy each time, so callers can change it without touching
        // PlantList.Items.
        List<Plant> queryResult = PlantList.Items.OrderBy(OrderByFunction).ToList();

        return queryResult;
      }
    }

    /// <summary>
    /// Filters the Plant List with the given search pattern.
    /// </summary>
    /// <param name="searchFor">Search pattern to filter the items with.</param>
    /// <returns>Query with the plants that match the pattern.</returns>
    /// <exception cref="InvalidOperationException">Plant List is not set.</exception>
    public ICollection<Plant> FilteredPlants(string searchFor)
    {
      if (searchFor == null) throw new ArgumentNullException("searchFor");

      if (PlantList == null)
        throw new InvalidOperationException(Resources.PlantListNotSetErrorMessage);

      IEnumerable<Plant> queryResult = PlantList.Items.Where(WhereFunction(searchFor));

      // OrderBy is a stable sort, so plants with equal names keep their order in the file.
      IOrderedEnumerable<Plant> orderedQueryResult = queryResult.OrderBy(OrderByFunction);
      
      return orderedQueryResult.ToList();
    }
    
    /// <summary>
    /// Function to order by operations.
    /// </summary>
    /// <returns>A function to be used in OrderBy LINQ method.</returns>
    private Func<Plant, string> OrderByFunction
    {
      // Sorts by botanical name unless the list asks for common name; read on each call, so a
      // changed SortField takes effect on the next query.
      get { 
        Func<Plant, string> orderByOperation = p => p.BotanicalName;
        if (PlantList.SortField == PlantListSortField.CommonName)
          orderByOperation = p => p.CommonName;
        
        return orderByOperation;

      }
    }
    
    /// <summary>
    /// Filter function to create the query where clause.
    /// </summary>
    /// <param name="searchFor">Search pattern to use.</param>
    /// <returns>WHERE part of query.</returns>
    private static Func<Plant, bool> WhereFunction(string searchFor)
    {
      // The culture is captured once, on the calling thread, so lowering stays consistent even if
      // the query runs later elsewhere.
      CultureInfo cc = Thread.CurrentThread.CurrentCulture;

      // Null names never match; an empty search text matches every plant that has at least one
      // non-null name.
      return p => { 
        if ((p.BotanicalName != null) && 
            (p.BotanicalName.ToLower(cc).Contains(searchFor.ToLower(cc))))
          return true;
        if ((p.CommonName != null) && 
            (p.CommonName.ToLower(cc).Contains(searchFor.ToLower(cc))))
          return true;
        return false;
      };
    }
  }
}
