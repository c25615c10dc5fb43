/*
 * Runs a wizard window that matches plants lacking a HorticopiaId to entries from the plant search
 * web service, then writes the chosen ids back and fills in culture data. GetData snapshots the
 * unmatched plants, GetPotentialMatches queries the service once per plant to build _matches, the
 * tree view lets the user edit each PlantMatch's chosen id in place, and ApplyMatches copies the
 * chosen ids onto the repository plants, saves, downloads culture records and applies them through
 * the Update helpers. SetPane drives the panes in order 0 to 3, and panes 1 and 3 run their work
 * synchronously on the UI thread. Refresh pumps the dispatcher so progress shows, and
 * _bOperationInProgress blocks closing while work runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DSErrorHandler;
using System.Text.RegularExpressions;



namespace GarvoLio
{
    public partial class BulkMatch : Window
    {
        #region global declarations

        /// <summary>
        /// Repository holding the plant list that is both searched and updated, and the owner of
        /// SaveFile.
        /// </summary>
        private IPlantRepository _data;
        /// <summary>
        /// Index of the active pane, 0 to 3; it starts at 0 and SetPane writes it last.
        /// </summary>
        private int _currentpane;
        /// <summary>
        /// Service client; GetPotentialMatches and ApplyMatches each create a new one, and
        /// OPDWizard_Closed aborts whichever one was created last.
        /// </summary>
        private GarvoLio.OPD.PlantSearchServiceClient PlantSearch;
        /// <summary>
        /// Snapshot of unmatched plants from the last GetData, sorted by botanical name;
        /// GetPotentialMatches walks it in that order.
        /// </summary>
        private Plant[] _currentPlants;
        /// <summary>
        /// Number of unmatched plants found by the last GetData; it drives the Loaded message and
        /// the comparison with dChunk in ApplyMatches.
        /// </summary>
        private int _iCount;
        /// <summary>
        /// Number of plants in the current batch whose search returned exactly one candidate, which
        /// was preselected.
        /// </summary>
        private int _iSingleMatches;
        /// <summary>
        /// True while GetPotentialMatches or ApplyMatches is running; BulkMatch_Closing reads it to
        /// refuse closing.
        /// </summary>
        private bool _bOperationInProgress;
        /// <summary>
        /// Threshold of 100 compared against _iCount at the end of ApplyMatches.
        /// </summary>
        private double dChunk = (double)100.0;

        /// <summary>
        /// Logs the exception and passes it to the shared handler without rethrowing, so every
        /// caller continues or returns normally after it.
        /// </summary>
        private static void HandleError(Exception ex)
        {
            Logging.Logger.Log.Error("Unhandled error in the Editor window.", ex);
            ErrorHandler.HandleError(ex);
        }

        /// <summary>
        /// Synchronously invokes an empty delegate at ApplicationIdle priority, which returns only
        /// after the dispatcher has run the higher-priority work already queued (layout, rendering,
        /// input). This lets progress and text changes paint during the long loops on the UI
        /// thread, and it also lets button clicks and close requests run in the middle of those
        /// loops.
        /// </summary>
        public static void Refresh(System.Windows.DependencyObject obj)
        {
            obj.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new NoArgDelegate(delegate { }));
        }

        private delegate void NoArgDelegate();

        #endregion

        #region constructor
        /// <summary>
        /// Loads the unmatched plants, builds the controls, hooks the handlers, and shows pane 0,
        /// since _currentpane is still 0 at that point.
        /// </summary>
        public BulkMatch(IPlantRepository data)
        {
            //create an instance of BulkMatch, and set up the controls to the way we want them
            try
            {
                _data = data;

                // Runs before InitializeComponent because it reads only _data and sets fields, so
                // _iCount is ready when the Loaded handler reads it.
                GetData();

                // Must precede the event wiring below, because the named controls are only
                // assigned here.
                InitializeComponent();

                //wire up our events
                progDownload.ValueChanged += new RoutedPropertyChangedEventHandler<double>(progDownload_ValueChanged);
                tvwMatchItems.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(tvwMatchItems_SelectedItemChanged);

                btnDeselectOne.Click += new RoutedEventHandler(btnDeselectOne_Click);
                btnDeselectAll.Click += new RoutedEventHandler(btnDeselectAll_Click);

                this.SizeChanged += new SizeChangedEventHandler(BulkMatch_SizeChanged);

                cmdFinish.Click += new RoutedEventHandler(cmdFinish_Click);
                cmdNextBatch.Click += new RoutedEventHandler(cmdNextBatch_Click);

                this.StateChanged += new EventHandler(BulkMatch_StateChanged);
                this.LayoutUpdated += new EventHandler(BulkMatch_LayoutUpdated);
                this.Closing += new System.ComponentModel.CancelEventHandler(BulkMatch_Closing);
                this.Closed += new EventHandler(OPDWizard_Closed);
                this.Loaded += new RoutedEventHandler(BulkMatch_Loaded);


                //set the initial pane
                SetPane(_currentpane);
            }
            catch (Exception ex)
            {
                // Any failure during construction is reported here and the window is still
                // created, possibly with handlers left unhooked.
                HandleError(ex);
            }
        }

        //resize events
        private void BulkMatch_LayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                // Fits the tree view to the window by subtracting 335 pixels for the rest of the
                // layout, e.g. ActualHeight 900 gives 565. The empty catch swallows any failure,
                // such as a negative height when the window is shorter than 335.
                tvwMatchItems.Height = (this.ActualHeight - 335);
            }
            catch { }
        }

        private void BulkMatch_StateChanged(object sender, EventArgs e)
        {
            try
            {
                // Same sizing rule as the layout handler, but based on Height, the window's set
                // height, rather than its rendered ActualHeight.
                tvwMatchItems.Height = (this.Height - 335);
            }
            catch { }
        }

        private void BulkMatch_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Work runs on the UI thread, so a close request can only arrive while Refresh pumps
            // the dispatcher. Cancelling it keeps the window alive until the flag is cleared.
            if (_bOperationInProgress)
            {
                //can't close the form during an operation
                e.Cancel = true;
            }
        }

        #endregion

        #region load additional batches

        /// <summary>
        /// Starts another round. Plants matched and saved by ApplyMatches now have a HorticopiaId,
        /// so GetData leaves them out, and pane 1 downloads candidates only for the rest.
        /// </summary>
        private void cmdNextBatch_Click(object sender, RoutedEventArgs e)
        {
            //get the next chunk of plants from the repository
            try
            {
                Refresh(this);

                // Must run before SetPane(1), because GetPotentialMatches reads _currentPlants.
                GetData();

                progDownload.Value = 0;
                txtBottomText.Text = "";
                txtProgressBarTitle.Text = "Retrieving potential matches for your plants, please wait...";

                Refresh(this);

                // Shows pane 1, downloads candidates and then moves on to pane 2, all before this
                // handler returns.
                SetPane(1);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Selects plants whose HorticopiaId is empty, ordered by botanical name. The query is
        /// enumerated twice, once for the count and once for the array, and both reflect the list
        /// as it is at this moment.
        /// </summary>
        private void GetData()
        {
            var plants = from Plant p
                         in _data.PlantList.Items
                         where p.HorticopiaId.Length == 0
                         orderby p.BotanicalName
                         select p;

            _iCount = plants.Count();
            _currentPlants = plants.ToArray();
        }

        #endregion

        #region selection events

        //deselect all matches
        void btnDeselectAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Iterates whatever is bound to the tree view, which is _matches after
                // LoadTreeViewItems. Before that binding the source is null, the foreach throws,
                // and HandleError reports it.
                foreach (PlantMatch match in tvwMatchItems.ItemsSource)
                {
                    UndoMatch(match);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        //deselect one match
        void btnDeselectOne_Click(object sender, RoutedEventArgs e)
        {
            //deselect the currently selected PlantMatch
            try
            {
                if (tvwMatchItems.SelectedItem != null)
                {
                    // The exact type check limits this to parent nodes; when a child candidate row
                    // is selected, nothing happens.
                    if (tvwMatchItems.SelectedItem.GetType() == typeof(PlantMatch))
                    {
                        UndoMatch((PlantMatch)tvwMatchItems.SelectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Reverts one plant to unmatched: it clears the chosen id and dims the parent and every
        /// candidate to 0.5 opacity. Opacity 1 on the parent is what the tree handler reads as "has
        /// a match".
        /// </summary>
        private void UndoMatch(PlantMatch item)
        {
            //this both handles the 'deselect one' and the 'deselect all' actions
            try
            {
                item.IconOpacity = .5;
                // An empty id is what ApplyMatches skips (Length > 0), so the repository plant
                // stays unmatched.
                item.HorticopiaId = "";

                foreach (PlantMatchItem subitem in item.PotentialMatches)
                {
                    subitem.Selected = false;
                    subitem.IconOpacity = .5;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        //this is used for hiding the toolbar's overflow button at run time.
        private void toolbar_Loaded(object sender, RoutedEventArgs e)
        {
            // Handler for a toolbar's Loaded event that hides the overflow area by collapsing the
            // "OverflowGrid" part of the toolbar's template.
            try
            {
                ToolBar toolbar = sender as ToolBar;
                if (toolbar == null)
                {
                    return;
                }
                // FindName looks in the applied control template; if the template has no part with
                // that name, the result is null and nothing changes.
                var overflowGrid = toolbar.Template.FindName("OverflowGrid", toolbar) as Grid;
                if (overflowGrid != null)
                {
                    overflowGrid.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        #region resize events

        private void BulkMatch_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Same 335-pixel rule as the other resize handlers, applied on every size change.
                tvwMatchItems.Height = this.Height - 335;
            }
            catch { }
        }

        #endregion

        #region tree view events


        /// <summary>
        /// Selecting a candidate makes it the parent's choice; selecting a parent only decides
        /// whether it can be deselected. If the new value is null, GetType throws and HandleError
        /// reports it.
        /// </summary>
        private void tvwMatchItems_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                //toggle the visual elements of the selected treeview item
                if (e.NewValue.GetType() == typeof(PlantMatchItem))
                {
                    // treeview item (child)
                    btnDeselectOne.IsEnabled = false;

                    PlantMatchItem selectedItem = (PlantMatchItem)e.NewValue;
                    PlantMatch selectedPlant = ((PlantMatchItem)e.NewValue).Parent;

                    // The parent PlantMatch object is also in _matches, so this assignment is what
                    // ApplyMatches later writes to the repository.
                    selectedPlant.HorticopiaId = selectedItem.HorticopiaId;
                    selectedPlant.IconOpacity = 1;

                    // Candidates are compared by id rather than by reference. For example,
                    // choosing a candidate with id "X" marks every candidate whose id is "X" as
                    // selected at full opacity and dims all the others.
                    foreach (PlantMatchItem item in selectedPlant.PotentialMatches)
                    {
                        if (item.HorticopiaId != selectedPlant.HorticopiaId)
                        {
                            item.Selected = false;
                            item.IconOpacity = .5;
                        }
                        else
                        {
                            item.Selected = true;
                            item.IconOpacity = 1;
                        }
                    }
                }
                else if (e.NewValue.GetType() == typeof(PlantMatch))
                {
                    //treeview item (parent)
                    PlantMatch selectedPlant = (PlantMatch)e.NewValue;

                    // Opacity 1 is the marker for a parent that has a chosen match, set here, by
                    // the single-match preselect, or reset to 0.5 by UndoMatch.
                    if (selectedPlant.IconOpacity == 1)
                    {
                        btnDeselectOne.IsEnabled = true;
                    }
                    else
                    {
                        btnDeselectOne.IsEnabled = false;
                    }

                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        #region progress bar events

        private void progDownload_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Repaints on each progress change, so every progDownload.Value assignment pumps the
            // dispatcher.
            Refresh(this);
        }

        #endregion

        #region load events

        //screen load events
        private void BulkMatch_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // With nothing unmatched, all three navigation buttons are disabled, so the wizard
                // cannot leave the overview.
                if (_iCount > 0)
                {
                    txtCurrent.Text = string.Format("You currently have {0} Plant(s) in your Plant List that are not matched to the online Plant Database.", _iCount);
                }
                else
                {
                    txtCurrent.Text = "All of your plants are currently matched to the online plant database";
                    cmdNext.IsEnabled = false;
                    cmdPrevious.IsEnabled = false;
                    cmdFinish.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        #region task buttons

        /// <summary>
        /// Aborts the last service client if one was created, dropping its channel immediately
        /// instead of closing it gracefully.
        /// </summary>
        private void OPDWizard_Closed(object sender, EventArgs e)
        {
            try
            {
                if (PlantSearch != null)
                {
                    PlantSearch.Abort();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void cmdFinish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pane 3 labels this button "Close", so clicking it there closes the window. From
                // any other pane it jumps to pane 3, which applies the matches first.
                switch (_currentpane)
                {
                    case 3:
                        this.Close();
                        return;
                    default:
                        SetPane(3);
                        return;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void cmdNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pane 3 is the last pane; from pane 0, Next goes to pane 1, which downloads and
                // then shows pane 2.
                if (_currentpane < 3)
                {
                    // The compound assignment updates _currentpane before SetPane runs, and
                    // SetPane stores the index again when it finishes.
                    SetPane(_currentpane += 1);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        private void cmdPrevious_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pane 0 is the lower bound, so Previous does nothing there.
                if (_currentpane > 0)
                {
                    SetPane(_currentpane -= 1);

                    // Restores the button label when leaving pane 3, where it was set to "Close".
                    if (cmdFinish.Content.ToString() == "Close")
                    {
                        cmdFinish.Content = "Finish";
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        #region web service calls

        /// <summary>
        /// Returns {genus, epithet, cultivar}, each defaulting to "". The cultivar is taken first
        /// from quoted text: single quotes, then back ticks, then double quotes. Each pattern is
        /// greedy, so it spans from the first to the last quote of that kind. The remaining text is
        /// cleaned and split on spaces, and the token count decides which slots are filled.
        /// Examples: "Acer rubrum" gives {Acer, rubrum, ""}; "Rosa 'Peace'" gives {Rosa, "",
        /// Peace}; "Acer palmatum 'Bloodgood'" gives {Acer, palmatum, Bloodgood}.
        /// </summary>
        private string[] GetBotanicalComponents(string original)
        {
            //this method takes in a botanical name, as it would appear in the Plant.BotanicalName property, and attempts to extract its genus, specific epithet and cultivar
            //this is used to build the plant match query

            //first step is to find plant hybrid cultivators. http://en.wikipedia.org/wiki/Plant_cultivar#Rules_for_naming_cultivars
            //start by checking for characters surrounded by single quotes (')
            string[] validcomponents = new string[3];

            validcomponents[0] = "";
            validcomponents[1] = "";
            validcomponents[2] = "";

            // The match keeps its enclosing quotes, and the Replace below removes every single
            // quote inside it.
            Match m = Regex.Match(original, @"'.*'");

            if (m.Success)
            {
                // found 'cultivar'
                validcomponents[2] = Regex.Replace(m.Value, @"'", "");
            }
            else
            {
                //try back ticks
                m = Regex.Match(original, @"`.*`");
                if (m.Success)
                {
                    //found `cultivar`
                    validcomponents[2] = Regex.Replace(m.Value, @"`", "");
                }
                else
                {
                    //see if there's anything in double quotes
                    m = Regex.Match(original, "\".*\"");
                    //found "cultivar"
                    if (m.Success)
                    {
                        validcomponents[2] = Regex.Replace(m.Value, "\"", "");
                    }
                }
            }

            //razor out any characters within parenthesis
            string rr1 = Regex.Replace(original, @"\(.*\)", "");

            //collapse repeated spaces into one
            string rr2 = Regex.Replace(rr1, @"\ +", " ");

            //remove all characters that are not ALPHA or WHITESPCE
            string rrx = Regex.Replace(rr2, @"[^\w\ ]", "");

            // Splitting on a single space keeps empty tokens, so a leading or trailing space adds
            // one to the count; for example " Acer" splits into {"", "Acer"}.
            string[] components = rrx.Split(' ');

            switch (components.Length)
            {
                case 1:

                    //we only have the genus
                    validcomponents[0] = components[0];

                    break;
                // Two tokens with a cultivar already found means the second token is that
                // cultivar, so the epithet stays empty.
                case 2:

                    //genus and specific epithet
                    if (validcomponents[2].Length == 0)
                    {
                        //did not find a cultivar, the 2nd part of the botanical name is the epithet
                        validcomponents[1] = components[1];
                    }

                    validcomponents[0] = components[0];

                    break;
                // With three or more tokens and no quoted cultivar, the third token is taken as it
                // stands, whatever word it is; any tokens after the third are ignored.
                default:

                    //genus, epithet and ( possibly other stuff like 'subsp.' or 'var' )

                    if (validcomponents[2].Length == 0)
                    {
                        //us the 3rd part of the botanical name as the cultivar
                        validcomponents[2] = components[2];
                    }

                    validcomponents[0] = components[0];
                    validcomponents[1] = components[1];

                    break;

            }

            return validcomponents;
        }

        /// <summary>
        /// Produces the free-text query: it removes parenthesized text and every character other
        /// than word characters and spaces, but does not collapse spaces. For example, "Acer
        /// palmatum 'Bloodgood' (Japanese maple)" becomes "Acer palmatum Bloodgood " with a
        /// trailing space. On error it returns "", which makes the caller skip that plant.
        /// </summary>
        private string MassageString(string original)
        {
            try
            {
                string rr1 = Regex.Replace(original, @"\(.*\)", "");

                //razor out everything that isn't ALPHA or WHITESPCE
                string rr2 = Regex.Replace(rr1, @"[^\w\ ]", "");

                return rr2;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return "";
            }
        }

        #endregion

        #region object settings

        /// <summary>
        /// Binds the tree view to _matches, so edits in the tree change the same PlantMatch objects
        /// that ApplyMatches reads.
        /// </summary>
        private void LoadTreeViewItems()
        {
            try
            {
                txtSingleMatches.Text = string.Format("Plant List Editor was able to find {0} single match(es) for this group of plants.  For the other plants in this list, there may be multiple potential matches for you to choose from.", _iSingleMatches);
                tvwMatchItems.ItemsSource = _matches;
                this.WindowState = System.Windows.WindowState.Maximized;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// One PlantMatch per plant whose cleaned name was non-empty. It is rebuilt by each
        /// GetPotentialMatches call and stays bound to the tree view.
        /// </summary>
        private List<PlantMatch> _matches;

        /// <summary>
        /// Queries the service once per unmatched plant, synchronously on the UI thread, and
        /// collects the results in _matches. A plant with exactly one candidate has it chosen
        /// automatically. Each iteration advances the progress bar and pumps the dispatcher, so the
        /// window stays painted. _bOperationInProgress is cleared on both the success and the
        /// failure path. An exception from any plant ends the loop, leaving _matches holding only
        /// the plants processed before it.
        /// </summary>
        private void GetPotentialMatches()
        {
            //draws from the service reference to get a list of potential plant matches
            //populates the visual tree

            try
            {
                // A fresh list per batch, so candidates from a previous batch are not applied
                // again.
                _matches = new List<PlantMatch>();

                txtProgressBarTitle.Text = "Retrieving potential matches for your plants, please wait...";

                // The bar's maximum is the full plant count, and the counter below advances for
                // skipped plants too, so the bar ends exactly at its maximum.
                double iLimit = _currentPlants.Count();

                progDownload.Maximum = iLimit;
                double d = 0;

                Refresh(this);

                _bOperationInProgress = true;
                _iSingleMatches = 0;

                // A new client per run, which also means the credentials below are empty again on
                // the first plant.
                PlantSearch = new GarvoLio.OPD.PlantSearchServiceClient();

                foreach (Plant oplant in _currentPlants)
                {
                    //massage the botanical name first
                    string plantValue = MassageString(oplant.BotanicalName);
                    //apply smarts to extract potentially valid components of the botanical name
                    string[] parts = GetBotanicalComponents(oplant.BotanicalName);

                    // A name that cleans down to nothing is not searched and gets no PlantMatch,
                    // so that plant cannot be matched in this batch.
                    if (plantValue.Length > 0)
                    {
                        string strGenus = "";
                        string strEpithet = "";
                        string strCultivar = "";

                        strGenus = parts[0];
                        strEpithet = parts[1];
                        strCultivar = parts[2];

                        // Credentials are filled in only while the user name is still null, so
                        // they are set once per client, before its first call.
                        if (PlantSearch.ClientCredentials.UserName.UserName == null)
                        {
                            PlantSearch.ClientCredentials.UserName.UserName = Utility.ActionUUID;
                            PlantSearch.ClientCredentials.UserName.Password = Utility.SerialNumber + "_" + System.Environment.MachineName;
                        }

                        //fire the matchplant wsdl and get a collection of potential matches back
                        GarvoLio.OPD.MatchPlantResult[] potentialMatches = PlantSearch.MatchPlant(plantValue, strGenus, strEpithet, strCultivar);

                        // The plant's Id is stored as a string; ApplyMatches finds the plant again
                        // by comparing it with Id.ToString().
                        PlantMatch myPlant = new PlantMatch(oplant.Id.ToString(), oplant.BotanicalName, oplant.CommonName);
                        myPlant.SetChildren(potentialMatches);

                        // A lone candidate gets the same state a user click would give: the parent
                        // takes its id at full opacity, and the candidate is marked selected.
                        if (myPlant.PotentialMatches.Count() == 1)
                        {
                            //only one match, so assume this is right and preselect it
                            myPlant.HorticopiaId = myPlant.PotentialMatches.ElementAt(0).HorticopiaId;
                            myPlant.IconOpacity = 1;
                            myPlant.PotentialMatches[0].Selected = true;
                            myPlant.PotentialMatches[0].IconOpacity = 1;

                            _iSingleMatches += 1;
                        }

                        _matches.Add(myPlant);
                    }

                    // d counts every plant processed, matched or skipped; setting the bar's Value
                    // also triggers a repaint through its ValueChanged handler.
                    d++;
                    progDownload.Value = d;
                    Refresh(this);
                }

                txtProgressBarTitle.Text = "Complete.";
                txtBottomText.Text = "Plant List Editor has downloaded potential match information for your unmatched plants.  Click 'Next' to continue.";

                // Cleared here and in the catch, so closing is allowed again whether the run
                // finished or failed.
                _bOperationInProgress = false;
            }
            catch (Exception ex)
            {
                _bOperationInProgress = false;
                HandleError(ex);
            }
        }

        /// <summary>
        /// Writes each chosen id onto the repository plant with the same Id and saves the file. It
        /// then downloads culture records for those ids and applies each record's fields through
        /// the Update helpers. First throws when no plant matches, and the outer catch then ends
        /// every remaining step, including the save if it has not run yet.
        /// </summary>
        private void ApplyMatches()
        {

            try
            {
                //show the progress
                double iV = (double)0.0;
                double iL = (double)_matches.Count();

                progAnimate.Maximum = iL;
                progAnimate.Value = iV;

                _bOperationInProgress = true;

                // Built as a comma-led list of quoted ids, e.g. ids A1 and B2 give ",'A1','B2'";
                // the leading comma is removed before the download.
                string hortIds = "";

                PlantSearch = new GarvoLio.OPD.PlantSearchServiceClient();


                //update the plants with the horticopia Ids
                foreach (PlantMatch obj in _matches)
                {
                    // Matches with an empty id (never chosen, or deselected) are skipped and leave
                    // their plant unmatched.
                    if (obj.HorticopiaId.Length > 0)
                    {
                        var q = from Plant p
                                in _data.PlantList.Items
                                where p.Id.ToString() == obj.PlantId
                                select p;

                        //get the first plant (and there should really only be one)
                        Plant oPlant = q.First();

                        if (oPlant != null)
                        {
                            //apply the hortethc value
                            oPlant.HorticopiaId = obj.HorticopiaId;

                            //build the query we'll need to download the plants culture values
                            hortIds += string.Format(",'{0}'", obj.HorticopiaId);
                        }
                    }

                    //update the progress bar
                    iV += 1;
                    progAnimate.Value = iV;
                    Refresh(this);
                }

                txtUpdate.Text = "Saving your plant list...";
                Refresh(this);

                // The save runs before the culture download, so the chosen ids are written even if
                // the download later fails.
                _data.SaveFile();

                txtUpdate.Text = string.Format("Saving your plant list...{0}", "Done");
                Refresh(this);

                //Update the culture information

                if (PlantSearch.ClientCredentials.UserName.UserName == null)
                {
                    PlantSearch.ClientCredentials.UserName.UserName = Utility.ActionUUID;
                    PlantSearch.ClientCredentials.UserName.Password = Utility.SerialNumber + "_" + System.Environment.MachineName;
                }


                // With no chosen ids, the download and the culture updates are skipped entirely.
                if (hortIds.Length > 0)
                {
                    //file the query
                    hortIds = hortIds.Substring(1);

                    txtUpdate.Text = "Downloading culture information for your matched plants...";
                    Refresh(this);

                    //fire the wsdl
                    GarvoLio.OPD.LabelingSearchResponse[] plants = PlantSearch.DownloadPlantsByHortIds(hortIds);

                    //fire the progress bar
                    iV = (double)0.0;
                    // The progress bar is reused, now counting records returned rather than
                    // matches.
                    iL = plants.Count();

                    progAnimate.Maximum = iL;
                    progAnimate.Value = iV;

                    txtUpdate.Text = "Updating culture information for your matched plants...";
                    Refresh(this);

                    //update the data
                    foreach (GarvoLio.OPD.LabelingSearchResponse lr in plants)
                    {
                        var q = from Plant p
                                in _data.PlantList.Items
                                where p.HorticopiaId == lr.HorticopiaId
                                select p;

                        // Looks up the plant by its newly assigned HorticopiaId; if two plants
                        // share that id, only the first found receives the culture data.
                        Plant plant = q.First();

                        if (plant != null)
                        {
                            // Each helper catches its own errors, so a bad field in one record
                            // does not stop the other fields or records.
                            UpdatePlantTypes(plant, lr.PlantTypes);
                            UpdateFlowerColors(plant, lr.BloomColors);
                            UpdateLeafColors(plant, lr.FoliageColors);
                            UpdateExposures(plant, lr.Exposure);
                            UpdateMoistures(plant, lr.Moisture);
                            UpdateUSDAZones(plant, lr.USDAZones);
                            UpdateSunsetZones(plant, lr.SunsetZonesVerbose);
                        }

                        //fire the progress bar as well
                        iV += 1;
                        progAnimate.Value = iV;
                        Refresh(this);
                    }

                    txtUpdate.Text = "Done.";

                }

                // The comparison is with the count from the last GetData. For example, 150
                // unmatched plants is more than 100.0, so the close message is shown and the Next
                // Batch button is hidden.
                if (_iCount > dChunk)
                {
                    this.txtPostUpdate.Text = "Your matches for this batch of plants have been processed.  Click 'Close' to Exit.";
                    this.cmdNextBatch.Visibility = System.Windows.Visibility.Collapsed;
                }


                _bOperationInProgress = false;
            }
            catch (Exception ex)
            {
                _bOperationInProgress = false;
                HandleError(ex);
            }
        }

        #endregion

        #region task panes

        /// <summary>
        /// Shows the panel for the given index and sets the navigation buttons; panel3a and panel4
        /// are always collapsed here. Pane 1 downloads and then calls SetPane(2), and pane 3
        /// applies the matches, both before this method returns. An index outside 0 to 3 changes no
        /// panel but is still stored.
        /// </summary>
        private void SetPane(int PaneIndex)
        {
            //this function sets the current pane to the indicated Panel
            try
            {
                switch (PaneIndex)
                {

                    case 0:
                        // Overview
                        this.panel0.Visibility = Visibility.Visible;
                        this.panel1.Visibility = Visibility.Collapsed;
                        this.panel2.Visibility = Visibility.Collapsed;
                        this.panel3.Visibility = Visibility.Collapsed;
                        this.panel3a.Visibility = Visibility.Collapsed;
                        this.panel4.Visibility = Visibility.Collapsed;

                        this.cmdPrevious.IsEnabled = false;
                        this.cmdNext.IsEnabled = true;
                        this.cmdFinish.Content = "Finish";
                        this.cmdFinish.IsEnabled = false;
                        break;

                    case 1:
                        // download potential matches
                        this.panel0.Visibility = Visibility.Collapsed;
                        this.panel1.Visibility = Visibility.Visible;
                        this.panel2.Visibility = Visibility.Collapsed;
                        this.panel3.Visibility = Visibility.Collapsed;
                        this.panel3a.Visibility = Visibility.Collapsed;
                        this.panel4.Visibility = Visibility.Collapsed;

                        this.cmdPrevious.IsEnabled = false;
                        this.cmdNext.IsEnabled = false;
                        this.cmdFinish.IsEnabled = false;

                        // Blocks until every plant has been searched; the buttons stay disabled
                        // meanwhile, since Refresh would otherwise let them be clicked.
                        GetPotentialMatches();

                        this.cmdPrevious.IsEnabled = true;
                        this.cmdNext.IsEnabled = true;
                        this.cmdFinish.Content = "Finish";
                        this.cmdFinish.IsEnabled = false;

                        // The nested call stores 2, then this outer call's assignment below runs
                        // last and stores 1, so the outermost index is what remains.
                        SetPane(2);

                        break;

                    case 2:
                        //user modifies matches
                        this.panel0.Visibility = Visibility.Collapsed;
                        this.panel1.Visibility = Visibility.Collapsed;
                        this.panel2.Visibility = Visibility.Visible;
                        this.panel3.Visibility = Visibility.Collapsed;
                        this.panel3a.Visibility = Visibility.Collapsed;
                        this.panel4.Visibility = Visibility.Collapsed;

                        LoadTreeViewItems();

                        this.cmdPrevious.IsEnabled = false;
                        this.cmdNext.IsEnabled = false;

                        this.cmdFinish.Content = "Finish";
                        // Finish from here goes to pane 3 and applies the current selections.
                        this.cmdFinish.IsEnabled = true;

                        break;

                    case 3:
                        //save matches, and download plant info
                        this.panel0.Visibility = Visibility.Collapsed;
                        this.panel1.Visibility = Visibility.Collapsed;
                        this.panel2.Visibility = Visibility.Collapsed;
                        this.panel3.Visibility = Visibility.Visible;
                        this.panel3a.Visibility = Visibility.Collapsed;
                        this.panel4.Visibility = Visibility.Collapsed;

                        ApplyMatches();

                        this.cmdPrevious.IsEnabled = false;
                        this.cmdNext.IsEnabled = false;
                        this.cmdFinish.Content = "Close";
                        this.cmdFinish.IsEnabled = true;

                        break;

                }

                // Runs after any nested SetPane call, so the outermost call's index is what
                // remains.
                _currentpane = PaneIndex;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        #region private helper methods

        /// <summary>
        /// Parses a comma-separated list such as "8,9" into {8, 9}. int.Parse accepts surrounding
        /// spaces but fails on an empty token, e.g. "8,,9". On failure it reports through
        /// ErrorHandler directly, without logging, and returns null, which makes the caller's
        /// indexing throw into the caller's own catch.
        /// </summary>
        private int[] SplitValues(string values)
        {
            try
            {
                string[] splits = values.Split(',');
                int[] setOfValues = new int[splits.Length];

                for (int i = 0; i < splits.Length; i++)
                {
                    setOfValues[i] = int.Parse(splits[i]);
                }

                return setOfValues;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Like SplitValues but for decimal zone ids such as "6.5,9"; double.Parse reads the text
        /// with the current culture's number format.
        /// </summary>
        private double[] SplitValuesDbl(string values)
        {

            try
            {
                string[] splits = values.Split(',');
                double[] setOfValues = new double[splits.Length];

                for (int i = 0; i < splits.Length; i++)
                {
                    setOfValues[i] = double.Parse(splits[i]);
                }

                return setOfValues;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Handles a comma-separated list of 1-based zone numbers. Empty or "0" clears every zone;
        /// otherwise all zones are cleared and each listed number n sets element n-1, e.g. "8,9"
        /// sets elements 7 and 8. If a later step fails, the zones cleared or set before it keep
        /// that state.
        /// </summary>
        void UpdateSunsetZones(Plant p, string values)
        {
            try
            {
                //valid values are single int or a string of ints, such as '8,9'
                //a single zero means turn them all off
                if (values.Length == 0 || values == "0")
                {
                    //reset all values back to their defaults
                    foreach (SunsetZone sunset in p.SunsetZones)
                    {
                        sunset.Value = false;
                    }
                    return;
                }

                //reset the sunset zones to off by default
                foreach (SunsetZone sunset in p.SunsetZones)
                {
                    sunset.Value = false;
                }

                //get the values
                int[] settings = SplitValues(values);

                //update the sunset values
                for (int i = 0; i < settings.Length; i++)
                {
                    //toggle the true values
                    p.SunsetZones[settings[i] - 1].Value = true;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

        }

        /// <summary>
        /// Expects two moisture ids, "a,b", looked up by Id in a new MoistureCollection. Empty or
        /// "0" leaves the plant's current moistures untouched. A single id sets Moisture1, then
        /// indexing settings[1] throws and the catch reports it. An id not in the collection makes
        /// First throw the same way.
        /// </summary>
        void UpdateMoistures(Plant p, string values)
        {
            try
            {
                //valid values are a pair of moisture ids
                if (values.Length == 0)
                {
                    return;
                }

                if (values == "0")
                {
                    return;
                }

                //get the values
                int[] settings = SplitValues(values);

                var moistures = new MoistureCollection();

                p.Moisture1 = moistures.First(m => m.Id == settings[0]);
                p.Moisture2 = moistures.First(m => m.Id == settings[1]);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same rules as UpdateMoistures, applied to the two exposure slots with ExposureCollection
        /// lookups.
        /// </summary>
        void UpdateExposures(Plant p, string values)
        {
            try
            {
                //valid values are a pair of exposure ids
                if (values.Length == 0)
                {
                    return;
                }

                if (values == "0")
                {
                    return;
                }

                //get the values
                int[] settings = SplitValues(values);

                var obj = new ExposureCollection();

                p.Exposure1 = obj.First(m => m.Id == settings[0]);
                p.Exposure2 = obj.First(m => m.Id == settings[1]);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same pair rule as the moisture and exposure helpers, but the ids are parsed as doubles
        /// and compared numerically with each zone's Id, so "6.5,9" looks up 6.5 and 9.
        /// </summary>
        void UpdateUSDAZones(Plant p, string values)
        {

            try
            {
                //valid values are a pair of hardiness zone ids
                if (values.Length == 0)
                {
                    return;
                }

                if (values == "0")
                {
                    return;
                }

                //get the values
                double[] settings = SplitValuesDbl(values);

                var z = new UsdaHardinessZoneCollection();

                p.UsdaHardinessZone1 = z.First(m => m.Id == settings[0]);
                p.UsdaHardinessZone2 = z.First(m => m.Id == settings[1]);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same clear-then-set rule as UpdateSunsetZones, applied to the plant categories with
        /// 1-based numbers; empty or "0" clears them all.
        /// </summary>
        void UpdatePlantTypes(Plant p, string values)
        {
            try
            {
                //valid values are single int or a string of ints, such as '8,9'
                //a single zero means turn them all off
                if (values.Length == 0 || values == "0")
                {
                    //reset all values back to their defaults
                    foreach (PlantCategory pc in p.PlantCategories)
                    {
                        pc.Value = false;
                    }
                    return;
                }


                //reset the plantcategories to false by default
                foreach (PlantCategory pc in p.PlantCategories)
                {
                    pc.Value = false;
                }

                //get the values
                int[] pt = SplitValues(values);

                //update the plantcategories
                for (int i = 0; i < pt.Length; i++)
                {
                    //toggle the true values
                    p.PlantCategories[pt[i] - 1].Value = true;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same clear-then-set rule, applied to flower colors: listed number n sets element n-1,
        /// and empty or "0" clears them all.
        /// </summary>
        void UpdateFlowerColors(Plant p, string values)
        {
            try
            {
                //valid values are single int or a string of ints, such as '8,9'
                //a single zero means turn them all off
                if (values.Length == 0 || values == "0")
                {
                    //reset all values back to their defaults
                    foreach (FlowerColor fc in p.FlowerColors)
                    {
                        fc.Value = false;
                    }
                    return;
                }

                //reset the flower colors to false by default
                foreach (FlowerColor fc in p.FlowerColors)
                {
                    fc.Value = false;
                }

                //get the values
                int[] pt = SplitValues(values);

                //update the flower colors
                for (int i = 0; i < pt.Length; i++)
                {
                    //toggle the true values
                    p.FlowerColors[pt[i] - 1].Value = true;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same clear-then-set rule, applied to foliage colors: listed number n sets element n-1,
        /// and empty or "0" clears them all.
        /// </summary>
        void UpdateLeafColors(Plant p, string values)
        {
            try
            {
                //valid values are single int or a string of ints, such as '8,9'
                //a single zero means turn them all off
                if (values.Length == 0 || values == "0")
                {
                    //reset all values back to their defaults
                    foreach (FoliageColor lc in p.FoliageColors)
                    {
                        lc.Value = false;
                    }
                    return;
                }

                //reset the foliage colors to false by default
                foreach (FoliageColor lc in p.FoliageColors)
                {
                    lc.Value = false;
                }

                //get the values
                int[] pt = SplitValues(values);

                //update the foliage colors
                for (int i = 0; i < pt.Length; i++)
                {
                    //toggle the true values
                    p.FoliageColors[pt[i] - 1].Value = true;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

    }

}
