/*
 * Hosts the plant-list editing window. It builds an EditorController over a PlantRepository and
 * passes itself in as the IEditor. Control flows from WPF commands, buttons, search typing and
 * plant-editor events into controller calls, and back from the controller into the IEditor methods
 * here that set the DataContext, fill the plant ListBox, show dialogs and return file paths. The
 * last opened file path lives in the current user's registry rather than in a field, and the
 * constructor and the Open command write it through LastOpenedFilePath. Edits, collection changes
 * and settings changes each call SaveAsync, while closing calls Unlock and then Save. Most
 * handlers show a wait cursor and route exceptions to HandleError.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using GarvoLio.Logging;
using DSErrorHandler;

namespace GarvoLio
{
    /// <summary>
    /// Interaction logic for Editor.xaml
    /// </summary>
    public partial class Editor : Window, IEditor
    {
        #region Message variables
        /// <summary>
        /// Registry subkey under HKEY_CURRENT_USER that LastOpenedFilePath reads and writes. The
        /// getter only opens it read-only, and the setter creates it when it does not exist yet.
        /// </summary>
        private string REG_KEY = @"SOFTWARE\GarvoLio\PlantListEditor";
        /// <summary>
        /// Name of the value inside REG_KEY that holds the path of the last opened plant list.
        /// </summary>
        private string REG_VALUE = "LastOpenedFilePath";
        /// <summary>
        /// Culture read once, at static initialisation, from the thread that first touches the
        /// class. Every string.Format for the title and ListBox header uses this captured culture,
        /// not the culture current at the time of the call.
        /// </summary>
        private static System.IFormatProvider cc = System.Threading.Thread.CurrentThread.CurrentCulture;
        #endregion

        #region Private/protected members
        /// <summary>
        /// DispatcherTimer member for search.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Initializes a new instance of the <see cref="Editor"/> class.
        /// </summary>
        public Editor()
        {
            // A wait cursor is shown while the window and controller are built. Any exception from
            // the XAML load, the template selector cast or controller creation goes to HandleError
            // instead of escaping the constructor, and the finally restores the arrow either way.
            try
            {
                Cursor = Cursors.Wait;
                // InitializeComponent must run first: it loads the XAML resources, including
                // plantListTemplateSelector. The next line casts that resource and hands this
                // window to it, and a missing resource there throws and is reported by
                // HandleError.
                InitializeComponent();

                (Resources["plantListTemplateSelector"] as PlantListTemplateSelector).Window = this;

                //The controller is what we do everything with.
                Logger.Log.Debug("Creating the Controller object");
                // The controller receives this window as its IEditor, which is how it later calls
                // back into SetDataContext, ShowList, the prompts and the path dialogs below.
                this.Controller = new EditorController(this, new PlantRepository());

                //Determine if a filename was passed in on the command line:
                Logger.Log.Debug("Checking to see if a filename was passed in on the command line.");
                // A command-line path is only written to the registry here; nothing is opened yet.
                // It overwrites the stored value, so a later read of LastOpenedFilePath returns
                // the command-line path instead of the previously stored one.
                if (!string.IsNullOrEmpty(App.CommandLine)) {
                    Logger.Log.Debug("Setting '" + App.CommandLine + "' as the Last Opened File.");
                    this.LastOpenedFilePath = App.CommandLine;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
        #endregion

        #region Private/protected properties
        /// <summary>
        /// The EditorController.
        /// </summary>
        private EditorController Controller { get; set; }
        #endregion

        #region Event-handling
        /// <summary>
        /// Starting a new list is left entirely to the controller; this handler only supplies the
        /// wait cursor and error routing.
        /// </summary>
        private void NewList_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("NewList command executed: calling Controller.New().");
                Controller.New();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void OpenList_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("OpenList command executed: setting LastOpenedFilePath to empty, then calling Controller.Open().");
                // The stored last path is cleared in the registry before the controller is asked
                // to open. LastOpenedFilePath then reads empty during that call unless something
                // sets it again.
                LastOpenedFilePath = string.Empty;

                Controller.Open();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void SaveListAs_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("SaveListAs command executed: getting path and calling Controller.Save().");
                // GetNewListFilePath returns an empty string when the save dialog is cancelled,
                // and the command then ends without changing the title or saving.
                string plantListPath = GetNewListFilePath();
                if (string.IsNullOrEmpty(plantListPath))
                    return;
                // Same title format that ShowPlantListFilePath uses, so the title reads the same
                // whichever path set it.
                this.Title = string.Format(cc, "GarvoLio© Plant List Editor - [{0}]", plantListPath);
                Controller.Save(plantListPath);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void Close_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("Close command executed: Closing form.");
                // Close raises Window_Closing, which unlocks and saves when a list with plants has
                // been given to the window.
                Close();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Logger.Log.Debug("Help command executed: Showing About window.");
                // The About dialog is modal and owned by this window, so it stays above the editor
                // until dismissed.
                About ad = new About();
                ad.Owner = this;
                ad.ShowDialog();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The import dialog works on the controller's DataSource directly. After it
                // closes, UpdateView gets the whole plant list, not a search result, so the
                // ListBox shows everything that was imported.
                FileImport fi = new FileImport(Controller.DataSource);
                fi.Owner = this;
                fi.ShowDialog();
                Controller.UpdateView(Controller.DataSource.Plants);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same pattern as the import: the wizard edits DataSource, and the view is
                // refreshed with all plants. After that refresh, plantEditor.ResetErrors runs.
                OPDWizard opdw = new OPDWizard(Controller.DataSource);
                opdw.Owner = this;
                opdw.ShowDialog();
                Controller.UpdateView(Controller.DataSource.Plants);
                plantEditor.ResetErrors();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void btnMatch_Click(object sender, RoutedEventArgs e)
        {
            BulkMatch bulkMatch = new BulkMatch(Controller.DataSource);
            bulkMatch.ShowDialog();
            //Re-highlight the last plant
            if (lstPlants.SelectedIndex != -1)
            {
                // Clearing the selection and then setting the same plant again makes the ListBox
                // raise two selection changes. Anything bound to the selection therefore re-reads
                // the plant that the bulk match may have changed.
                var plant = (Plant)lstPlants.SelectedItem;
                lstPlants.SelectedIndex = -1;
                lstPlants.SelectedItem = plant;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnNewPlant button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnNewPlant_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("btnNewPlant clicked: calling Controller.AddPlant(), then setting SelectedItem and setting focus to new plant.");
                // AddPlant returns the new plant, which is selected in lstPlants before the editor
                // is told to take focus.
                Plant plant = Controller.AddPlant();
                this.lstPlants.SelectedItem = plant;
                this.plantEditor.SetFocusToPlant();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDuplicatePlant button: the copy of the selected plant
        /// is added to the list and selected.
        /// </summary>
        private void btnDuplicatePlant_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                // If nothing is selected, or the selected item is not a Plant, the button does
                // nothing; the finally still restores the cursor.
                var selected = this.lstPlants.SelectedItem as Plant;
                if (selected == null) return;
                Logger.Log.Debug("btnDuplicatePlant clicked: calling Controller.DuplicatePlant(), then selecting the copy.");
                // The selection moves to the copy returned by the controller, not to the original.
                this.lstPlants.SelectedItem = Controller.DuplicatePlant(selected);
                this.plantEditor.SetFocusToPlant();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSettings button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("btnSettings clicked: showing Settings window.");
                // The Settings window shares this window's DataContext, the PlantList. Its
                // lstSizes is filled item by item from that list's Sizes. With no DataContext, the
                // cast yields null and the loop throws, which HandleError reports.
                Settings settings = new Settings();
                settings.DataContext = this.DataContext;
                foreach (var size in (this.DataContext as PlantList).Sizes)
                {
                    settings.lstSizes.Items.Add(size);
                }
                settings.Owner = this;
                // Any PlantListChanged raised by the dialog while it is open runs
                // OnPlantListChanged, which saves.
                settings.PlantListChanged += OnPlantListChanged;
                settings.ShowDialog();
                settings = null;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void OnPlantListChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                //Save without a progress bar
                Logger.Log.Debug("Plant List changed: calling Controller.SaveAsync().");
                // Uses SaveAsync rather than Save, like the other handlers triggered by edits.
                Controller.SaveAsync();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the Checked event of the rdoSort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void rdoSort_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                //The Checked event must have fired before the ListBox has finished loading
                if (lstPlants == null) return;
                Logger.Log.Debug("rdoSort checked: determining PlantListSortField and calling Controller.Sort().");
                // Each sort radio button carries its PlantListSortField value as its DataContext.
                // The cast throws if the sender is not a RadioButton or its DataContext is not
                // that enum, and HandleError reports it.
                PlantListSortField sortField = (PlantListSortField)(sender as RadioButton).DataContext;
                Controller.Sort(sortField);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnClearSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnClearSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("btnClearSearch clicked: clearing txtSearch textbox & searching.");
                // If the box held text, clearing it raises txtSearch_TextChanged and starts the
                // one-second timer. DoSearch runs here immediately, so the list does not wait for
                // the timer, and the later tick searches again with the same empty text.
                txtSearch.Text = string.Empty;
                DoSearch();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs" /> instance containing the event data.</param>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("txtSearch text changed:");
                // Debounce: every change restarts a one-second DispatcherTimer, so a search runs
                // only after typing pauses for a full second. For example, typing "r", "ro",
                // "ros", "rose" 300 ms apart restarts the timer three times and gives one search
                // for "rose" about a second after the last key.
                if (timer.IsEnabled)
                {
                    Logger.Log.Debug("\ttimer was enabled. Stopping & Starting.");
                    timer.Stop();
                    timer.Start();
                }
                else
                {
                    // The Tick handler is attached only while the timer is idle and is detached in
                    // timer_Tick. The timer is stopped nowhere else here, so it never holds more
                    // than one subscription, and each pause produces one search.
                    Logger.Log.Debug("\ttimer was not enabled. Setting interval, adding event handler & starting.");
                    // Set the interval of the timer
                    timer.Interval = TimeSpan.FromSeconds(1);

                    // Subscribe to timer elapsed event
                    timer.Tick += timer_Tick;

                    timer.Start();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the Tick event of the timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                // Stopping and unsubscribing before searching returns the timer to idle. The next
                // keystroke then takes the else branch in txtSearch_TextChanged and attaches the
                // handler again.
                Logger.Log.Debug("Timer ticked: Stopping & removing event-handler, then searching.");
                // Stop the timer
                timer.Stop();

                // Unsubscribe from the event
                timer.Tick -= timer_Tick;

                // Search errors are reported by this inner catch; the timer has already been
                // stopped and detached, so a failed search does not leave it running.
                try
                {
                    Cursor = Cursors.Wait;
                    DoSearch();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                finally
                {
                    Cursor = Cursors.Arrow;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void toolbar_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("toolbar loaded: Searching for \"OverflowGrid\" Grid in toolbar, then hiding it.");
                ToolBar toolBar = sender as ToolBar;
                if (toolBar == null) return;

                // In the standard ToolBar template, the part named "OverflowGrid" holds the
                // overflow toggle, and collapsing it hides that button. A template without the
                // part leaves the toolbar unchanged through the null check.
                var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as Grid;
                if (overflowGrid == null) return;

                overflowGrid.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
        #endregion

        #region Implementation of the IEditor interface
        public void SetDataContext(PlantList list)
        {
            try
            {
                Cursor = Cursors.Wait;

                // A null list is ignored, which leaves the previous DataContext, Categories and
                // Sizes in place. Window_Closing tests DataContext to learn whether any list has
                // been given.
                if (list == null)
                    return;

                Logger.Log.Debug("Setting Data Context, Categories & Sizes.");
                this.DataContext = list;
                // plantEditor gets the list's Categories and Sizes collections assigned directly,
                // not through binding, so they change only when this method is called.
                plantEditor.Categories = list.Categories;
                plantEditor.Sizes = list.Sizes;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        public void ShowList(ICollection<Plant> plantList)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.DebugFormat("Showing list. {0} plants.", plantList.Count);
                // An empty collection clears ItemsSource and sets the header to "No Plants
                // Found."; otherwise the header shows the count, so 12 plants give "Plant List:
                // (12)". A null argument throws at the log line and is reported by HandleError.
                if (plantList.Count > 0)
                {
                    this.grpSearch.Header = string.Format(cc, "Plant List: ({0})", plantList.Count);
                    this.lstPlants.ItemsSource = plantList;
                }
                else
                {
                    this.lstPlants.ItemsSource = null;
                    this.grpSearch.Header = "No Plants Found.";
                }

                //Wire up to the Observable Collection's changed event:
                var ol = plantList as INotifyCollectionChanged;
                // When the collection raises change notifications, as an ObservableCollection
                // does, every add, remove, move or reset runs plantList_CollectionChanged and so a
                // save. The hook is attached even when the list is empty and not shown.
                if (ol != null)
                {
                    ol.CollectionChanged += plantList_CollectionChanged;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        public string LastOpenedFilePath
        {
            get
            {
                try
                {
                    // A missing key yields an empty string. A key that lacks the value returns
                    // null from GetValue, and a non-string value makes the cast throw, which is
                    // reported and also yields an empty string.
                    var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REG_KEY);
                    if (key != null)
                        return (string)key.GetValue(REG_VALUE);
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    Logger.Log.DebugFormat("Setting LastOpenedFilePath to '{0}'.", value);
                    // The key is opened writable and created with read/write access if absent. A
                    // null value makes SetValue throw; that error, like any registry error, goes
                    // to HandleError and leaves the stored value unchanged.
                    var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(REG_KEY, true);
                    if (key == null)
                    {
                        key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(REG_KEY, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                    }
                    if (key != null)
                    {
                        key.SetValue(REG_VALUE, value);
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
            }
        }

        public void ShowPlantListFilePath(string path)
        {
            try
            {
                Logger.Log.DebugFormat("Setting Title with path '{0}'.", path);
                this.Title = string.Format(cc, "GarvoLio© Plant List Editor - [{0}]", path);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        public void ShowMessage(string message)
        {
            Logger.Log.DebugFormat("Showing message: '{0}'.", message);
            MessageBox.Show(message);
        }

        public LockPromptResponse ShowLockPrompt(PlantListLock fileLock, string plantListPath)
        {
            Logger.Log.DebugFormat("Showing lock prompt: user '{0}', date {1}.", fileLock.User, fileLock.Date);
            LockPrompt lockPrompt = new LockPrompt(fileLock, plantListPath);
            lockPrompt.Owner = this;
            // The dialog result is only logged. The answer comes from the LockPrompt's Response
            // property, so however the dialog is closed, the caller gets whatever Response holds
            // at that moment.
            bool? result = lockPrompt.ShowDialog();
            Logger.Log.DebugFormat("User's response: '{0}'.", result);
            return lockPrompt.Response;
        }

        public AcquirePlantList PromptToAcquirePlantList()
        {
            Logger.Log.Debug("Prompting to acquire plant list:");

            Logger.Log.Debug("\tShowing new OpenOrSave window.");
            AcquirePlantList action;
            var dlg = new OpenOrSave();
            dlg.Owner = this;
            bool? result = dlg.ShowDialog();
            // Cancelling or closing OpenOrSave, which gives a result of false or null, maps to
            // AcquirePlantList.None. Only an accepted dialog passes its Action through.
            if (!result.HasValue || !result.Value)
            {
                action = AcquirePlantList.None;
            }
            else
            {
                action = dlg.Action;
            }

            Logger.Log.DebugFormat("\tValue '{0}' chosen.", action);
            return action;
        }

        public string GetNewListFilePath()
        {
            string plantListExtension = Properties.Settings.Default.PlantListFileExtension;

            Microsoft.Win32.FileDialog dlg = new SaveFileDialog();
            dlg.Title = "New Plant List";
            string plantList = GetFilePath(dlg);

            // Appends the configured extension when the chosen name does not already end with it,
            // using a case-sensitive comparison. With extension "xyz", a name such as "roses.txt"
            // chosen under All Files becomes "roses.txt.xyz", "roses.xyz" is kept, and an empty
            // result from a cancel stays empty.
            if (!string.IsNullOrEmpty(plantList) && !plantList.EndsWith("." + plantListExtension, StringComparison.CurrentCulture))
            {
                plantList = plantList + "." + plantListExtension;
            }

            return plantList;
        }

        public string GetExistingListFilePath()
        {
            Logger.Log.Debug("Getting file path for existing file.");

            Microsoft.Win32.FileDialog dlg = new OpenFileDialog();
            dlg.Title = "Open Plant List";
            // No extension is forced on an opened file, so picking "All Files" in the dialog
            // returns any path as chosen; a cancel returns an empty string.
            return GetFilePath(dlg);
        }

        public void Exit()
        {
            try
            {
                Cursor = Cursors.Wait;
                // Closing through Close raises Window_Closing, so the unlock-and-save there runs
                // just as for the Close command.
                this.Close();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Event handler for the PlantList's CollectionChanged event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void plantList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("plantList collection changed: calling Controller.SaveAsync().");
                // Attached in ShowList; any change to the shown collection saves through
                // SaveAsync.
                Controller.SaveAsync();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the plant changed event of the plantEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void plantEditor_PlantChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                // Save without progress bar
                Controller.SaveAsync();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the plant deleted event of the plantEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PlantEventArgs"/> instance containing the event data.</param>
        private void plantEditor_PlantDeleted(object sender, PlantEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                if (e.Plant == null)
                {
                    Logger.Log.Debug("plantEditor fired PlantDeleted event with null plant. Exiting.");
                    // A delete event without a plant is ignored, and the selection is left
                    // unchanged.
                    return;
                }
                Logger.Log.DebugFormat(cc, "plantEditor plant deleted: determining new index & calling Controller.DeletePlant() on plant '{0}', then setting new index.", e.Plant);

                // determine new index of listbox selection before we delete the plant
                int index = this.lstPlants.SelectedIndex;

                // The position comes from the ListBox's selected row and is read before deleting,
                // not looked up from e.Plant. Deleting at row 3 selects row 2. At row 0, or with
                // nothing selected (-1), the new first row is selected if any plant remains in
                // DataSource, and otherwise the selection is cleared.
                if (index > 0)
                {
                    index--;
                    Controller.DeletePlant(e.Plant);
                    this.lstPlants.SelectedIndex = index;
                }
                else
                {
                    Controller.DeletePlant(e.Plant);
                    if (Controller.DataSource.Plants.Count > 0)
                    {
                        this.lstPlants.SelectedIndex = 0;
                    }
                    else
                    {
                        this.lstPlants.SelectedItem = null;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles the category added event of the plantEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PlantCategoryEventArgs"/> instance containing the event data.</param>
        private void plantEditor_CategoryAdded(object sender, PlantCategoryEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("plantEditor category added: calling Controller.AddPlantCategory().");
                // The category typed in the editor is handed to the controller, which owns the
                // plant list's categories.
                Controller.AddPlantCategory(e.Category);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Performs the search:
        /// </summary>
        private void DoSearch()
        {
            // The text is passed unchanged to the controller, including the empty string that
            // btnClearSearch sends.
            Logger.Log.DebugFormat("Searching : '{0}'.", txtSearch.Text);
            // Search
            Controller.Search(txtSearch.Text);
        }

        private static string GetFilePath(Microsoft.Win32.FileDialog dlg)
        {
            Logger.Log.Debug("Getting file path:");
            string plantListExtension = Properties.Settings.Default.PlantListFileExtension;
            Logger.Log.DebugFormat("\tPlant List file extension: '{0}'.", plantListExtension);

            // With extension "xyz", the filter reads "GarvoLio Plant List (*.xyz)|*.xyz|All Files
            // (*.*)|*.*". DefaultExt takes the extension without the leading dot.
            dlg.Filter = string.Format(cc, "GarvoLio Plant List (*.{0})|*.{0}|All Files (*.*)|*.*", plantListExtension);
            // AddExtension together with DefaultExt makes the dialog append the plant-list
            // extension to a typed name that has none.
            dlg.AddExtension = true;
            dlg.DefaultExt = plantListExtension;

            bool? result = dlg.ShowDialog();

            string plantList = string.Empty;
            // Only true from ShowDialog counts as a choice; false or null gives an empty string.
            // SaveListAs and GetNewListFilePath both treat that empty string as a cancel.
            if (result.HasValue && result.Value)
            {
                plantList = dlg.FileName;
            }
            Logger.Log.DebugFormat("\tPath '{0}' chosen.", plantList);
            return plantList;
        }

        private static void HandleError(Exception ex)
        {
            Logger.Log.Error("Unhandled error in the Editor window.", ex);
            // Every exception caught in this window passes through here: it is logged as an error
            // with the exception attached, then handed to ErrorHandler.HandleError.
            ErrorHandler.HandleError(ex);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("Window loaded: calling Controller.Start().");
                // Start is deferred to Loaded so the window is shown and its controls exist before
                // the controller calls back. WPF refuses to make a window that has not been shown
                // the Owner of a dialog, and the prompts here set Owner to this window.
                Controller.Start();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;

                Logger.Log.Debug("Window Closing.");
                // Nothing is unlocked or saved before the window was given a list (its DataContext),
                // so exiting at the lock prompt of the first list leaves that file alone. The whole
                // plant list counts, not what the ListBox shows, so an empty search result still
                // unlocks and saves. Unlock runs before Save.
                if (DataContext != null && Controller.DataSource.Plants.Count > 0)
                {
                    Logger.Log.Debug("Plants found in the list. Unlock & close.");
                    Logger.Log.Debug("Unlocking plant list");
                    // An error from Unlock or Save is reported by HandleError, but e.Cancel is
                    // never set, so the window still closes.
                    Controller.Unlock();
                    Logger.Log.Debug("Calling Controller.Save().");
                    Controller.Save();
                }
                else
                {
                    Logger.Log.Debug("No plants found in the list - not saving.");
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                Cursor = Cursors.Arrow;
            }
        }
        #endregion
    }
}
