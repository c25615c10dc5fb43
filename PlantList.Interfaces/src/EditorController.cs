using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using GarvoLio.Logging;
using GarvoLio.Properties;
using System.IO;

namespace GarvoLio
{
    /// <summary>
    /// Controller responsible for managing the Application EditorWindow view.
    /// </summary>
    public class EditorController
    {
        #region Private Fields

        private readonly IEditor _view;
        private readonly IPlantRepository _plantRepository;

        /// <summary>
        /// Captured once, when this type is first used, from the thread that first touches it.
        /// Every log line, message and lock date in this class formats with it, including
        /// thread-pool saves.
        /// </summary>
        private static IFormatProvider cc = System.Threading.Thread.CurrentThread.CurrentCulture;

        #endregion

        #region Constructors

        /// <summary>
        /// Both dependencies are required; null arguments throw here, so no later method checks
        /// them again.
        /// </summary>
        public EditorController(IEditor view, IPlantRepository plantRepository)
        {
            if (view == null) 
            {
                throw new ArgumentNullException("view");
            }

            if (plantRepository == null)
            {
                throw new ArgumentNullException("plantRepository");
            }

            Logger.Log.Debug("Constructing EditorController.");

            this._view = view;
            this._plantRepository = plantRepository;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Start the controller. Opens the last opened plant list file if it still exists. If no file was opened
        /// before, creates a new one in the 'MyDocuments' folder; otherwise prompts to create or open a list.
        /// </summary>
        public void Start()
        {
            Logger.Log.Debug("Starting controller...");
            // There are three cases. With no remembered path, a default list is created without
            // asking. If the remembered file is gone, the user is asked. If the file exists, it is
            // opened.
            if (string.IsNullOrEmpty(this._view.LastOpenedFilePath))
            {
                Logger.Log.Debug("\tLastOpened file path was empty. Getting the default plant list path...");
                string path = GetDefaultPlantListPath();
                Logger.Log.DebugFormat(cc, "\tPath is '{0}'. Creating new plant list.", new object[] { path });
                New(path);
            }
            else if (!File.Exists(this._view.LastOpenedFilePath))
            {
                Logger.Log.Debug("\tLastOpened file path was empty. Prompting to save or open...");
                AcquirePlantList acquire = this._view.PromptToAcquirePlantList();
                Logger.Log.DebugFormat(cc, "\t{0} was chosen.", new object[] { acquire });
                // Any other choice returns with no list loaded.
                if (acquire == AcquirePlantList.New)
                {
                    Logger.Log.Debug("\tCreating new plant list.");
                    this.New();
                }
                else if (acquire == AcquirePlantList.Open)
                {
                    Logger.Log.Debug("\tOpening existing plant list.");
                    this.Open();
                }
            }
            else
            {
                Logger.Log.Debug("\tOpening plant list.");
                // The file exists, so Open reuses LastOpenedFilePath and shows no file dialog.
                this.Open(); // open the plant list from the LastOpenedFilePath
            }
        }

        /// <summary>
        /// Prompt the user to supply a file name, then create a new file at the specified
        /// location. If the user supplies a null or empty file name, then the method returns without
        /// taking any action.
        /// </summary>
        public void New()
        {
            string path = null;
            path = this._view.GetNewListFilePath();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            this.New(path);
        }

        /// <summary>
        /// Open a plant list from file and load the view to represent it
        /// </summary>
        public void Open()
        {
            string path = this._view.LastOpenedFilePath;
            // The file picker appears only when the remembered path is unusable. Cancelling it
            // leaves the current list and view as they were.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                path = this._view.GetExistingListFilePath();
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
            }

            this._view.LastOpenedFilePath = path;

            try
            {
                // Load the the plant list to the model
                PlantList list = this._plantRepository.OpenFile(path);
                
                // Check if the lock exists
                if (ListIsLocked(list))
                {
                    // Give the user the option to go to read only, make a new list, or open anyway
                    LockPromptResponse response = this._view.ShowLockPrompt(list.Lock, path);
                    // Only OpenAnyway and Cancel are handled. Any other response continues as
                    // if unlocked, and this machine's details overwrite the existing lock.
                    if (response == LockPromptResponse.OpenAnyway)
                    {
                        AcquirePlantList option = this._view.PromptToAcquirePlantList();
                        switch (option)
                        {
                            case AcquirePlantList.OpenReadOnly:
                                ICollection<Plant> plants = _plantRepository.PlantList.Items.Where<Plant>(p => false).ToArray<Plant>();
                                
                                this._view.ShowList(plants);
                                this._view.Exit();
                                break;
                            case AcquirePlantList.New:
                                // Make a new list
                                New();
                                break;
                            case AcquirePlantList.Open:
                                // Render the prompt again
                                this._view.LastOpenedFilePath = string.Empty;
                                this.Open();
                                break;
                        }
                        // Every OpenAnyway branch returns before AddLockToList, so the file keeps
                        // the other machine's lock.
                        return;
                    }
                    else if (response == LockPromptResponse.Cancel)
                    {
                        // User requested to exit
                        this._view.Exit();
                        return;
                    }
                }

                // Add the lock to the list so that no one opens it while this user is using it
                AddLockToList(list);

                // Load the view with the DataContext
                LoadViewData(list);

                // Filter the list to what is being displayed
                UpdateView(_plantRepository.Plants);

                // Ensure the latest path is recorded for restart (only after it was successfully loaded)
                this._view.LastOpenedFilePath = path;
                
            }
            catch (InvalidOperationException)
            {
                // Only InvalidOperationException is reported as an invalid file; any other
                // exception reaches the caller.
                this._view.ShowMessage(string.Format(cc, Properties.Resources.AttemptedToOpenInvalidFileMessage, path));
            }
        }

