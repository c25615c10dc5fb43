/*
 * Wraps a single frmDesignLabel form for a COM host: the constructor subscribes to the form's
 * events, and each handler re-raises the matching COM event with simpler arguments, such as a
 * delimited string or a bare number. The host shows the form with ShowForm(parent handle) and
 * hides it with CloseForm. Handlers that pass control to the host set the shared _working flag,
 * and the host clears it through one of the completion methods. CloseForm hides the form only
 * while that flag is clear. Methods that touch the form catch exceptions and hand them to
 * ErrorHandler.HandleError, so COM callers get no exception and the query methods return 0.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DSErrorHandler;
using System.Security.Permissions;

namespace DesignLabeling
{
    /// <summary>
    /// AutoDual exposes the public members to COM through a generated dual class interface.
    /// ComSourceInterfaces names the event interface whose members the declared events are matched
    /// against by name.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComSourceInterfaces("DesignLabeling.DESPanelEvents, DesignLabeling")]
    [ComVisible(true)]
	public class DESPanel
    {
        public event ItemSelectedDelegate ItemSelected;
        public event AttributesClickedDelegate AttributesClick;
        public event PanelLoadDelegate PanelLoad;
        public event PanelShutdownDelegate PanelShutdown;
        public event AutoCountClickDelegate AutoCountClick;
        public event TextModeChangedDelegate TextModeChanged;
        public event QuantitySetDelegate QuantitySet;
        public event MTypeSetDelegate MTypeSet;
        public event ToolSelectedDelegate ToolSelected;
        public event PanelCloseDelegate PanelClose;
        public event IssueCLICommandDelegate IssueCLICommand;
        public event ItemSelected2Delegate ItemSelected2;
        public event PlaceLELabel PlaceLELabel;
        /// <summary>
        /// Created once in the constructor and reused by every later ShowForm and CloseForm call.
        /// </summary>
        public frmDesignLabel frmSearch;
        /// <summary>
        /// Set true just before raising ItemSelected, ItemSelected2, PlaceLELabel, AttributesClick
        /// or PanelLoad, and only when that event has a subscriber. Any of the completion methods
        /// resets it, since all of them clear this one flag.
        /// </summary>
        bool _working;

        // Constructor
        public DESPanel()
        {
            try
            {
                // If construction throws, the error is only reported, and frmSearch may stay null
                // or partly wired. Later calls then fail inside their own try blocks and are
                // reported the same way.
                frmSearch = new frmDesignLabel();
                frmSearch.ItemSelected += new ItemSelectedEventHandler(frmSearch_ItemSelected);
                frmSearch.TextModeChanged += new TextModeChangedEventHandler(frmSearch_TextModeChanged);
                frmSearch.QuantitySet += new QuantitySetEventHandler(frmSearch_QuantitySet);
                frmSearch.IssueCLICommand += new IssueCLICommandEventHandler(frmSearch_IssueCLICommand);
                frmSearch.ToolSelected += new ToolSelectedEventHandler(frmLabel_ToolSelected);
                frmSearch.AttributesClick += new AttributesClickEventHandler(frmSearch_AttributesClick);
                frmSearch.PanelClose += new PanelCloseEventHandler(frmLabel_PanelClose);
                frmSearch.ItemSelected2 += new ItemSelected2Delegate(frmSearch_LEItemSelected);
                frmSearch.PlaceLELabel += new PlaceLELabel(frmSearch_PlaceLELabel);
                // The form's PlaceDesLabel is routed to OnPanelLoad, so it raises PanelLoad and
                // sets _working exactly as ShowForm does.
                frmSearch.PlaceDesLabel +=new PanelLoadDelegate(OnPanelLoad);
            }
            catch(Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        void frmSearch_QuantitySet(object sender, QuantitySetEventArgs e)
        {
            try
            {
                if (QuantitySet != null)
                {
                    QuantitySet(e.Qty);
                    // Focus returns to the form only when a QuantitySet subscriber exists and the
                    // event call did not throw.
                    frmSearch.SetDSFocus();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        void frmSearch_IssueCLICommand(object sender, string CommandText)
        {
            try
            {
                if (IssueCLICommand != null)
                {
                    IssueCLICommand(CommandText); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Packs the item into one string of seven fields, each followed by "Ÿ". For example, Id
        /// 42, LinkName "Pipe", price 3.5 and a LinkSrc that does not match the utility's LinkType
        /// give "42ŸPipeŸ0Ÿ0Ÿ0Ÿ3.5Ÿ", then the MeasurementType text and a trailing "Ÿ".
        /// </summary>
        void frmSearch_ItemSelected(object sender, MaterialListItem e)
        {
            try
            {
                if (ItemSelected != null)
                {
                    // The three link fields stay "0" unless the item's LinkSrc equals the
                    // utility's current LinkType.
                    string strLinkType = "0";
                    string strLinkID = "0";
                    string strKitID = "0";
                    string strDesc = e.LinkName;
                    if(e.LinkSrc == (int)frmSearch.clsUtil.LinkType) 
                    {
                        strLinkType = e.LinkType.ToString();
                        strLinkID = e.LinkId.ToString();
                        strKitID = e.KitId.ToString();
                    }
                    // && binds tighter than ||, so design labels always use Text, even when
                    // it is empty. Other labels use Text only when LinkName is empty and Text is
                    // not.
                    if(string.IsNullOrEmpty(e.LinkName) && !string.IsNullOrEmpty(e.Text) || frmSearch.clsUtil.LabelType == LabelType.DesignLabels)
                    {
                        strDesc = e.Text;
                    }
                    // Raised before the event so that a CloseForm call arriving while the host
                    // handles the selection leaves the form visible.
                    _working = true;
                    ItemSelected(e.Id + "Ÿ" + strDesc + "Ÿ" + strLinkType + "Ÿ" + strLinkID + "Ÿ" + strKitID + "Ÿ" + e.Price + "Ÿ" + e.MeasurementType.ToString() + "Ÿ"); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Called by the host when it finishes with ItemSelected; this clears _working, and with it
        /// CloseForm can hide the form again.
        /// </summary>
        public void ItemSelectedComplete()
        {
            _working = false;
        }

        void frmSearch_LEItemSelected(string UniqueID, string Type, string Desc, string Units, string Qty)
        {
            try
            {
                // Copying the delegate to a local keeps the null check and the call on the same
                // instance, even if a handler unsubscribes in between.
                ItemSelected2Delegate temp = ItemSelected2;
                if (temp != null)
                {
                    _working = true;
                    temp(UniqueID, Type, Desc, Units, Qty); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Completion call that pairs with ItemSelected2; it clears the same flag as the other
        /// completion methods.
        /// </summary>
        public void Item2SelectedComplete()
        {
            _working = false;
        }

        void frmSearch_PlaceLELabel()
        {
            try
            {
                PlaceLELabel temp = PlaceLELabel;
                if (temp != null)
                {
                    _working = true;
                    temp();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Completion call that pairs with PlaceLELabel.
        /// </summary>
        public void LELabelPlaced()
        {
            _working = false;
        }

        void frmSearch_AttributesClick(object sender, EventArgs e)
        {
            try
            {
                if (AttributesClick != null)
                {
                    _working = true;
                    AttributesClick(); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        public void AttributesClickComplete()
        {
            _working = false;
        }

        /// <summary>
        /// Forwards the form's close request without touching _working.
        /// </summary>
        void frmLabel_PanelClose(object sender, EventArgs e)
        {
            try
            {
                if (PanelClose != null)
                {
                    PanelClose(); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        void frmLabel_ToolSelected(object sender, ToolSelectedEventArgs e)
        {
            try
            {
                if (ToolSelected != null)
                {
                    ToolSelected(e.ToolIndex); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        void frmSearch_TextModeChanged(object sender, TextModeChangedEventArgs e)
        {
            try
            {
                if (TextModeChanged != null)
                {
                    TextModeChanged(e.TextMode); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Reached both from ShowForm and from the form's PlaceDesLabel event; the host ends the
        /// busy state with OnPanelLoaded.
        /// </summary>
        private void OnPanelLoad()
        {
            try
            {
                if (PanelLoad != null)
                {
                    _working = true;
                    PanelLoad(); //submit the event
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        public void OnPanelLoaded()
        {
            _working = false;
        }

        /// <summary>
        /// Raises PanelLoad before the form is shown, so a subscribed host is marked busy from the
        /// start.
        /// </summary>
        public void ShowForm(IntPtr ParentHWND)
        {
            try
            {
                OnPanelLoad();

                frmSearch.ParentHWND = ParentHWND;
                //if the frmSearch is visable, hide it
                if (frmSearch.Visible)
                {
                    frmSearch.Visible = false;
                }
                // show desk for frmSearch
                frmSearch.Show(new WindowWrapper(ParentHWND));
                //ensure that frmSearch is shown on top of other windows, give it window state normal
                frmSearch.WindowState = FormWindowState.Normal;

                // Close, not Hide: the form's FormClosing cancels the close, so frmSearch is not
                // disposed, and it raises PanelClose and saves the settings before hiding.
                bool success = frmSearch.IssueStartupCommands();
                // When the startup commands fail, the form is closed straight after being shown.
                if (!success)
                {
                    frmSearch.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// PanelShutdown is raised on every call, but the form is hidden only when no host
        /// operation is pending. For example, after ShowForm with a PanelLoad subscriber, the form
        /// stays visible until the host calls OnPanelLoaded.
        /// </summary>
        public void CloseForm()
        {
            try
            {
                if (PanelShutdown != null)
                {
                    PanelShutdown();
                }

                if (!_working)
                {
                    //hide the display
                    frmSearch.Hide();
                    frmSearch.SetDSFocus();
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        public void SetUnits(int Units)
        {
            try
            {
                frmSearch.SetMeasurementUnits(Units);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        public void DESLabelMTypeSet(int Type)
        {
            try
            {
                // Passes the host's measurement type through to the form, with the second argument
                // false.
                frmSearch.SetMeasurementType(Type, false); //call set measurement for the DESignLabel
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        public void DESLabelQtySet(double dQty)
        {
            try
            {
                // Formats with the current culture, so 2.5 may appear as "2.5" or "2,5".
                frmSearch.txtQty.Text = dQty.ToString();
                frmSearch.SetDSFocus();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Returns 1 only when the form's RoundingOn is exactly 1 and ApplyRounding is true. A
        /// RoundingOn of 2 gives 0, and so does any error.
        /// </summary>
        public int RoundingOn()
        {
            try
            {
                if (frmSearch.RoundingOn == 1)
                {
                    if (frmSearch.ApplyRounding)
                    {
                        return 1;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Normalizes the form's flag to 1 or 0; any value other than 1 gives 0.
        /// </summary>
        public int QuantityOn()
        {
            try
            {
                if (frmSearch.QuantityOn == 1)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Same normalization: 1 only for exactly 1, and 0 otherwise or on error.
        /// </summary>
        public int ShowQuantity()
        {
            try
            {
                if (frmSearch.ShowQuantity == 1)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return 0;
            }
        }

        public int AutominimizeOn()
        {
            try
            {
                // Unlike the other queries, this passes the form's value through unchanged, so
                // values other than 0 or 1 reach the caller.
                return frmSearch.AutoMinimizeOn;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Restores and focuses the form after the host reports that a label was added.
        /// </summary>
        public void UpdateDESLabelAdded()
        {
            try
            {
                frmSearch.Restore();
                frmSearch.Focus();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
    }
}
