/*
 * Contract for the main list view, which binds and shows plants and file paths. It asks the user
 * for new or existing file paths, whether to acquire a list, and how to handle a lock, and it
 * reports messages.
 */
using System.Collections.Generic;

namespace GarvoLio
{
  public interface IEditor
  {
    void SetDataContext(PlantList list);
    void ShowList(ICollection<Plant> plantList);
    void ShowPlantListFilePath(string path);
    string LastOpenedFilePath { get; set; }

    void ShowMessage(string message);

    LockPromptResponse ShowLockPrompt(PlantListLock fileLock, string plantListPath);

    AcquirePlantList PromptToAcquirePlantList();
    
    string GetNewListFilePath();

    string GetExistingListFilePath();

    void Exit();
  }
}
