/*
 * Dialog that looks for one plant-database record matching a botanical name, first automatically
 * and then through a manual text search, and exposes the chosen record's id. The constructor
 * builds a looping progress animation, wires every handler, and at once starts an asynchronous
 * MatchPlant call with the name split into genus, species and cultivar. Results from MatchPlant or
 * MatchPlantSearch arrive on completion events, which fill lstMatches, set the title and swap
 * panelSearching back to panel0. Both searches share one service client field, which is replaced
 * after a cancellation error or when found closed. After the window closes, HorticopiaId and
 * Canceled give the outcome; they stay empty and false unless OK or a cancel path sets them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Linq;
using GarvoLio.OPD;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace GarvoLio
{
    public partial class OPDMatchSingle : Window
    {
        #region fields

        /// <summary>
        /// Id of the chosen match. Only OK sets it, the cancel paths clear it, and it stays empty
        /// when the window closes any other way.
        /// </summary>
        private string _HorticopiaId = "";
        private string _BotanicalName = "";
        /// <summary>
        /// True only after cmdCancel, or after txtCancel during the initial automatic search. OK
        /// and every other close leave it false.
        /// </summary>
        private bool _bCanceled;
        /// <summary>
        /// True while the automatic search started by the constructor is pending. txtCancel uses it
        /// to choose between closing the dialog and returning to the result panel.
        /// </summary>
        private bool _bInitial;
        /// <summary>
        /// Drives the progress bar from 0 to 100 over 15 seconds and repeats forever, so the bar
        /// keeps cycling however long the service call takes.
        /// </summary>
        private DoubleAnimation _animProgress;
        private Storyboard _sbProgress;
        /// <summary>
        /// One client shared by both searches. Handlers are attached here and again on each
        /// replacement instance, because a new instance starts with no subscribers.
        /// </summary>
        private PlantSearchServiceClient _searchClient = new PlantSearchServiceClient();
        
        #endregion 

        #region constructors

        /// <summary>
        /// Stores the name, wires every handler and then starts the automatic search, so the
        /// completion handler is subscribed before the asynchronous call is made.
        /// </summary>
        public OPDMatchSingle(string BotanicalName)
        {
            try
            {
                // Must be set before AttemptMatch, which parses it; it also appears in the titles
                // of the automatic search results.
                _BotanicalName = BotanicalName;

                InitializeComponent();

                //create the progress bar animation
                _animProgress = new DoubleAnimation(0, 100, TimeSpan.FromSeconds(15));
                _animProgress.RepeatBehavior = RepeatBehavior.Forever;
                _sbProgress = new Storyboard();
                _sbProgress.Children.Add(_animProgress);
                // Targeting by name resolves progAnimate in this window's name scope, which is why
                // Begin and Stop later pass this as the containing object.
                Storyboard.SetTargetName(_animProgress, this.progAnimate.Name);
                Storyboard.SetTargetProperty(_animProgress, new PropertyPath(ProgressBar.ValueProperty));

                //subscribe to ListBox events
                this.lstMatches.SelectionChanged += new SelectionChangedEventHandler(lstMatches_SelectionChanged);
                this.lstMatches.MouseUp += new System.Windows.Input.MouseButtonEventHandler(lstMatches_MouseUp);
                
                //subscribe to PlantSearchSevice events
                _searchClient.MatchPlantCompleted += new EventHandler<MatchPlantCompletedEventArgs>(_searchClient_MatchPlantCompleted);
                _searchClient.MatchPlantSearchCompleted += new EventHandler<MatchPlantSearchCompletedEventArgs>(_searchClient_MatchPlantSearchCompleted);

                this.SizeChanged += new SizeChangedEventHandler(OPDMatchSingle_SizeChanged); //for form size changes
                this.txtCancel.MouseUp += new System.Windows.Input.MouseButtonEventHandler(txtCancel_MouseUp);
                this.txtManual.MouseUp += new System.Windows.Input.MouseButtonEventHandler(txtManual_MouseUp);
                this.cmdFind.Click += new RoutedEventHandler(cmdFind_Click);
                this.cmdCancel.Click += new RoutedEventHandler(cmdCancel_Click);
                this.cmdOK.Click += new RoutedEventHandler(cmdOK_Click);
                this.Closed += new EventHandler(OPDMatchSingle_Closed);
                this.txtFind.KeyUp += new System.Windows.Input.KeyEventHandler(txtFind_KeyUp);

                // Kicks off the automatic search while the window is still being built; results
                // arrive later on _searchClient_MatchPlantCompleted.
                AttemptMatch();
            }
            catch (Exception ex)
            {
                // A failure during setup or the first call goes to the shared error handler, so
                // the constructor still completes without throwing.
                HandleError(ex);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Splits a botanical name into genus, species and cultivar at indexes 0, 1 and 2, each
        /// empty when absent. A quoted cultivar is taken first, then the cleaned word count decides
        /// the rest. Example: "Acer palmatum 'Bloodgood'" yields cultivar Bloodgood from the quotes
        /// and cleaned words Acer palmatum Bloodgood, giving genus Acer and species palmatum.
        /// </summary>
        private string[] GetBotanicalComponents(string original)
        {
            string[] results = new string[3];
            results[0] = ""; //genus
            results[1] = ""; //species
            results[2] = ""; //cultivar

            Match m;

            // The greedy pattern spans from the first to the last single quote. Only the first
            // kind of quote found is used, checked in this order: single quote, backtick, double
            // quote.
            m = Regex.Match(original, @"'.*'");
            if (m.Success)
                results[2] = Regex.Replace(m.Value, "'", "");
            else
            {
                m = Regex.Match(original, @"`.*`");
                if (m.Success)
                    results[2] = Regex.Replace(m.Value, "`", "");
                else
                {
                    m = Regex.Match(original, @""".*""");
                    if (m.Success)
                        results[2] = Regex.Replace(m.Value, @"""", "");
                }
            }


            // Also greedy: in "Acer (x) y (z)" everything from the first ( to the last ) is
            // removed, leaving "Acer ".
            string s1 = Regex.Replace(original, @"\(.*\)", ""); //get rid of any cultivar names in parentheses
            string s2 = Regex.Replace(s1, @"\ +", " "); //get rid of any multiple spaces
            // The quote marks are stripped here as well, so a quoted cultivar also stays in the
            // word list as ordinary words.
            string s3 = Regex.Replace(s2, @"[^\w\ ]", ""); //remove special characters
            // Splitting on single spaces keeps empty entries. "Acer (red)" becomes "Acer ", which
            // splits to ["Acer", ""] and leaves the species empty. Split always returns at least
            // one element, so there is no zero case; empty input gives an empty genus.
            string[] s = s3.Split(' ');

            switch (s.Length)
            {
                case 1: //genus only
                    results[0] = s[0];
                        break;
                // With two words the second word is stored as the species unless a quoted
                // cultivar was found.
                case 2: //genus and species only
                    if (results[2].Length == 0)
                        results[1] = s[1];
                    results[0] = s[0];
                    break;
                // Words past the third are dropped, and a quoted cultivar beats the third word.
                // For "Acer palmatum var 'Red'" the cultivar is Red, not var.
                default: //3 or more words -- genus, species, and cultivar
                    if (results[2].Length == 0)
                        results[2] = s[2];
                    results[0] = s[0];
                    results[1] = s[1];
                    break;
            }

            return results;
        }
        /// <summary>
        /// A left click abandons the pending automatic search and shows the result panel for manual
        /// searching, without waiting for a reply.
        /// </summary>
        private void txtManual_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                {
                    // The completion handlers treat a later "was canceled" error from this abort
                    // by building a fresh client and keeping the dialog open.
                    _searchClient.Abort();

                    panel0.Visibility = System.Windows.Visibility.Visible;
                    this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                    cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                    cmdCancel.IsEnabled = true;
                    // Clearing _bInitial means a later txtCancel only returns to the panel instead
                    // of closing the dialog.
                    _bInitial = false;

                    this.txtTitle.Text = "Search for a match manually";

                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

        }
        private void txtFind_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Enter in the search box runs the same three-character check and search as the
                // Find button.
                if (e.Key == System.Windows.Input.Key.Return)
                    cmdFind_Click(this, new RoutedEventArgs());
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        private void OPDMatchSingle_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                //just recalculate the lstMatches and grd0 height whenever the form is re-sized
                lstMatches.Height = e.NewSize.Height - 230;
                grd0.Height = e.NewSize.Height - 80;
            }
            catch
            { }
        }
        /// <summary>
        /// Completion of the automatic MatchPlant call. On success it fills the list and restores
        /// the result panel. On a cancellation error it swaps in a new client and stays open. On
        /// any other error it shows a message and closes the dialog. A cancelled call without an
        /// error changes nothing.
        /// </summary>
        private void _searchClient_MatchPlantCompleted(object sender, MatchPlantCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null) //successful
                {
                    if (!e.Cancelled)
                    {
                        MatchPlantResult[] results = e.Result;
                        if (results.Length > 0)
                        {
                            // Turns service results into list items with Selected cleared. ToArray
                            // builds the items once, so the instances shown are the same ones that
                            // are later flagged Selected.
                            var q = from p in results
                                    select new OPDSingleMatchItem()
                                    {
                                        Selected = false,
                                        BotanicalName = p.BotanicalName,
                                        CommonName = p.CommonName,
                                        HorticopiaId = p.HorticopiaID
                                    };
                            lstMatches.ItemsSource = q.ToArray();

                            // A single result is preselected so OK is enabled at once. One result
                            // reads "1 Potential Match for ...", three read "3 Potential Matches
                            // for ...".
                            if (results.Length == 1)
                            {
                                this.txtTitle.Text = string.Format("{0} Potential Match for '{1}'",
                                    results.Length, _BotanicalName);
                                ((OPDSingleMatchItem)lstMatches.Items[0]).Selected = true;
                                lstMatches.SelectedIndex = 0;
                            }
                            else
                            {
                                this.txtTitle.Text = string.Format("{0} Potential Matches for '{1}'",
                                    results.Length, _BotanicalName);
                            } 
                        }
                        else
                        {
                            this.txtTitle.Text = string.Format("No Potential Matches found for '{0}'",
                                _BotanicalName);
                            // Clearing ItemsSource removes matches left over from an earlier
                            // search.
                            lstMatches.ItemsSource = null;
                        }

                        panel0.Visibility = System.Windows.Visibility.Visible;
                        this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                        // OK follows the current selection, which after a multi-result set is
                        // normally none until the user picks a row.
                        cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                        cmdCancel.IsEnabled = true;
                        _bInitial = false;
                        _sbProgress.Stop(this);

                    }

                }
                else
                {
                    // Tested by message text rather than type. This branch returns before Close,
                    // so the dialog stays open.
                    if (e.Error.Message.Contains("was canceled"))
                    {
                        //sometimes searchClient just throws this left over after detaching the events
                        //just re-attached the events, but do nothing else until they really do something
                        _searchClient = new PlantSearchServiceClient();
                        _searchClient.MatchPlantCompleted += new
                            EventHandler<MatchPlantCompletedEventArgs>(_searchClient_MatchPlantCompleted);
                        _searchClient.MatchPlantSearchCompleted += new
                            EventHandler<MatchPlantSearchCompletedEventArgs>(_searchClient_MatchPlantSearchCompleted);

                        panel0.Visibility = System.Windows.Visibility.Visible;
                        this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                        cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                        cmdCancel.IsEnabled = true;
                        _sbProgress.Stop(this);
                        return;
                    }
                    //cannot use inherited exceptions here or it cannot cast properly in code to find the error.  We must
                    //use the actual exceptions themselves inline
                    else if (e.Error.GetType() == typeof(System.ServiceModel.Security.MessageSecurityException) ||
                        e.Error.GetType() == typeof(System.ServiceModel.CommunicationObjectFaultedException))
                    {
                        string strMsg = "Your subscription to this feature could not be verified.\r\n\r\n" +
                            "You may not have a valid subscription, or your subscription may have expired.";
                        System.Windows.MessageBox.Show(strMsg, "Match Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    else if (e.Error.GetType() == typeof(System.ServiceModel.EndpointNotFoundException))
                    {
                        string strMsg = "PlantlistEditor could not connect to garvolio.example.\r\n\r\n" +
                            "You must be connected to the Internet in order to use this functionality.";
                        System.Windows.MessageBox.Show(strMsg, "Match Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    else if (e.Error.Message.IndexOf("security negotiation") > 0)
                    {
                        string strMsg = "Your subscription to this feature could not be verified.\r\n\r\n" +
                            "You may not have a valid subscription, or your subscription may have expired.";
                        System.Windows.MessageBox.Show(strMsg, "Match Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show("An error occurred processing your download.  Please try again.",
                            "Communication Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    panel0.Visibility = System.Windows.Visibility.Visible;
                    this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                    cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                    cmdCancel.IsEnabled = true;
                    _bInitial = false;
                    _sbProgress.Stop(this);
                    // Every error except the cancellation case ends the dialog with HorticopiaId
                    // empty and Canceled left as it was.
                    Close();

                }
            }
            catch (Exception ex)
            {
                // Even when this handler fails, it restores the result panel so the dialog does
                // not stay on the searching view.
                HandleError(ex);
                panel0.Visibility = System.Windows.Visibility.Visible;
                this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                cmdCancel.IsEnabled = true;
                _bInitial = false;
                _sbProgress.Stop(this);
            }

        }
        /// <summary>
        /// Keeps each item's Selected flag in step with the list, so only the selected item is
        /// true. OK is enabled only while something is selected; replacing or clearing ItemsSource
        /// also gives index -1 and disables it.
        /// </summary>
        private void lstMatches_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                if (lstMatches.SelectedIndex != -1)
                {
                    foreach (OPDSingleMatchItem mi in lstMatches.Items)
                    {
                        if (mi != (OPDSingleMatchItem)lstMatches.SelectedItem)
                            mi.Selected = false;
                        else
                            mi.Selected = true;
                    }
                    cmdOK.IsEnabled = true;
                }
                else
                    cmdOK.IsEnabled = false;

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // In this code OK is enabled only while an item is selected, so SelectedItem here
                // is the chosen OPDSingleMatchItem.
                _HorticopiaId = ((OPDSingleMatchItem)lstMatches.SelectedItem).HorticopiaId;
                _bCanceled = false;
                Close();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the id and flags Canceled before closing, so both properties report a
                // cancelled dialog.
                _HorticopiaId = "";
                _bCanceled = true;
                Close();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Completion of the manual MatchPlantSearch call. It follows the automatic handler, but
        /// its titles use the trimmed search box text and it never changes _bInitial.
        /// </summary>
        private void _searchClient_MatchPlantSearchCompleted(object sender, MatchPlantSearchCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null) //successful
                {
                    if (!e.Cancelled)
                    {
                        MatchPlantResult[] results = e.Result;
                        if (results.Length > 0)
                        {
                            var q = from p in results
                                    select new OPDSingleMatchItem()
                                    {
                                        Selected = false,
                                        BotanicalName = p.BotanicalName,
                                        CommonName = p.CommonName,
                                        HorticopiaId = p.HorticopiaID
                                    };
                            // The array is built once, so the Selected flag set on Items[0] below
                            // sticks to the item shown.
                            lstMatches.ItemsSource = q.ToArray();

                            if (results.Length == 1)
                            {
                                this.txtTitle.Text = string.Format("{0} Potential Match for Search String '{1}'",
                                    results.Length, this.txtFind.Text.Trim());
                                ((OPDSingleMatchItem)lstMatches.Items[0]).Selected = true;
                                lstMatches.SelectedIndex = 0;
                            }
                            else
                            {
                                this.txtTitle.Text = string.Format("{0} Potential Matches for Search String '{1}'",
                                    results.Length, this.txtFind.Text.Trim());
                            }
                        }
                        else
                        {
                            this.txtTitle.Text = string.Format("No Matches found for Search String '{0}'",
                                this.txtFind.Text.Trim());
                            // Clearing ItemsSource removes rows left from the previous search.
                            lstMatches.ItemsSource = null;
                        }

                        panel0.Visibility = System.Windows.Visibility.Visible;
                        this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                        cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                        cmdCancel.IsEnabled = true;
                        _sbProgress.Stop(this);

                    }

                }
                else
                {
                    // Same recovery as the automatic handler: a fresh client with both handlers
                    // attached, and the dialog stays open.
                    if (e.Error.Message.Contains("was canceled"))
                    {
                        //sometimes searchClient just throws this left over after detaching the events
                        //just re-attached the events, but do nothing else until they really do something
                        _searchClient = new PlantSearchServiceClient();
                        _searchClient.MatchPlantCompleted += new
                            EventHandler<MatchPlantCompletedEventArgs>(_searchClient_MatchPlantCompleted);
                        _searchClient.MatchPlantSearchCompleted += new
                            EventHandler<MatchPlantSearchCompletedEventArgs>(_searchClient_MatchPlantSearchCompleted);

                        panel0.Visibility = System.Windows.Visibility.Visible;
                        this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                        cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                        cmdCancel.IsEnabled = true;
                        _sbProgress.Stop(this);
                        return;
                    }
                    //cannot use inherited exceptions here or it cannot cast properly in code to find the error.  We must
                    //use the actual exceptions themselves inline
                    else if (e.Error.GetType() == typeof(System.ServiceModel.Security.MessageSecurityException) ||
                        e.Error.GetType() == typeof(System.ServiceModel.CommunicationObjectFaultedException))
                    {
                        string strMsg = "Your subscription to this feature could not be verified.\r\n\r\n" +
                            "You may not have a valid subscription, or your subscription may have expired.";
                        System.Windows.MessageBox.Show(strMsg, "Match Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    else if (e.Error.GetType() == typeof(System.ServiceModel.EndpointNotFoundException))
                    {
                        string strMsg = "PlantlistEditor could not connect to garvolio.example.\r\n\r\n" +
                            "You must be connected to the Internet in order to use this functionality.";
                        System.Windows.MessageBox.Show(strMsg, "Match Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    else if (e.Error.Message.IndexOf("security negotiation") > 0)
                    {
                        string strMsg = "Your subscription to this feature could not be verified.\r\n\r\n" +
                            "You may not have a valid subscription, or your subscription may have expired.";
                        System.Windows.MessageBox.Show(strMsg, "Match Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    else
                    {
                        MessageBox.Show("An error occurred processing your download.  Please try again.",
                            "Communication Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                    panel0.Visibility = System.Windows.Visibility.Visible;
                    this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                    cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                    cmdCancel.IsEnabled = true;
                    _sbProgress.Stop(this);
                    // Errors other than cancellation close the dialog, even during a manual
                    // search.
                    Close();

                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
                panel0.Visibility = System.Windows.Visibility.Visible;
                this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                cmdCancel.IsEnabled = true;
                _sbProgress.Stop(this);
            }
        }
        private void cmdFind_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Searches only when the trimmed text has at least 3 characters. "ab " trims to 2
                // and is refused; "abc" is sent.
                if (txtFind.Text.Trim().Length > 2)
                    AttemptMatchString();
                else
                    MessageBox.Show(this,"You must specify at least 3 characters to perform a search",
                        "Search Aborted", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// A left click aborts the current call. During the initial automatic search this cancels
        /// the whole dialog; otherwise it returns to the result panel and records the cancelled
        /// search string.
        /// </summary>
        private void txtCancel_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                {
                    _searchClient.Abort();
                    if (_bInitial)
                    {
                        _HorticopiaId = "";
                        _bCanceled = true;
                        Close();
                    }
                    else
                    {
                        panel0.Visibility = System.Windows.Visibility.Visible;
                        this.panelSearching.Visibility = System.Windows.Visibility.Collapsed;
                        cmdOK.IsEnabled = (lstMatches.SelectedIndex == -1) ? false : true;
                        cmdCancel.IsEnabled = true;
                        txtSearchingTitle.Text = "Search Canceled for Search String '" + txtFind.Text.Trim() + "'";

                    }

                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Opens plant detail when a left click lands on a decorated TextBlock while a row is
        /// selected.
        /// </summary>
        private void lstMatches_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == System.Windows.Input.MouseButton.Left && this.lstMatches.SelectedIndex != -1)
                {
                    //possibly clicked in the Garden Design column
                    System.Windows.IInputElement target = lstMatches.InputHitTest(e.GetPosition(this.lstMatches));
                    if (target != null)
                    {
                        if (target.GetType() == typeof(System.Windows.Controls.TextBlock))
                        {
                            if (((System.Windows.Controls.TextBlock)target).TextDecorations.Count > 0)
                                Utility.ShowPlantDetail(((OPDSingleMatchItem)this.lstMatches.SelectedItem).HorticopiaId);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Aborting on close ends any pending service call along with the client's channel.
        /// </summary>
        private void OPDMatchSingle_Closed(object sender, EventArgs e)
        {
            try
            {
                if (_searchClient != null)
                {
                    _searchClient.Abort();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Starts the automatic match. The whole name is cleaned for the search text and also split
        /// into components; then the view switches to searching and MatchPlantAsync is called. A
        /// name that cleans to empty sends nothing and leaves the view as it is.
        /// </summary>
        private void AttemptMatch()
        {
            try
            {
                string search = MassageString(_BotanicalName);
                string[] components = GetBotanicalComponents(_BotanicalName);

                // For example, "()" has no word characters and cleans to empty, so no request is
                // sent and _bInitial stays false.
                if (search.Length > 0)
                {
                    _bInitial = true;
                    panel0.Visibility = Visibility.Collapsed;
                    this.panelSearching.Visibility = Visibility.Visible;
                    cmdOK.IsEnabled = false;
                    // Cancel is disabled while searching, leaving txtCancel and txtManual as the
                    // ways to stop waiting from inside the dialog.
                    cmdCancel.IsEnabled = false;
                    this.txtSearchingTitle.Text = "Searching for matches for '" + _BotanicalName + "'";
                    _sbProgress.Begin(this);

                    string genus;
                    string species;
                    string cultivar;

                    genus = components[0];
                    species = components[1];
                    cultivar = components[2];

                    // Credentials are set once per client instance, and a newly created client has
                    // a null user name, so it gets them again. The user name is ActionUUID; the
                    // password is the serial number, an underscore and the machine name.
                    if (_searchClient.ClientCredentials.UserName.UserName == null)
                    {
                        _searchClient.ClientCredentials.UserName.UserName = Utility.ActionUUID;
                        _searchClient.ClientCredentials.UserName.Password = Utility.SerialNumber + "_" + Environment.MachineName;
                    }

                    // The reply arrives on _searchClient_MatchPlantCompleted.
                    _searchClient.MatchPlantAsync(search, genus, species, cultivar);

                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Runs the manual search with the trimmed box text; its callers check the length first.
        /// </summary>
        private void AttemptMatchString()
        {
            try
            {
                string search = txtFind.Text.Trim();

                panel0.Visibility = Visibility.Collapsed;
                this.panelSearching.Visibility = Visibility.Visible;
                cmdOK.IsEnabled = false;
                cmdCancel.IsEnabled = false;
                this.txtSearchingTitle.Text = "Searching for matches for Search String '" + search + "'";
                _sbProgress.Begin(this);

                // A client in the Closed state cannot be opened again, so a new one is built. Only
                // the search completion handler is attached to it here.
                if (_searchClient.State == System.ServiceModel.CommunicationState.Closed)
                {
                    _searchClient = new PlantSearchServiceClient();
                    _searchClient.MatchPlantSearchCompleted += new
EventHandler<MatchPlantSearchCompletedEventArgs>(_searchClient_MatchPlantSearchCompleted);
                }

                if (_searchClient.ClientCredentials.UserName.UserName == null)
                {
                    _searchClient.ClientCredentials.UserName.UserName = Utility.ActionUUID;
                    _searchClient.ClientCredentials.UserName.Password = Utility.SerialNumber + "_" + Environment.MachineName;
                }

                // The reply arrives on _searchClient_MatchPlantSearchCompleted.
                _searchClient.MatchPlantSearchAsync(search);

            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        /// <summary>
        /// Routes each caught exception in this window to the shared error handler.
        /// </summary>
        private void HandleError(Exception ex)
        {
            DSErrorHandler.ErrorHandler.HandleError(ex);
        }
        /// <summary>
        /// Drops every character that is not a word character or a space: "Acer 'Bloodgood'"
        /// becomes "Acer Bloodgood". On failure it reports the error and returns empty, which makes
        /// AttemptMatch send nothing.
        /// </summary>
        private string MassageString(string original)
        {
            try
            {
                string returnVal;

                returnVal = Regex.Replace(original, @"[^\w\ ]", "");

                return returnVal;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return "";
            }
        }
        #endregion

        #region public properties
        /// <summary>
        /// Id of the chosen match after the dialog closes; it is empty unless OK was used.
        /// </summary>
        public string HorticopiaId
        {
            get
            {
                return _HorticopiaId;
            }
        }
        /// <summary>
        /// True only after an explicit cancel; any other close leaves it false.
        /// </summary>
        public bool Canceled
        {
            get
            {
                return _bCanceled;
            }
        }
        #endregion 

    }
}