        /// <summary>
        /// Save the plant list to the specified file
        /// </summary>
        /// <param name="path">Path of the file to save</param>
        public void Save(string path)
        {
            // An empty path is treated as missing and also throws ArgumentNullException.
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            _plantRepository.SaveFile(_plantRepository.PlantList, path);
            // The remembered path changes only after SaveFile returns without throwing.
            this._view.LastOpenedFilePath = path;
        }

        /// <summary>
        /// Save the list to the last known file location
        /// </summary>
        public void Save()
        {
            // Saves to whatever path the repository currently reports; a null or empty path throws
            // from Save(string).
            Save(_plantRepository.FilePath);
        }

        /// <summary>
        /// Save the list to the last known file location (without waiting for completion)
        /// </summary>
        public void SaveAsync()
        {
            // Returns at once. Failures appear only as a message, and another call can start while
            // an earlier save is still running.
            ThreadPool.QueueUserWorkItem( state =>
            {
                try
                {
                    Save();
                }
                catch (Exception ex)
                {
                    // Don't throw the error because the app can continue to function -- just notify the user
                    try
                    {
                        // This runs on a thread-pool thread, not the thread that called SaveAsync.
                        _view.ShowMessage(string.Format(cc, Resources.ExceptionThrownWhenSavingFileMessage, ex.Message));
                    }
                    catch (Exception)
                    {
                        // Better to be squelched than crash the app.
                    }
                }
            }); 
        }

        /// <summary>
        /// Unlock the plant list, allowing others to open the file with saving enabled
        /// </summary>
        public void Unlock()
        {
            if (_plantRepository.PlantList != null)
            {
                // Clears the lock in memory only; it reaches the file only on a later save.
                RemoveLockFromList(_plantRepository.PlantList);
            }
        }

        /// <summary>
        /// Sort the in memory plant list by the selected attribute
        /// </summary>
        /// <param name="sortBy">Field by which to sort the list</param>
        public void Sort(PlantListSortField sortBy)
        {
            this._plantRepository.PlantList.SortField = sortBy;
            this.UpdateView(_plantRepository.Plants);
        }

        /// <summary>
        /// Return a filtered list of plants that includes items that match the search string
        /// </summary>
        /// <param name="searchFor">Search string used filter the list of plants</param>
        public void Search(string searchFor)
        {
            // The filter lasts only until the next Sort, AddPlant, DeletePlant or DuplicatePlant,
            // which redisplay the full Plants collection.
            UpdateView(_plantRepository.FilteredPlants(searchFor));
        }

        /// <summary>
        /// Create a new Plant and add it to the plant list.
        /// </summary>
        /// <returns>The newly created Plant</returns>
        public Plant AddPlant()
        {
            Plant newPlant = new Plant();
            // The new plant exists only in memory until the next save.
            _plantRepository.PlantList.Add(newPlant);
            UpdateView(_plantRepository.Plants);
            return newPlant;
        }

