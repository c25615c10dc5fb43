/*
 * Wraps a frmLabel search form so that COM clients can drive it and receive its events. The
 * constructor creates the form and subscribes handlers to its events. Each handler re-raises the
 * matching COM event with plain arguments such as a delimited string, a bool, an int or a double.
 * ShowForm raises PanelLoad and shows the form owned by the host window. CloseForm raises
 * PanelShutdown, saves settings and hides the form. KeyCodeHelper builds a short code from a
 * botanical name by taking the first usable character of up to three words.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;


namespace SSLabel
{
    /// <summary>
    /// AutoDual exposes the public members to COM clients as a dual interface. ComSourceInterfaces
    /// names SSPanelEvents as the event source, and COM matches events to that interface by name,
    /// so renaming an event or changing its signature stops clients from receiving it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComSourceInterfaces("SSLabel.SSPanelEvents, SSLabel")]
    public class SSPanel
    {
        #region Declaration

        /// <summary>
        /// ItemSelected carries one string with fields joined by "Ÿ" rather than an object, so a
        /// COM client must split it and read the fields by position.
        /// </summary>
        public delegate void ItemSelectedDelegate(string message);    
        public event ItemSelectedDelegate ItemSelected;

        public delegate void AttributesClickedDelegate();
        public event AttributesClickedDelegate AttributesClick;

        public delegate void PanelLoadDelegate();
        public event PanelLoadDelegate PanelLoad;

        public delegate void PanelShutdownDelegate();
        public event PanelShutdownDelegate PanelShutdown;

        public delegate void AutoCountClickDelegate();
        public event AutoCountClickDelegate AutoCountClick;

        public delegate void TextModeChangedDelegate(bool Mode);
        public event TextModeChangedDelegate TextModeChanged;

        public delegate void KeyModeChangedDelegate(bool KeyMode);
        public event KeyModeChangedDelegate KeyModeChanged;

        public delegate void KeyCodeChangedDelegate(string KeyCode);
        public event KeyCodeChangedDelegate KeyCodeChanged;

        public delegate void QuantitySetDelegate(double Qty);
        public event QuantitySetDelegate QuantitySet;

        public delegate void MTypeSetDelegate(int Type);
        public event MTypeSetDelegate MTypeSet;

        public delegate void ToolSelectedDelegate(int ToolIndex);
        public event ToolSelectedDelegate ToolSelected;

        public delegate void PanelCloseDelegate();
        public event PanelCloseDelegate PanelClose;

        #endregion

        /// <summary>
        /// If the frmLabel constructor throws, HandleError receives the exception and frmSearch
        /// stays null. Every later call then fails inside its own try block and is handled the same
        /// way.
        /// </summary>
        public frmLabel frmSearch;

        public SSPanel()
        {
            try
            {
                frmSearch = new frmLabel();

                // Each subscription routes a form event to a handler below, which forwards it to
                // the COM event of the same kind.
                frmSearch.ItemSelected +=
                new ItemSelectedEventHandler(frmSearch_ItemSelected);

                frmSearch.AttributesClick +=
                new AttributesClickEventHandler(frmLabel_AttributesClicked);

                frmSearch.AutoCountClick +=
                new AutoCountClickEventHandler(frmLabel_AutoCountClicked);

                frmSearch.TextModeChanged +=
                new TextModeChangedEventHandler(frmLabel_TextModeChanged);

                frmSearch.KeyModeChanged +=
                new KeyModeChangedEventHandler(frmLabel_KeyModeChanged);

                frmSearch.KeyCodeChanged +=
                new KeyCodeChangedEventHandler(frmLabel_KeyCodeChanged);

                frmSearch.QuantitySet +=
                new QuantitySetEventHandler(frmLabel_QuantitySet);

                frmSearch.ToolSelected +=
                new ToolSelectedEventHandler(frmLabel_ToolSelected);

                frmSearch.PanelClose += new PanelCloseEventHandler(frmLabel_PanelClose);
                frmSearch.MTypeSet += new MTypeSetEventHandler(frmLabel_MTypeSet);
            }
            catch (Exception ex)
            {
                // The exception is passed to HandleError rather than rethrown here, so the
                // constructor returns normally even when setup fails.
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        #region Event Handlers
        void frmSearch_ItemSelected(object sender, PlantSearchResult e)
        {
            try
            {
                // With no COM subscriber the event field is null, and invoking it would throw, so
                // the string is built only when someone listens.
                if (ItemSelected != null)
                {
                    // Builds 15 fields in a fixed order, with a trailing "Ÿ", so splitting on "Ÿ"
                    // gives 16 parts and the last one is empty. A null field concatenates as an
                    // empty string, which keeps every later field at its position.
                    string sTemp = e.HorticopiaId + "Ÿ" + e.LocalId + "Ÿ" + e.CommonName +
                        "Ÿ" + e.BotanicalName + "Ÿ" + e.PlantTypes + "Ÿ" + e.Exposure + "Ÿ" + e.Moisture +
                        "Ÿ" + e.BloomColors + "Ÿ" + e.LeafColors + "Ÿ" + e.SunsetZonesVerbose +
                        "Ÿ" + e.USDAZones + "Ÿ" + e.Size + "Ÿ" + e.KeyCode + "Ÿ" + e.Price.ToString() +
                        "Ÿ" + e.KitID + "Ÿ";

                    ItemSelected(sTemp);
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

        void frmLabel_PanelClose(object sender, EventArgs e)
        {
            try
            {
                if (PanelClose != null)
                {
                    PanelClose();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

        void frmLabel_ToolSelected(object sender, ToolSelectedEventArgs e)
        {
            try
            {
                if (ToolSelected != null)
                {
                    // Only the tool index is passed on; the sender and the event-args object stay
                    // on the .NET side.
                    ToolSelected(e.ToolIndex);
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

        void frmLabel_AutoCountClicked(object sender, EventArgs e)
        {
            try
            {
                if (AutoCountClick != null)
                {
                    AutoCountClick();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

        void frmLabel_TextModeChanged(object sender, TextModeChangedEventArgs e)
        {
            try
            {
                if (TextModeChanged != null)
                {
                    // Unwraps TextMode from the event args into the bool the COM event expects.
                    TextModeChanged(e.TextMode);
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        void frmLabel_AttributesClicked(object sender, EventArgs e)
        {
            try
            {
                if (AttributesClick != null)
                {
                    AttributesClick();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

        /// <summary>
        /// Raises the same ItemSelected event as frmSearch_ItemSelected, but with a different
        /// 32-field layout that begins with UniqueID. A client cannot treat the two layouts as
        /// interchangeable.
        /// </summary>
        void frmLabel_GridItemSelected(object sender, GridItemSelectedEventArgs e)
        {
            try
            {
                if (ItemSelected != null)
                {
                    // Fields are again joined by "Ÿ" with a trailing delimiter, so splitting gives
                    // 33 parts and the last one is empty.
                    string sTemp = e.UniqueID + "Ÿ" + e.CommonName + "Ÿ" + e.BotanicalName + "Ÿ" + e.Genus +
                        "Ÿ" + e.Species + "Ÿ" + e.Cultivar + "Ÿ" + e.Family + "Ÿ" + e.PlantType + "Ÿ" + e.ShortDesc +
                        "Ÿ" + e.PlantZone + "Ÿ" + e.Water + "Ÿ" + e.Exposure + "Ÿ" + e.SoilType + "Ÿ" + e.Maintenance +
                        "Ÿ" + e.BloomTime + "Ÿ" + e.BloomColor + "Ÿ" + e.BCC + "Ÿ" + e.DeerResist + "Ÿ" + e.AttrBirds +
                        "Ÿ" + e.AttrBflies + "Ÿ" + e.Shape + "Ÿ" + e.Height + "Ÿ" + e.Width + "Ÿ" + e.Units + "Ÿ" +
                        e.FoliageColor + "Ÿ" + e.FCC + "Ÿ" + e.PlantTexture + "Ÿ" + e.Interest + "Ÿ" + e.Container +
                        "Ÿ" + e.ParentID + "Ÿ" + e.KitID + "Ÿ" + e.KeyCode + "Ÿ";

                    ItemSelected(sTemp);
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        /// <summary>
        /// Called only from ShowForm, before the form is shown, so subscribers receive PanelLoad
        /// before the window appears.
        /// </summary>
        private void OnPanelLoad()
        {
            try
            {
                // Invoke the notification only if a listener
                // on the client has subscribed to the event.
                if (PanelLoad != null)
                {
                    PanelLoad();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        void frmLabel_MTypeSet(object sender, MTypeSetEventArgs e)
        {
            try
            {
                if (MTypeSet != null)
                {
                    MTypeSet(e.Type);
                    // Focus is handed back through SetDSFocus only inside the subscriber check, so
                    // with no MTypeSet listener the focus is left unchanged.
                    frmSearch.SetDSFocus();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        void frmLabel_QuantitySet(object sender, QuantitySetEventArgs e)
        {
            try
            {
                if (QuantitySet != null)
                {
                    QuantitySet(e.Qty);
                    // As with MTypeSet, SetDSFocus runs only when a QuantitySet listener exists.
                    frmSearch.SetDSFocus();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        void frmLabel_KeyModeChanged(object sender, KeyModeChangedEventArgs e)
        {
            try
            {
                if (KeyModeChanged != null)
                {
                    KeyModeChanged(e.KeyMode);
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        void frmLabel_KeyCodeChanged(object sender, KeyCodeChangedEventArgs e)
        {
            try
            {
                if (KeyCodeChanged != null)
                {
                    KeyCodeChanged(e.KeyCode);
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// The order matters. PanelLoad fires first, then ParentHWND is stored on the form, and
        /// then the form is shown owned by the host window through WindowWrapper. WindowState is
        /// set to Normal afterwards, so a form hidden while minimized comes back restored.
        /// IssueStartupCommands runs last, once the form is visible.
        /// </summary>
        public void ShowForm(System.IntPtr ParentHWND)
        {
            try
            {
                OnPanelLoad();

                frmSearch.ParentHWND = ParentHWND;
                frmSearch.Show(new WindowWrapper(ParentHWND));

                frmSearch.WindowState = System.Windows.Forms.FormWindowState.Normal;

                frmSearch.IssueStartupCommands();
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// PanelShutdown is raised before the settings are saved and the form is hidden. Hide keeps
        /// the same frmSearch instance alive, so a later ShowForm reuses it along with its event
        /// subscriptions.
        /// </summary>
        public void CloseForm()
        {
            try
            {
                if (PanelShutdown != null)
                {
                    PanelShutdown();
                }

                //save the settings for the next run
                frmSearch.SaveSettings();

                frmSearch.Hide();

                frmSearch.SetDSFocus();
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        public void SetUnits(int Units)
        {
            try
            {
                // Passes the host's unit setting straight through to the form.
                frmSearch.SetMeasurementUnits(Units);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        public void SSLabelMTypeSet(int Type)
        {
            try
            {
                // Forwards the host's measurement type to the form without raising MTypeSet from
                // here.
                frmSearch.SetMeasurementType(Type, false);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

        public void SSLabelQtySet(double dQty)
        {
            try
            {
                // Writes the quantity with the current culture's format, so 2.5 appears as "2,5"
                // under a culture that uses a decimal comma. SetDSFocus then hands focus back.
                frmSearch.txtQty.Text = dQty.ToString();
                frmSearch.SetDSFocus();
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        public int RoundingOn()
        {
            try
            {
                // Returns 1 only when RoundingOn is 1 and ApplyRounding is true. For example,
                // RoundingOn 1 with ApplyRounding false gives 0.
                if ((frmSearch.RoundingOn == 1) && (frmSearch.ApplyRounding))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                // An error also returns 0, so the caller cannot tell a failure apart from rounding
                // being off.
                return 0;
            }
        }

        public int AutomodeOn()
        {
            try
            {
                // Returns the form's value unchanged; 0 is returned only when reading it throws.
                return frmSearch.AutomodeOn;
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return 0;
            }
        }

        public int AutominimizeOn()
        {
            try
            {
                return frmSearch.AutominimizeOn;
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return 0;
            }
        }

        public void UpdateSSLabelAdded()
        {
            try
            {
                // The form is restored and focused only when auto-minimize is 1; with any other
                // value the call does nothing.
                if (frmSearch.AutominimizeOn == 1)
                {
                    frmSearch.Restore();
                    frmSearch.Focus();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }
    }

    public static class KeyCodeHelper
    {
        /// <summary>
        /// Takes the first usable character of each space-separated word and stops after three.
        /// Examples: "Acer rubrum" gives "Ar"; "Acer rubrum Red Sunset" gives "ArR"; "Quercus"
        /// gives "Q", which is too short, so the result falls back to "Que".
        /// </summary>
        public static string GenerateKeyCode(string botanicalName)
        {
            if (string.IsNullOrEmpty(botanicalName))
            {
                return string.Empty;
            }
            // A name of three characters or fewer is returned unchanged, for example "Oak" returns
            // "Oak".
            if (botanicalName.Length <= 3)
            {
                return botanicalName;
            }

            //first valid character of each word.  having two words returns only a 2 character code.
            //more than 3 words is merely the first 3.

            System.Text.StringBuilder sbResult = new StringBuilder();
            // Splitting on a single space turns a double space into an empty word, and an empty
            // word adds no character.
            string[] sWords = botanicalName.Split(Convert.ToChar(" "));

            foreach (string o in sWords)
            {
                sbResult.Append(FirstValidChar(o));
                if (sbResult.Length == 3)
                {
                    break;
                }
            }

            // A two-character code is kept only when the name has exactly two words. "Abelia x
            // grandiflora" also yields "Ag", but it has three words, so it falls through to the
            // next check.
            if ((sbResult.Length == 2) && (sWords.Length == 2))
            {
                return sbResult.ToString();
            }
            if (sbResult.Length < 3)
            {
                // The fallback takes the raw first three characters, which may include spaces or
                // punctuation. For example, "Abelia x grandiflora" gives "Abe".
                return botanicalName.Substring(0, 3);
            }

            return sbResult.ToString();
        }

        /// <summary>
        /// Returns the first character of a word that is not listed in sBadChars, or an empty
        /// string if there is none.
        /// </summary>
        private static string FirstValidChar(string Source)
        {
            // Only the exact lowercase word "x" is skipped; "X" is treated as an ordinary word and
            // yields "X".
            if (Source == "x")
            {
                return string.Empty;
            }

            string sTemp;
            string sBadChars = "‘!@#$%^&*()_+:;<,>.?/~`- '\"\\|{}[]";
            // Removes the quoted and spaced x forms before the scan, so their characters are not
            // picked up.
            string sTemp2 = Source.Replace("'x'", "");
            sTemp2 = sTemp2.Replace("`x`", "");
            sTemp2 = sTemp2.Replace("\"x\"", "");
            sTemp2 = sTemp2.Replace(" x ", "");

            // Scans left to right, so "'Red" skips the quote and returns "R", while "--" returns
            // an empty string.
            for (int i = 0; i < sTemp2.Length; i++)
            {
                sTemp = sTemp2.Substring(i, 1);

                if (sBadChars.IndexOf(sTemp, StringComparison.CurrentCulture) == -1)
                {
                    return sTemp;
                }
            }

            return string.Empty;
        }
    }
}
