/*
 * A WPF wizard window that lets the user choose plant categories and either one USDA hardiness
 * zone or a set of Sunset zones, then requests matching plants from a web service asynchronously.
 * _currentpane selects the step, and SetPane shows the matching panel and sets the buttons.
 * Entering step 3 starts the progress animation and GetOPDPlants.
 * PlantSearch_DownloadPlantsCompleted fills lstResults with checkable OPDPlant rows.
 * cmdFinish_Click then adds each selected plant whose HorticopiaId is not already in the
 * repository, decoding the service's comma-separated fields through the Update* helpers. Most
 * handlers send exceptions to HandleError instead of letting them escape.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using DSErrorHandler;
using GarvoLio.Logging;
using GarvoLio.OPD;

using log4net;

using Path = System.IO.Path;

#endregion

namespace GarvoLio
{
    public partial class OPDWizard
    {
        #region Methods

        /// <summary>
        /// Invoking an empty delegate at ApplicationIdle priority blocks until the dispatcher has
        /// run all higher-priority work, including layout and rendering. Text and progress changes
        /// made just before the call therefore appear on screen even though the calling loop keeps
        /// the UI thread busy.
        /// </summary>
        public static void Refresh(DependencyObject obj)
        {
            obj.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new NoArgDelegate(() => { }));
        }

        /// <summary>
        /// Parses a comma-separated list of integers, so "3,5" gives {3, 5}. If any piece is not an
        /// integer, including an empty piece from "" or a trailing comma, Int32.Parse throws; the
        /// error is reported and null is returned instead of an array.
        /// </summary>
        private int[] SplitValues(string values)
        {
            try
            {
                string[] s = values.Split(',');
                var res = new int[s.Length];
                for (int n = 0; n < s.Length; n++)
                    res[n] = Int32.Parse(s[n]);
                return res;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Double counterpart of SplitValues, used for the USDA zone ids, which are compared as
        /// doubles. "5,7" gives {5.0, 7.0}. Parsing follows the current culture, and any piece that
        /// fails to parse makes the method report the error and return null.
        /// </summary>
        private double[] SplitValuesDbl(string values)
        {
            try
            {
                string[] s = values.Split(',');
                var res = new double[s.Length];
                for (int n = 0; n < s.Length; n++)
                    res[n] = Double.Parse(s[n]);
                return res;
            }
            catch (Exception ex)
            {
                HandleError(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the plant's Sunset zone flags from a list of 1-based positions. "2,4" sets
        /// SunsetZones[1] and SunsetZones[3] to true and leaves every other flag false; an empty
        /// string or "0" only clears the flags.
        /// </summary>
        private void UpdateSunsetZones(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                {
                    foreach (SunsetZone sz in p.SunsetZones)
                        sz.Value = false;
                    return;
                }

                // Every flag is cleared before the listed ones are set, so only positions named in
                // the string end up true. A position out of range throws part way through; the
                // error is reported and the flags set before it stay set.
                foreach (SunsetZone sz in p.SunsetZones)
                    sz.Value = false;

                int[] vals = SplitValues(values);
                // Values are 1-based, so a value of 1 maps to index 0.
                for (int n = 0; n < vals.Length; n++)
                    p.SunsetZones[vals[n] - 1].Value = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Expects at least two moisture ids. The first id picks Moisture1 and the second picks
        /// Moisture2, each looked up by Id in a freshly built MoistureCollection; "2,3" sets them
        /// to the entries with Id 2 and Id 3. An empty string or "0" leaves both properties
        /// unchanged, whereas the flag-based helpers clear their flags for the same input.
        /// </summary>
        private void UpdateMoistures(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                    return;

                int[] vals = SplitValues(values);
                var moistures = new MoistureCollection();
                // First throws if no entry has the id. A single value sets Moisture1 and then
                // fails on vals[1]. Either failure is reported, and the properties already
                // assigned keep their values.
                p.Moisture1 = moistures.First(m => m.Id == vals[0]);
                p.Moisture2 = moistures.First(m => m.Id == vals[1]);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same pairing rule as UpdateMoistures, applied to Exposure1 and Exposure2 through a new
        /// ExposureCollection. An empty string or "0" leaves both unchanged.
        /// </summary>
        private void UpdateExposures(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                    return;

                int[] vals = SplitValues(values);
                var exposures = new ExposureCollection();
                p.Exposure1 = exposures.First(m => m.Id == vals[0]);
                p.Exposure2 = exposures.First(m => m.Id == vals[1]);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same pairing rule for UsdaHardinessZone1 and UsdaHardinessZone2. The ids are parsed as
        /// doubles and matched with == against each zone's Id.
        /// </summary>
        private void UpdateUSDAZones(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                    return;

                double[] vals = SplitValuesDbl(values);
                var hardinessZones = new UsdaHardinessZoneCollection();
                p.UsdaHardinessZone1 = hardinessZones.First(m => m.Id == vals[0]);
                p.UsdaHardinessZone2 = hardinessZones.First(m => m.Id == vals[1]);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same 1-based flag rule as UpdateSunsetZones, applied to PlantCategories: "1,3" sets
        /// positions 0 and 2.
        /// </summary>
        private void UpdatePlantTypes(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                {
                    foreach (PlantCategory pc in p.PlantCategories)
                        pc.Value = false;
                    return;
                }

                foreach (PlantCategory pc in p.PlantCategories)
                    pc.Value = false;

                int[] vals = SplitValues(values);
                for (int n = 0; n < vals.Length; n++)
                    p.PlantCategories[vals[n] - 1].Value = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same 1-based flag rule, applied to FlowerColors.
        /// </summary>
        private void UpdateFlowerColors(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                {
                    foreach (FlowerColor fc in p.FlowerColors)
                        fc.Value = false;
                    return;
                }

                foreach (FlowerColor fc in p.FlowerColors)
                    fc.Value = false;

                int[] vals = SplitValues(values);
                for (int n = 0; n < vals.Length; n++)
                    p.FlowerColors[vals[n] - 1].Value = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Same 1-based flag rule, applied to FoliageColors.
        /// </summary>
        private void UpdateLeafColors(Plant p, string values)
        {
            try
            {
                if (values.Length == 0 || values == "0")
                {
                    foreach (FoliageColor fc in p.FoliageColors)
                        fc.Value = false;
                    return;
                }

                foreach (FoliageColor fc in p.FoliageColors)
                    fc.Value = false;

                int[] vals = SplitValues(values);
                for (int n = 0; n < vals.Length; n++)
                    p.FoliageColors[vals[n] - 1].Value = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Repository used in two ways: Plants is queried for existing HorticopiaIds, and new
        /// plants are added to PlantList.
        /// </summary>
        private IPlantRepository _data;
        /// <summary>
        /// Wizard step from 0 to 3. It starts at 0, and the Next, Previous and cancel handlers move
        /// it one step at a time.
        /// </summary>
        private int _currentpane;
        /// <summary>
        /// Category choices bound to ctlTypes. The constructor marks every entry true, so all
        /// categories start selected.
        /// </summary>
        private PlantCategoryCollection _plantTypes;
        /// <summary>
        /// Sunset zone choices bound to ctlSunsetZones. Every entry starts true.
        /// </summary>
        private SunsetZoneCollection _sunsetZones;
        /// <summary>
        /// Drives the progress bar from 0 to 100 over 15 seconds and repeats forever. It shows
        /// activity only and does not reflect real download progress.
        /// </summary>
        private DoubleAnimation _animProgress;
        private Storyboard _sbProgress;
        /// <summary>
        /// Service client for the download. It is replaced after it closes or after a "was
        /// canceled" error, and each replacement must have DownloadPlantsCompleted attached again,
        /// or its results would never reach the window.
        /// </summary>
        private PlantSearchServiceClient PlantSearch;

        public OPDWizard(IPlantRepository data)
        {
            try
            {
                _data = data;

                PlantSearch = new PlantSearchServiceClient();
                PlantSearch.DownloadPlantsCompleted +=
                    PlantSearch_DownloadPlantsCompleted;

                // The storyboard and animation are built before InitializeComponent. Their target
                // is set only after it, because progAnimate exists only once the XAML has loaded.
                _animProgress = new DoubleAnimation(0.0, 100.0,
                    (Duration) TimeSpan.FromSeconds(15));
                _animProgress.RepeatBehavior = RepeatBehavior.Forever;

                _sbProgress = new Storyboard();
                _sbProgress.Children.Add(_animProgress);

                InitializeComponent();

                txtCancel.MouseUp += txtCancel_MouseUp;

                // The target is given by name, and the name is resolved against the element passed
                // to Begin or Stop. This is why the code always calls _sbProgress.Begin(this) and
                // Stop(this).
                Storyboard.SetTargetName(_animProgress, progAnimate.Name);
                Storyboard.SetTargetProperty(_animProgress,
                    new PropertyPath(ProgressBar.ValueProperty));

                _plantTypes = new PlantCategoryCollection();
                foreach (var pc in _plantTypes)
                    pc.Value = true;

                _sunsetZones = new SunsetZoneCollection();
                foreach (var sz in _sunsetZones)
                    sz.Value = true;

                ctlSunsetZones.DataContext = _sunsetZones;
                ctlTypes.DataContext = _plantTypes;

                // USDA mode is the default. The Checked handlers are attached only after IsChecked
                // is set, so these initial assignments do not fire them, and enablement is set by
                // hand here instead.
                radUSDA.IsChecked = true;
                radSunset.IsChecked = false;
                grpUSDA.IsEnabled = true;
                ctlSunsetZones.IsEnabled = false;

                radUSDA.Checked += radUSDA_Checked;
                radSunset.Checked += radSunset_Checked;

                SizeChanged += OPDWizard_SizeChanged;
                lstResults.MouseUp += lstResults_MouseUp;
                cmdFinish.Click += cmdFinish_Click;
                chkAllPlants.Click += chkAllPlants_Click;
                chkAllTypes.Click += chkAllTypes_Click;
                Closed += OPDWizard_Closed;

                // _currentpane is still 0 at this point, so the first step is shown.
                SetPane(_currentpane);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Aborts the service client when the window closes, so a download still in progress is
        /// torn down.
        /// </summary>
        private void OPDWizard_Closed(object sender, EventArgs e)
        {
            try
            {
                if (PlantSearch != null)
                    PlantSearch.Abort();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }


        /// <summary>
        /// The button's text doubles as its state. "Finish" runs the import, and any other text,
        /// such as "Close", just closes the window.
        /// </summary>
        private void cmdFinish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int added = 0;

                // For example, with 10 results, 7 of them ticked and 2 of those already in the
                // repository, the method adds 5 plants. The bar ends at 7 of 10, because only
                // ticked rows advance it.
                if (cmdFinish.Content.ToString() == "Finish")
                {
                    panel0.Visibility = Visibility.Hidden;
                    panel1.Visibility = Visibility.Hidden;
                    panel2.Visibility = Visibility.Hidden;
                    panel3.Visibility = Visibility.Hidden;
                    panel3a.Visibility = Visibility.Hidden;
                    panel4.Visibility = Visibility.Visible;
                    cmdPrevious.IsEnabled = false;
                    cmdFinish.IsEnabled = false;

                    txtTitle.Text = "Processing Plant Information";
                    txtDescription.Text =
                        @"Plant List Editor is now processing the plants you have downloaded, and adding them to your plant list.  Please wait while your plant list is updated.";
                    // Refresh forces the processing panel to draw before the loop below ties up
                    // the UI thread.
                    Refresh(this);

                    if (lstResults.Items.Count > 0)
                    {
                        progProcess.Maximum = lstResults.Items.Count;
                        progProcess.Value = 0;
                        // ItemsSource is the array that the completion handler built with ToArray.
                        // The Selected values read here are the same objects that the row
                        // checkboxes and chkAllPlants change.
                        foreach (OPDPlant ldp in ((OPDPlant[]) lstResults.ItemsSource))
                        {
                            if (ldp.Selected)
                            {
                                // Duplicates are matched on HorticopiaId only. A plant that
                                // already has the id is skipped, but it still advances the
                                // progress bar.
                                var test = _data.Plants.Where(WhereFunction(ldp.HorticopiaId));

                                if (test.Count() == 0)
                                {
                                    Plant np = new Plant();
                                    np.HorticopiaId = ldp.HorticopiaId;
                                    np.BotanicalName = ldp.BotanicalName;
                                    np.CommonName = ldp.CommonName;

                                    // Each Update helper catches its own errors. A field that
                                    // fails to decode is reported, and the plant is still added
                                    // with whatever fields were set.
                                    UpdatePlantTypes(np, ldp.PlantTypes);
                                    UpdateFlowerColors(np, ldp.BloomColor);
                                    UpdateLeafColors(np, ldp.LeafColor);
                                    UpdateExposures(np, ldp.Exposure);
                                    UpdateMoistures(np, ldp.Moisture);
                                    UpdateUSDAZones(np, ldp.USDAZones);
                                    UpdateSunsetZones(np, ldp.SunsetZones);

                                    _data.PlantList.Add(np);
                                    added++;
                                }
                                progProcess.Value += 1;
                                // Repaints after each selected row so the bar moves while the loop
                                // runs on the UI thread.
                                Refresh(this);
                            }
                        }

                        // The button and texts are switched to their finished state before the
                        // message box appears, and the window then closes once the box is
                        // dismissed.
                        cmdFinish.Content = "Close";
                        txtTitle.Text = "Plant Download Complete";
                        txtDescription.Text = "";

                        cmdPrevious.IsEnabled = false;
                        cmdFinish.IsEnabled = true;

                        MessageBox.Show(
                            String.Format(
                                @"Plant List Editor added {0} plants to your plant list from the online plant database.",
                                added), @"Import Complete", MessageBoxButton.OK, MessageBoxImage.Information);

                        Close();
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Opens the plant detail page when the user left-clicks a TextBlock that has text
        /// decorations, such as an underline, while a row is selected. Clicks on any other part of
        /// the row do nothing.
        /// </summary>
        private void lstResults_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left && lstResults.SelectedIndex != -1)
                {
                    var o = lstResults.InputHitTest(e.GetPosition(lstResults));
                    if (o != null &&
                        o.GetType() == typeof(TextBlock) && ((TextBlock) o).TextDecorations.Count > 0)
                    {
                        // The URL template's placeholders #1#, #2# and #3# are replaced with the
                        // serial number, the action UUID and the selected row's HorticopiaId. The
                        // page is then launched in iexplore.exe.
                        string url = Utility.PlantDetailUrl.Replace("#1#", Utility.SerialNumber);
                        url = url.Replace("#2#", Utility.ActionUUID);
                        url = url.Replace("#3#", ((OPDPlant) lstResults.SelectedItem).HorticopiaId);
                        Process.Start("iexplore.exe", url);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }



        /// <summary>
        /// Keeps the results list 230 pixels shorter than the window, so a window 600 pixels high
        /// gives a list 370 pixels high. A window shorter than 230 pixels would give a negative
        /// height, which WPF rejects; the catch reports that error.
        /// </summary>
        private void OPDWizard_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                lstResults.Height = e.NewSize.Height - 230;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// The cancel link aborts the running download and steps back one pane, normally from 3 to
        /// 2. SetPane(2) also stops the progress animation.
        /// </summary>
        private void txtCancel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    PlantSearch.Abort();
                    SetPane(_currentpane = _currentpane - 1);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Runs when the asynchronous download ends. On success, each result becomes an OPDPlant
        /// row, ticked by default, and the window moves from the waiting panel to the results
        /// panel. A result that is cancelled without an error changes nothing.
        /// </summary>
        private void PlantSearch_DownloadPlantsCompleted(object sender, DownloadPlantsCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    if (!e.Cancelled)
                    {
                        var plants = e.Result;

                        var test = from p in plants
                                      select new OPDPlant
                                      {
                                          HorticopiaId = p.HorticopiaId,
                                          CommonName = p.CommonName,
                                          BotanicalName = p.BotanicalName,
                                          Moisture = p.Moisture,
                                          Exposure = p.Exposure,
                                          SunsetZones = p.SunsetZonesVerbose,
                                          BloomColor = p.BloomColors,
                                          LeafColor = p.FoliageColors,
                                          PlantTypes = p.PlantTypes,
                                          USDAZones = p.USDAZones,
                                          Selected = true
                                      };

                        lstResults.ItemsSource = test.ToArray();
                        _sbProgress.Stop(this);

                        panel3.Visibility = Visibility.Hidden;
                        txtPlantsTitle.Text = test.Count() + @" Plants Downloaded";
                        panel3a.Visibility = Visibility.Visible;

                        cmdPrevious.IsEnabled = true;
                        cmdFinish.IsEnabled = true;
                    }
                }
                else
                {
                    // An error whose message contains "was canceled" is treated as a user cancel.
                    // The client is rebuilt with the handler attached again, and the window
                    // returns to the zone step instead of closing.
                    if (e.Error.Message.Contains(@"was canceled"))
                    {
                        PlantSearch = new PlantSearchServiceClient();
                        PlantSearch.DownloadPlantsCompleted +=
                            PlantSearch_DownloadPlantsCompleted;
                        SetPane(2);
                        return;
                    }
                    // Error types are compared with exact GetType equality, so subclasses of these
                    // exceptions fall through to the generic branches below.
                    if (e.Error.GetType() == typeof(System.ServiceModel.Security.MessageSecurityException) || e.Error.GetType() == typeof(System.ServiceModel.CommunicationObjectFaultedException))
                    {
                        string s = "Your subscription to this feature could not be verified.\r\n\r\n" +
                                          "You may not have a valid subscription, or your subscription may have expired.";
                        MessageBox.Show(s, @"Download Canceled", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (e.Error.GetType() == typeof(System.ServiceModel.EndpointNotFoundException))
                    {
                        string s = "PlantlistEditor could not connect to garvolio.com.\r\n\r\n" +
                                          "You must be connected to the Internet in order to use this functionality.";
                        MessageBox.Show(s, @"Download Canceled", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        // IndexOf returns 0 for a match at the very start of the message, so only
                        // a match later in the text counts here.
                        if (e.Error.Message.IndexOf("security negotiation") > 0)
                        {
                            string s = "Your subscription to this feature could not be verified.\r\n\r\n" +
                                       "You may not have a valid subscription, or your subscription may have expired.";
                            MessageBox.Show(s, @"Match Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            MessageBox.Show("An error occurred processing your download.  Please try again.", "Communication Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }

                    
                    // Any error other than a cancel stops the animation and closes the wizard
                    // after the message has been shown.
                    _sbProgress.Stop(this);
                    Close();
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Sunset mode: the Sunset zone list is enabled and the USDA group is disabled.
        /// GetOPDPlants reads radUSDA to decide which of the two it sends.
        /// </summary>
        private void radSunset_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                grpUSDA.IsEnabled = false;
                ctlSunsetZones.IsEnabled = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// USDA mode: the USDA group is enabled and the Sunset zone list is disabled.
        /// </summary>
        private void radUSDA_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                ctlSunsetZones.IsEnabled = false;
                grpUSDA.IsEnabled = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Advances at most to pane 3. Reaching pane 3 starts the download through SetPane.
        /// </summary>
        private void cmdNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_currentpane < 3)
                    SetPane(_currentpane = _currentpane + 1);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Steps back one pane. If the button reads "Close", its text is restored to "Finish" so
        /// that pressing it imports again.
        /// </summary>
        private void cmdPrevious_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_currentpane > 0)
                {
                    SetPane(_currentpane = _currentpane - 1);
                    if (cmdFinish.Content.ToString() == "Close")
                        cmdFinish.Content = "Finish";
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Copies the "all types" checkbox state into every category flag. IsChecked is assumed to
        /// be non-null; a three-state null would throw and be reported.
        /// </summary>
        private void chkAllTypes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (PlantCategory pc in ctlTypes.Categories)
                    pc.Value = chkAllTypes.IsChecked.Value;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Ticks or unticks every downloaded row. Before any download, Items is empty and nothing
        /// changes.
        /// </summary>
        private void chkAllPlants_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (OPDPlant p in lstResults.Items)
                    p.Selected = chkAllPlants.IsChecked.Value;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Builds the predicate used for duplicate detection. It compares HorticopiaIds with string
        /// ==, which is ordinal and case-sensitive, and a null id matches only a null id.
        /// </summary>
        private Func<Plant, bool> WhereFunction(string HorticopiaId)
        {
            Func<Plant, bool> whereFunction = null;
            try
            {
                if (whereFunction == null)
                    whereFunction = p =>
                    {
                        if (p.HorticopiaId == HorticopiaId) return true;
                        else return false;
                    };

                return whereFunction;
            }
            catch
            {
                return p =>
                {
                    return false;
                };
            }
        }

        /// <summary>
        /// Shows exactly one of the panels 0 to 3 and sets the navigation buttons for that step.
        /// Panels 3a and 4 are shown by the download and finish handlers instead. Any value outside
        /// 0 to 3 changes nothing.
        /// </summary>
        private void SetPane(int PaneIndex)
        {
            try
            {
                switch (PaneIndex)
                {
                    case 0:
                        panel0.Visibility = Visibility.Visible;
                        panel1.Visibility = Visibility.Hidden;
                        panel2.Visibility = Visibility.Hidden;
                        panel3.Visibility = Visibility.Hidden;
                        panel3a.Visibility = Visibility.Hidden;
                        panel4.Visibility = Visibility.Hidden;
                        cmdPrevious.IsEnabled = false;
                        cmdNext.IsEnabled = true;
                        cmdFinish.IsEnabled = false;
                        _sbProgress.Stop(this);
                        break;

                    case 1:
                        panel0.Visibility = Visibility.Hidden;
                        panel1.Visibility = Visibility.Visible;
                        panel2.Visibility = Visibility.Hidden;
                        panel3.Visibility = Visibility.Hidden;
                        panel3a.Visibility = Visibility.Hidden;
                        panel4.Visibility = Visibility.Hidden;
                        // Makes sure a USDA zone is selected, because GetOPDPlants casts
                        // SelectedValue and reads its Id.
                        if (cboUsdaHardinessZone1.SelectedIndex == -1)
                            cboUsdaHardinessZone1.SelectedIndex = 0;

                        cmdPrevious.IsEnabled = true;
                        cmdNext.IsEnabled = true;
                        cmdFinish.IsEnabled = false;
                        _sbProgress.Stop(this);
                        break;

                    case 2:
                        panel0.Visibility = Visibility.Hidden;
                        panel1.Visibility = Visibility.Hidden;
                        panel2.Visibility = Visibility.Visible;
                        panel3.Visibility = Visibility.Hidden;
                        panel3a.Visibility = Visibility.Hidden;
                        panel4.Visibility = Visibility.Hidden;
                        cmdPrevious.IsEnabled = true;
                        cmdNext.IsEnabled = true;
                        cmdFinish.IsEnabled = false;
                        _sbProgress.Stop(this);
                        break;

                    case 3:
                        panel0.Visibility = Visibility.Hidden;
                        panel1.Visibility = Visibility.Hidden;
                        panel2.Visibility = Visibility.Hidden;
                        panel3.Visibility = Visibility.Visible;
                        panel3a.Visibility = Visibility.Hidden;
                        panel4.Visibility = Visibility.Hidden;
                        // All buttons stay disabled while the download runs. The completion
                        // handler enables Previous and Finish again, and the cancel link is the
                        // only way back.
                        cmdPrevious.IsEnabled = false;
                        cmdNext.IsEnabled = false;
                        cmdFinish.IsEnabled = false;
                        _sbProgress.Begin(this);

                        GetOPDPlants();
                        break;
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Builds the search arguments and starts the asynchronous download. For example, checked
        /// categories with ids 1, 3 and 4 give "1,3,4", because the trailing comma is trimmed. With
        /// no categories checked, an empty string is sent.
        /// </summary>
        private void GetOPDPlants()
        {
            try
            {
                string USDAId = "";
                string SunsetZones = "";
                string PlantTypes = "";

                foreach (PlantCategory pc in ctlTypes.Categories)
                    if (pc.Value == true)
                        PlantTypes += String.Format("{0},", pc.Id);

                if (PlantTypes.Length > 0)
                    PlantTypes = PlantTypes.Substring(0, PlantTypes.Length - 1);

                if (radUSDA.IsChecked == true)
                {
                    USDAId = String.Format("{0},{0}", ((UsdaHardinessZone) cboUsdaHardinessZone1.SelectedValue).Id);
                }
                else
                {
                    foreach (SunsetZone sz in ctlSunsetZones.Zones)
                        if (sz.Value == true)
                            SunsetZones += String.Format("{0},", sz.Zone);

                    if (SunsetZones.Length > 0)
                        SunsetZones = SunsetZones.Substring(0, SunsetZones.Length - 1);
                }

                // An aborted client ends in the Closed state and cannot be reused, so a new client
                // is created with the completion handler attached again.
                if (PlantSearch.State == System.ServiceModel.CommunicationState.Closed)
                {
                    PlantSearch = new PlantSearchServiceClient();
                    PlantSearch.DownloadPlantsCompleted += PlantSearch_DownloadPlantsCompleted;
                }

                // A new client has no user name yet, so credentials are set once per client. The
                // user name is the action UUID, and the password is the serial number, an
                // underscore and the machine name.
                if (PlantSearch.ClientCredentials.UserName.UserName == null)
                {
                    PlantSearch.ClientCredentials.UserName.UserName = Utility.ActionUUID;
                    PlantSearch.ClientCredentials.UserName.Password = Utility.SerialNumber + "_" + Environment.MachineName;
                }

                if (USDAId.Length > 0)
                {
                    PlantSearch.DownloadPlantsAsync(USDAId, "", PlantTypes);
                }
                else
                {
                    PlantSearch.DownloadPlantsAsync("", SunsetZones, PlantTypes);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Shared error path for the window. It logs the exception with a fixed message and then
        /// passes it to ErrorHandler.HandleError.
        /// </summary>
        private static void HandleError(Exception ex)
        {
            Logger.Log.Error("Unhandled error in the Editor window.", ex);
            ErrorHandler.HandleError(ex);
        }

        /// <summary>
        /// Signature of the empty callback that Refresh queues on the dispatcher.
        /// </summary>
        private delegate void NoArgDelegate();
    }
}