        /// <summary>
        /// Remove the specified plant from the plant list.
        /// </summary>
        /// <param name="plant">The plant to be removed</param>
        public void DeletePlant(Plant plant)
        {
            if (plant == null)
            {
                throw new ArgumentNullException("plant");
            }

            this._plantRepository.PlantList.Remove(plant);
            UpdateView(_plantRepository.Plants);
        }

        /// <summary>
        /// Clone the specified Plant and add it to the plant list.
        /// </summary>
        /// <param name="plant">The plant to be duplicated</param>
        /// <returns>The newly cloned Plant</returns>
        public Plant DuplicatePlant(Plant plant)
        {
            if (plant == null)
            {
                throw new ArgumentNullException("plant");
            }

            // The copy gets a fresh Id so it stays distinct from the original. Its sizes are taken
            // off the hot list so only the original stays there.
            Plant duplicatePlant = plant.Clone() as Plant;
            duplicatePlant.Id = Guid.NewGuid();
            foreach (PlantSize size in duplicatePlant.Sizes)
            {
                size.IsHotListItem = false;
            }

            _plantRepository.PlantList.Add(duplicatePlant);
            UpdateView(_plantRepository.Plants);
            return duplicatePlant;
        }

        /// <summary>
        /// Add a new PlantCategory to the list, these will only be stored
        /// on file when the list itself is saved
        /// </summary>
        /// <param name="category">The new category</param>
        public void AddPlantCategory(PlantCategory category)
        {
            if (category == null)
            {
                throw new ArgumentNullException("category");
            }

            // A category whose Name is already in the list only updates that entry.
            _plantRepository.PlantList.Categories.Add(category);
        }

        #endregion

        #region Private Methods

        private void New(string path)
        {
            // The path is remembered before the file is written, so a failed SaveFile still leaves
            // it as LastOpenedFilePath.
            this._view.LastOpenedFilePath = path;
            PlantList newList = new PlantList();
            // A new list starts with one empty plant and is locked to this machine before its
            // first write.
            newList.Add(new Plant());
            AddLockToList(newList);
            // Written at once, so the file exists the next time Start runs.
            this._plantRepository.SaveFile(newList, path);
            
            //  Loading View
            LoadViewData(newList);
            UpdateView(_plantRepository.Plants);
        }
        
        private static string GetDefaultPlantListPath()
        {
            StringBuilder path = new StringBuilder();
            // Personal is the user's Documents folder. The extension setting must have no leading
            // dot, since one is added below; "Plants" and "vnx" give Documents\Plants.vnx.
            path.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            path.Append(Path.DirectorySeparatorChar);
            path.Append(Settings.Default.DefaultFileName);
            path.Append(".");
            path.Append(Settings.Default.PlantListFileExtension);
            return path.ToString();
        }

        private void LoadViewData(PlantList list)
        {
            this._view.SetDataContext(list);
        }

        /// <summary>
        /// Also redisplays the file path, so every list change refreshes both.
        /// </summary>
        public void UpdateView(ICollection<Plant> plants)
        {
            this._view.ShowList(plants);
            this._view.ShowPlantListFilePath(this._plantRepository.FilePath);
        }

        private static bool ListIsLocked(PlantList list)
        {
            PlantListLock existingLock = list.Lock;
            if (existingLock == null)
            {
                return false;
            }

            string machine = Environment.MachineName;
            // Uses an ordinal, case-sensitive comparison. A lock from this machine counts as
            // unlocked for any user, so a machine can reopen its own list.
            if (existingLock.Machine == machine)
            {
                // Don't worry about users, just use machines
                return false;
            }

            return true;
        }

        private static void AddLockToList(PlantList plants)
        {
            if (plants.Lock == null)
            {
                plants.Lock = new PlantListLock();
            }
            plants.Lock.Machine = Environment.MachineName;
            plants.Lock.User = Environment.UserName;
            // Stored as text in the captured culture, so month names follow that culture.
            plants.Lock.Date = DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss", cc);
        }

        private static void RemoveLockFromList(PlantList plants)
        {
            // Only the in-memory lock is cleared.
            plants.Lock = null;
        }

        #endregion

        #region Public Properties

        public IPlantRepository DataSource
        {
            get { return this._plantRepository; }
        }

        #endregion
    }
}
