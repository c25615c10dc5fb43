/*
 * Edits the descriptive labels held in Utility.materialData through a dialog that shows a sorted
 * or filtered copy in a list box and one selected label in the detail fields. Name, price and unit
 * edits stay in the controls and set IsCurrentDirty. They are copied onto _currentItem when the
 * selection changes or SaveCurrentItem runs, and that must happen before _currentItem moves on;
 * link edits go straight onto the item. Typing in the search box restarts a one-second timer whose
 * tick runs DoSearch, which rebuilds the view from materialData with a case-insensitive substring
 * filter. Adds and deletes touch both the view and materialData, and the Close button, or closing
 * with pending changes, commits the shown item and writes the material file.
 */
using System;
using DSErrorHandler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DesignLabeling {
    /// <summary>
    /// Editor form for descriptive labels. _currentItems is the sorted, possibly filtered view
    /// bound to the list box, while _clsUtil.materialData holds every label written to file.
    /// </summary>
    public class frmMaterialManager : Form {
        /// <summary>
        /// Supplies materialData, the drawing units, the data-source link type and the file path,
        /// and performs the reload and file save that this form triggers.
        /// </summary>
        private Utility _clsUtil;
        /// <summary>
        /// The item the detail fields belong to and the target of every write-back; null when the
        /// view is empty.
        /// </summary>
        private MaterialListItem _currentItem;
        /// <summary>
        /// Set by the name, price and units change handlers and by link changes, and cleared when
        /// the fields are copied to the item. It decides whether a selection change writes back and
        /// whether FormClosing saves.
        /// </summary>
        private bool IsCurrentDirty = false;
        /// <summary>
        /// Debounce timer for the search box; its Interval is set to 1000 ms each time it starts
        /// from idle.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// LoadDefaultList and DoSearch replace this with a new list, so each replacement must be
        /// bound again as the DataSource; the binding manager is looked up by this instance.
        /// </summary>
        private List<MaterialListItem> _currentItems;
        /// <summary>
        /// Set by NewItem and consumed once by the Activated handler.
        /// </summary>
        private bool bFocus = false;

        private IContainer components = null;
        private DSToolStrip toolStrip1;
        private ToolStripButton tsbtnNewItem;
        private GroupBox groupBox1;
        private TextBox txtSearch;
        private Label label1;
        private Button btnSearch;
        private GroupBox grpItems;
        private ListBox lstMaterials;
        private GroupBox groupBox3;
        private Button btnClose;
        private Panel pnlDetails;
        private TextBox txtText;
        private Label label4;
        private ComboBox cboUnits;
        private Label label3;
        private TextBox txtPrice;
        private Label label2;
        private Button btnDeleteItem;
        private Button btnSaveItem;
        private GroupBox grpLink;
        private Label lblLink2Name;
        private Label lblLink1Name;
        private Label lblLink2Title;
        private Label lblLink1Title;
        private Button cmdChangeLink;
        private Button btnClearLink;

        /// <summary>
        /// Handlers are attached after InitializeComponent creates the controls, and the selection
        /// handler is attached before LoadDefaultList, so the first selected item is rendered into
        /// the detail fields during loading. Errors are reported and the form is still constructed.
        /// </summary>
        public frmMaterialManager(Utility util) {
            try {
                _clsUtil = util;
                InitializeComponent();
                lstMaterials.SelectedIndexChanged += new EventHandler(lstMaterials_SelectedIndexChanged);
                txtText.TextChanged += new EventHandler(txtText_TextChanged);
                txtPrice.TextChanged += new EventHandler(txtPrice_TextChanged);
                cboUnits.SelectedIndexChanged += new EventHandler(cboUnits_SelectedIndexChanged);
                txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
                LoadDefaultList();
                // Only the captions change. MeasurementType stores the index, so 1 means area and
                // 2 means length in either system.
                if ((Utility.UnitsEnum)_clsUtil.DrawingUnits == Utility.UnitsEnum.English) {
                    cboUnits.Items[1] = "Sq. Ft.";
                    cboUnits.Items[2] = "Ft.";
                } else {
                    cboUnits.Items[1] = "Sq. M.";
                    cboUnits.Items[2] = "M.";
                }
                this.Text = "Design Label Editor" + " " + "[" + _clsUtil.MaterialFile + "]";
                // Linking is unavailable while no data source is configured.
                if (_clsUtil.LinkType == DataSourceLinkType.None) {
                    // Disabling the group also disables the Change and Clear buttons inside it.
                    grpLink.Enabled = false;
                } else {
                    grpLink.Enabled = true;
                }

            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        public void NewItem(string item) {
            try {
                // New labels start with a price of 0, the first units entry and no link.
                MaterialListItem itm = new MaterialListItem();
                itm.Text = item;
                itm.Price = 0.0M;
                itm.MeasurementType = 0;
                itm.LinkType = (int)Utility.LinkTypeEnum.None;
                // Cleared before the item is added. If the box had text, this rebuilds
                // _currentItems from materialData, and the item is then appended once to each
                // list.
                txtSearch.Text = "";
                // _currentItems is a separate list from materialData, so additions and removals
                // must go to both.
                _currentItems.Add(itm);
                // The item is appended to the end of the view, not at its sorted position; the
                // view is sorted again only when LoadDefaultList or DoSearch rebuilds it.
                _clsUtil.materialData.Add(itm);
                lstMaterials.DataSource = _currentItems;
                RefreshList(lstMaterials.Items.Count);
                // Selects the new item directly, whatever index RefreshList picked. bFocus then
                // moves focus to the name box on the next activation.
                lstMaterials.SelectedItem = itm;
                bFocus = true;

            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);

            }
        }

        /// <summary>
        /// Also fires when RenderDetails loads an item whose units differ from the ones shown, not
        /// only when the user picks a unit.
        /// </summary>
        private void cboUnits_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                IsCurrentDirty = true;
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Fires on every keystroke and on programmatic changes, including those from RenderDetails
        /// and the reformatting in txtPrice_Validating.
        /// </summary>
        private void txtPrice_TextChanged(object sender, EventArgs e) {
            try {
                IsCurrentDirty = true;
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Also raised when RenderDetails loads a different name, so IsCurrentDirty can be set
        /// without a user edit. The flag only decides whether the form fields are written back.
        /// </summary>
        private void txtText_TextChanged(object sender, EventArgs e) {
            try {
                // Refreshing redraws the list entries from the items' own Text, so a typed name
                // appears in the list only after it is copied onto the item.
                CurrencyManager mgr = (CurrencyManager)this.BindingContext[_currentItems];
                mgr.Refresh();
                IsCurrentDirty = true;
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Selects SelectedIndex if it is in range, otherwise the first item, otherwise nothing
        /// with _currentItem null. With 3 items, RefreshList(5) selects index 0. Also updates the
        /// count in the group caption.
        /// </summary>
        private void RefreshList(int SelectedIndex) {
            try {
                // List<T> raises no change notifications, so this Refresh is what makes the list
                // box see items added or removed; the manager must belong to the current
                // _currentItems instance.
                CurrencyManager mgr = (CurrencyManager)lstMaterials.BindingContext[_currentItems];
                mgr.Refresh();
                if (SelectedIndex < lstMaterials.Items.Count) {
                    // When the index changes, this raises SelectedIndexChanged, whose handler
                    // writes back the old item's dirty fields and renders the new one before
                    // _currentItem is assigned here.
                    lstMaterials.SelectedIndex = SelectedIndex;
                    _currentItem = (MaterialListItem)lstMaterials.SelectedItem;
                } else {
                    if (lstMaterials.Items.Count > 0) {
                        lstMaterials.SelectedIndex = 0;
                        _currentItem = (MaterialListItem)lstMaterials.SelectedItem;
                    } else {
                        // Nothing clears the detail fields, so they keep the last rendered values.
                        lstMaterials.SelectedIndex = -1;
                        _currentItem = null;
                    }
                }
                // Counts the current view, so after a search the caption shows the number of
                // matches rather than the total.
                grpItems.Text = string.Format("Descriptive Labels ({0})", _currentItems.Count);
                lstMaterials.Refresh();
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Copies one item into the detail fields and link labels without changing _currentItem,
        /// and the item must be non-null. Setting the boxes raises their change handlers, and any
        /// error is left to the caller.
        /// </summary>
        private void RenderDetails(MaterialListItem item) {
            txtText.Text = item.Text;
            // Shown in current-culture currency format. The save paths strip "$" and parse the
            // rest, so under en-US 12.5 shows as "$12.50" and reads back as 12.50.
            txtPrice.Text = string.Format("{0:C}", item.Price);
            // MeasurementType must be from -1 to 2. Anything else makes ComboBox throw
            // ArgumentOutOfRangeException, and -1 leaves no unit selected.
            cboUnits.SelectedIndex = item.MeasurementType;

            // Row 1 shows whichever of material and kit the link type names first. A value outside
            // these cases leaves the labels from the previous item.
            switch (item.LinkType) {
                case (int)Utility.LinkTypeEnum.None:
                    lblLink1Title.Text = "Material:";
                    lblLink1Name.Text = "None";
                    lblLink2Title.Text = "Kit:";
                    lblLink2Name.Text = "None";
                    break;
                case (int)Utility.LinkTypeEnum.Material:
                    lblLink1Title.Text = "Material:";
                    lblLink1Name.Text = item.LinkName;
                    lblLink2Title.Text = "Kit:";
                    lblLink2Name.Text = "None";
                    break;
                case (int)Utility.LinkTypeEnum.Kit:
                    lblLink1Title.Text = "Kit:";
                    lblLink1Name.Text = item.KitName;
                    lblLink2Title.Text = "Material:";
                    lblLink2Name.Text = "None";
                    break;
                case (int)Utility.LinkTypeEnum.MaterialAndKit:
                    lblLink1Title.Text = "Material:";
                    lblLink1Name.Text = item.LinkName;
                    lblLink2Title.Text = "Kit:";
                    lblLink2Name.Text = item.KitName;
                    break;
                case (int)Utility.LinkTypeEnum.KitAndMaterial:
                    lblLink1Title.Text = "Kit:";
                    lblLink1Name.Text = item.KitName;
                    lblLink2Title.Text = "Material:";
                    lblLink2Name.Text = item.LinkName;
                    break;
            }
            // LinkSrc reuses LinkTypeEnum values to name the data source, not a kind of link.
            switch (item.LinkSrc) {
                // A LinkSrc outside these three cases keeps the previous caption.
                case (int)Utility.LinkTypeEnum.None:
                    grpLink.Text = "Material/Kit Linkage (Data Source: None)";
                    break;
                case (int)Utility.LinkTypeEnum.Material:
                    grpLink.Text = "Material/Kit Linkage (Data Source: Manage)";
                    break;
                case (int)Utility.LinkTypeEnum.Kit:
                    grpLink.Text = "Material/Kit Linkage (Data Source: Legacy Q/M)";
                    break;
            }
        }

        /// <summary>
        /// Also called directly by btnDeleteItem_Click. A cleared selection gives a null item and
        /// changes nothing, so the fields and _currentItem stay as they were.
        /// </summary>
        private void lstMaterials_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (lstMaterials.SelectedItem != null) {
                    // The fields still belong to the previously shown item here, so they must be
                    // written back before _currentItem moves to the new selection. A price that
                    // decimal.Parse rejects ends in the catch, and the new item is not rendered.
                    if ((_currentItem != null && IsCurrentDirty == true)) {
                        _currentItem.Text = txtText.Text.Trim();
                        // Text is assigned before a bad price throws, so the old item keeps its
                        // new name but its earlier price and units, and IsCurrentDirty stays set.
                        _currentItem.Price = decimal.Parse(txtPrice.Text.Replace("$", ""), NumberStyles.Currency, CultureInfo.CurrentCulture);
                        _currentItem.MeasurementType = cboUnits.SelectedIndex;
                        IsCurrentDirty = false;
                    }
                    MaterialListItem item = (MaterialListItem)lstMaterials.SelectedItem;
                    RenderDetails(item);
                    // _currentItem is updated last, after rendering, and the render's change
                    // events can set IsCurrentDirty again.
                    _currentItem = item;
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void tsbtnNewItem_Click(object sender, EventArgs e) {
            try {
                // The placeholder is the same text that txtText_Validating puts in place of a
                // blank name.
                NewItem("<New Descriptive Label>");
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Copies the fields onto _currentItem without writing the file. Errors are reported here
        /// and not rethrown, so callers carry on; a bad price leaves the name already copied and
        /// the flag still set.
        /// </summary>
        private void SaveCurrentItem() {
            try {
                if (_currentItem != null) {
                    _currentItem.Text = txtText.Text.Trim();
                    _currentItem.Price = decimal.Parse(txtPrice.Text.Replace("$", ""), NumberStyles.Currency, CultureInfo.CurrentCulture);
                    _currentItem.MeasurementType = cboUnits.SelectedIndex;
                    IsCurrentDirty = false;
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            try {
                // Commits the shown item first so the file includes it. This clears
                // IsCurrentDirty, so FormClosing does not save a second time.
                SaveCurrentItem();
                // Runs even when SaveCurrentItem failed, because that method handles its own
                // errors, so the file is written with whatever the item then holds.
                _clsUtil.SaveMaterialFile();
                Close();
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void btnDeleteItem_Click(object sender, EventArgs e) {
            try {
                // With no current item the button does nothing and shows no prompt.
                if (_currentItem != null) {
                    if (MessageBox.Show("Are you sure you wish to delete this item?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        // Removed from both the master data and the filtered view.
                        _clsUtil.materialData.Remove(_currentItem);
                        _currentItems.Remove(_currentItem);
                        // Selection goes back to the top of the view rather than to the deleted
                        // item's neighbour; with nothing left, _currentItem becomes null.
                        RefreshList(0);
                        lstMaterials.DisplayMember = "Text";
                        lstMaterials.Refresh();
                        // Renders whichever item RefreshList selected.
                        lstMaterials_SelectedIndexChanged(this, new EventArgs());
                    }
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e) {
            try {
                // Whitespace-only text counts as empty because it is trimmed.
                if (txtSearch.Text.Trim().Length > 0) {
                    this.Cursor = Cursors.WaitCursor;
                    // Each keystroke restarts the one-second wait, so the search runs once typing
                    // pauses. Tick is attached only while the timer is idle and is detached in
                    // timer_Tick, so at most one subscription exists.
                    if (timer.Enabled) {
                        timer.Stop();
                        timer.Start();
                    } else {
                        timer.Interval = 1000;
                        timer.Tick += timer_Tick;
                        timer.Start();
                    }
                } else {
                    // An empty box skips the delay and restores the full sorted list at once.
                    LoadDefaultList();
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            } finally {
                // The cursor is reset as soon as the handler returns; the wait cursor during the
                // search itself comes from timer_Tick.
                this.Cursor = Cursors.Arrow;
            }
        }

        private void timer_Tick(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;
                // Stopped and detached before searching, so one pause gives exactly one search.
                timer.Stop();
                timer.Tick -= timer_Tick;
                try {
                    this.Cursor = Cursors.WaitCursor;
                    // DoSearch reads the search box when the tick fires, so it filters by the text
                    // present after typing stopped.
                    DoSearch();
                } catch (Exception) {
                } finally {
                    this.Cursor = Cursors.Arrow;
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            } finally {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Builds the predicate that DoSearch passes to Where; searchFor is captured and lowercased
        /// again for each item tested.
        /// </summary>
        private static Func<MaterialListItem, bool> WhereFunction(string searchFor) {
            System.Globalization.CultureInfo cc = System.Threading.Thread.CurrentThread.CurrentCulture;
            return item => {
                // Case-insensitive substring match in the culture captured when the filter was
                // built. Items with null Text never match, and an empty search matches every item;
                // "cop" matches "Copper Pipe".
                if (item.Text != null && item.Text.ToLower(cc).Contains(searchFor.ToLower(cc))) {
                    return true;
                }
                return false;
            };
        }

        private void btnSearch_Click(object sender, EventArgs e) {
            try {
                // Clearing the box reloads the full list, and the empty-text search then matches
                // every item.
                txtSearch.Text = "";
                DoSearch();
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void DoSearch() {
            try {
                // Sorted by Text with the default string comparer. For example, with "Copper
                // Pipe", "Brass Cap" and "Steel Rod", searching "p" keeps "Brass Cap" and "Copper
                // Pipe" in that order and selects "Brass Cap".
                List<MaterialListItem> tempList = _clsUtil.materialData.Items.Where(WhereFunction(txtSearch.Text.Trim())).OrderBy(p => p.Text).ToList();
                _currentItems = tempList;
                lstMaterials.DataSource = _currentItems;
                // No match leaves an empty view and sets _currentItem to null.
                RefreshList(0);
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Runs from the constructor and whenever the search box is emptied, and reloads
        /// materialData first when it has not been loaded.
        /// </summary>
        private void LoadDefaultList() {
            try {
                if (_clsUtil.materialData == null) {
                    // A failed reload calls Close.
                    if (!_clsUtil.ReloadMaterialData()) {
                        this.Close();
                    }
                }
                // A sorted copy, so the master list keeps its own order.
                _currentItems = _clsUtil.materialData.Items.Select(it => it).OrderBy(it => it.Text).ToList();
                lstMaterials.DataSource = _currentItems;
                // The list box shows each item's Text property.
                lstMaterials.DisplayMember = "Text";
                RefreshList(0);
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// The Save button is created hidden. For example, with no selection SelectedIndex is -1,
        /// which is below the count, so RefreshList(-1) clears the selection and sets _currentItem
        /// to null.
        /// </summary>
        private void btnSaveItem_Click(object sender, EventArgs e) {
            try {
                SaveCurrentItem();
                RefreshList(lstMaterials.SelectedIndex);
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Runs when focus leaves the box and never cancels, so focus always moves on; a changed
        /// text raises TextChanged and marks the item dirty.
        /// </summary>
        private void txtPrice_Validating(object sender, CancelEventArgs e) {
            try {
                decimal res = 0.0M;
                // Unparseable input becomes "$0.00". Valid input is reformatted, so "12.5" becomes
                // "$12.50" under en-US.
                if (!decimal.TryParse(txtPrice.Text.Replace("$", ""), NumberStyles.Currency, CultureInfo.CurrentCulture, out res)) {
                    txtPrice.Text = "$0.00";
                } else {
                    txtPrice.Text = string.Format("{0:C}", res);
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Activated fires each time the form gains focus, and clearing the flag limits the jump to
        /// the name box to once per NewItem.
        /// </summary>
        private void frmMaterialManager_Activated(object sender, EventArgs e) {
            try {
                if (bFocus) {
                    txtText.Focus();
                    bFocus = false;
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// The close is never cancelled here, so it goes ahead even when the save fails.
        /// </summary>
        private void frmMaterialManager_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // Closing by other means saves only when the shown item has uncommitted field or
                // link changes.
                if (IsCurrentDirty) {
                    SaveCurrentItem();
                    _clsUtil.SaveMaterialFile();
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void txtText_Validating(object sender, CancelEventArgs e) {
            try {
                // Blank names are replaced with the placeholder, so this box never leaves a label
                // with empty text.
                if (txtText.Text.Trim().Length == 0) {
                    txtText.Text = "<New Descriptive Label>";
                }
            } catch (Exception ex) {
                ErrorHandler.HandleError(ex);
            }
        }

        private void cmdChangeLink_Click(object sender, EventArgs e) {
            // RenderDetails below reloads the text boxes from the item, so pending edits are
            // committed first or they would be lost.
            if (IsCurrentDirty) {
                SaveCurrentItem();
            }
            frmLink frmL = new frmLink(_clsUtil);
            // ShowDialog blocks until frmLink closes. Its properties are then read however it was
            // closed, and the LinkType check decides whether the item changes.
            frmL.ShowDialog();
            // A LinkType of -1 from frmLink leaves the item untouched.
            if (frmL.LinkType != -1 && _currentItem != null) {
                // Link fields go straight onto the item object, unlike name, price and units,
                // which wait in the controls; the flag set below makes FormClosing write them to
                // the file.
                _currentItem.LinkType = frmL.LinkType;
                _currentItem.LinkId = frmL.MaterialIdentifier;
                _currentItem.LinkName = frmL.MaterialName;
                _currentItem.KitId = frmL.KitIdentifier;
                _currentItem.KitName = frmL.KitName;
                // LinkSrc records which data source was active when the link was made.
                // RenderDetails maps it back through the same enum values to build the group
                // caption.
                _currentItem.LinkSrc = (int)_clsUtil.LinkType;
                IsCurrentDirty = true;
                RenderDetails(_currentItem);
            }
        }

        private void btnClearLink_Click(object sender, EventArgs e) {
            // With no current item nothing is prompted or cleared.
            if (_currentItem != null) {
                if (MessageBox.Show("Are you sure you wish to clear the linking information from this item?", "Clear Link", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    _currentItem.LinkType = (int)Utility.LinkTypeEnum.None;
                    _currentItem.LinkId = "";
                    _currentItem.LinkName = "";
                    _currentItem.KitId = "";
                    _currentItem.KitName = "";
                    _currentItem.LinkSrc = (int)0;
                    // Marks the item dirty so that closing without the Close button still saves
                    // the cleared link.
                    IsCurrentDirty = true;
                    RenderDetails(_currentItem);
                }
            }
        }

        /// <summary>
        /// components is disposed only when it was set, and base.Dispose then releases the form and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout, and wires the buttons, the search box, both
        /// Validating handlers, Activated and FormClosing. The list box and the name, price and
        /// units change handlers are wired in the constructor instead. The units combo starts with
        /// the English captions, and the Save button starts hidden.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMaterialManager));
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.btnSearch = new Button();
            this.txtSearch = new TextBox();
            this.grpItems = new GroupBox();
            this.lstMaterials = new ListBox();
            this.groupBox3 = new GroupBox();
            this.pnlDetails = new Panel();
            this.grpLink = new GroupBox();
            this.cmdChangeLink = new Button();
            this.btnClearLink = new Button();
            this.lblLink2Name = new Label();
            this.lblLink1Name = new Label();
            this.lblLink2Title = new Label();
            this.lblLink1Title = new Label();
            this.btnSaveItem = new Button();
            this.btnDeleteItem = new Button();
            this.label4 = new Label();
            this.cboUnits = new ComboBox();
            this.label3 = new Label();
            this.txtPrice = new TextBox();
            this.label2 = new Label();
            this.txtText = new TextBox();
            this.btnClose = new Button();
            this.toolStrip1 = new DSToolStrip();
            this.tsbtnNewItem = new ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.grpItems.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpLink.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.txtSearch);
            this.groupBox1.Location = new Point(5, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(549, 50);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Design Labeling List";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Search:";
            //
            // btnSearch
            //
            this.btnSearch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSearch.FlatStyle = FlatStyle.Popup;
            this.btnSearch.Location = new Point(439, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(84, 22);
            this.btnSearch.TabIndex = 69;
            this.btnSearch.Text = "Show All";
            this.btnSearch.TextAlign = ContentAlignment.TopCenter;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            //
            // txtSearch
            //
            this.txtSearch.Location = new Point(67, 19);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(368, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            //
            // grpItems
            //
            this.grpItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpItems.Controls.Add(this.lstMaterials);
            this.grpItems.Location = new Point(6, 88);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new Size(256, 293);
            this.grpItems.TabIndex = 2;
            this.grpItems.TabStop = false;
            this.grpItems.Text = "Design Label Items";
            //
            // lstMaterials
            //
            this.lstMaterials.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstMaterials.BorderStyle = BorderStyle.FixedSingle;
            this.lstMaterials.FormattingEnabled = true;
            this.lstMaterials.Location = new Point(5, 15);
            this.lstMaterials.Name = "lstMaterials";
            this.lstMaterials.Size = new Size(245, 275);
            this.lstMaterials.TabIndex = 0;
            //
            // groupBox3
            //
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.pnlDetails);
            this.groupBox3.Location = new Point(267, 88);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(287, 293);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selected Item Details";
            //
            // pnlDetails
            //
            this.pnlDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.pnlDetails.Controls.Add(this.grpLink);
            this.pnlDetails.Controls.Add(this.btnSaveItem);
            this.pnlDetails.Controls.Add(this.btnDeleteItem);
            this.pnlDetails.Controls.Add(this.label4);
            this.pnlDetails.Controls.Add(this.cboUnits);
            this.pnlDetails.Controls.Add(this.label3);
            this.pnlDetails.Controls.Add(this.txtPrice);
            this.pnlDetails.Controls.Add(this.label2);
            this.pnlDetails.Controls.Add(this.txtText);
            this.pnlDetails.Location = new Point(6, 19);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new Size(275, 269);
            this.pnlDetails.TabIndex = 0;
            //
            // grpLink
            //
            this.grpLink.Controls.Add(this.cmdChangeLink);
            this.grpLink.Controls.Add(this.btnClearLink);
            this.grpLink.Controls.Add(this.lblLink2Name);
            this.grpLink.Controls.Add(this.lblLink1Name);
            this.grpLink.Controls.Add(this.lblLink2Title);
            this.grpLink.Controls.Add(this.lblLink1Title);
            this.grpLink.Location = new Point(6, 97);
            this.grpLink.Name = "grpLink";
            this.grpLink.Size = new Size(262, 138);
            this.grpLink.TabIndex = 74;
            this.grpLink.TabStop = false;
            this.grpLink.Text = "Material/Kit Linkage";
            //
            // cmdChangeLink
            //
            this.cmdChangeLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdChangeLink.FlatStyle = FlatStyle.Popup;
            this.cmdChangeLink.Location = new Point(83, 110);
            this.cmdChangeLink.Name = "cmdChangeLink";
            this.cmdChangeLink.Size = new Size(84, 22);
            this.cmdChangeLink.TabIndex = 74;
            this.cmdChangeLink.Text = "Change...";
            this.cmdChangeLink.TextAlign = ContentAlignment.TopCenter;
            this.cmdChangeLink.UseVisualStyleBackColor = true;
            this.cmdChangeLink.Click += new EventHandler(this.cmdChangeLink_Click);
            //
            // btnClearLink
            //
            this.btnClearLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClearLink.FlatStyle = FlatStyle.Popup;
            this.btnClearLink.Location = new Point(172, 110);
            this.btnClearLink.Name = "btnClearLink";
            this.btnClearLink.Size = new Size(84, 22);
            this.btnClearLink.TabIndex = 73;
            this.btnClearLink.Text = "Clear";
            this.btnClearLink.TextAlign = ContentAlignment.TopCenter;
            this.btnClearLink.UseVisualStyleBackColor = true;
            this.btnClearLink.Click += new EventHandler(this.btnClearLink_Click);
            //
            // lblLink2Name
            //
            this.lblLink2Name.BorderStyle = BorderStyle.Fixed3D;
            this.lblLink2Name.Location = new Point(53, 66);
            this.lblLink2Name.Name = "lblLink2Name";
            this.lblLink2Name.Size = new Size(203, 35);
            this.lblLink2Name.TabIndex = 3;
            this.lblLink2Name.Text = "None";
            //
            // lblLink1Name
            //
            this.lblLink1Name.BorderStyle = BorderStyle.Fixed3D;
            this.lblLink1Name.Location = new Point(53, 23);
            this.lblLink1Name.Name = "lblLink1Name";
            this.lblLink1Name.Size = new Size(203, 35);
            this.lblLink1Name.TabIndex = 2;
            this.lblLink1Name.Text = "None";
            //
            // lblLink2Title
            //
            this.lblLink2Title.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLink2Title.Location = new Point(3, 66);
            this.lblLink2Title.Name = "lblLink2Title";
            this.lblLink2Title.Size = new Size(49, 18);
            this.lblLink2Title.TabIndex = 1;
            this.lblLink2Title.Text = "Kit:";
            this.lblLink2Title.TextAlign = ContentAlignment.TopRight;
            //
            // lblLink1Title
            //
            this.lblLink1Title.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLink1Title.Location = new Point(3, 23);
            this.lblLink1Title.Name = "lblLink1Title";
            this.lblLink1Title.Size = new Size(49, 18);
            this.lblLink1Title.TabIndex = 0;
            this.lblLink1Title.Text = "Material:";
            this.lblLink1Title.TextAlign = ContentAlignment.TopRight;
            //
            // btnSaveItem
            //
            this.btnSaveItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSaveItem.FlatStyle = FlatStyle.Popup;
            this.btnSaveItem.Location = new Point(94, 241);
            this.btnSaveItem.Name = "btnSaveItem";
            this.btnSaveItem.Size = new Size(84, 22);
            this.btnSaveItem.TabIndex = 73;
            this.btnSaveItem.Text = "Save";
            this.btnSaveItem.TextAlign = ContentAlignment.TopCenter;
            this.btnSaveItem.UseVisualStyleBackColor = true;
            this.btnSaveItem.Visible = false;
            this.btnSaveItem.Click += new EventHandler(this.btnSaveItem_Click);
            //
            // btnDeleteItem
            //
            this.btnDeleteItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDeleteItem.FlatStyle = FlatStyle.Popup;
            this.btnDeleteItem.Location = new Point(184, 241);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new Size(84, 22);
            this.btnDeleteItem.TabIndex = 72;
            this.btnDeleteItem.Text = "Delete";
            this.btnDeleteItem.TextAlign = ContentAlignment.TopCenter;
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new EventHandler(this.btnDeleteItem_Click);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(127, 43);
            this.label4.Name = "label4";
            this.label4.Size = new Size(34, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Units:";
            //
            // cboUnits
            //
            this.cboUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUnits.FormattingEnabled = true;
            this.cboUnits.Items.AddRange(new object[] {
                "Each",
                "Sq. Ft.",
                "Ft."});
            this.cboUnits.Location = new Point(130, 59);
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.Size = new Size(138, 21);
            this.cboUnits.TabIndex = 4;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(10, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(34, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Price:";
            //
            // txtPrice
            //
            this.txtPrice.Location = new Point(10, 60);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(106, 20);
            this.txtPrice.TabIndex = 2;
            this.txtPrice.Validating += new CancelEventHandler(this.txtPrice_Validating);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(9, 2);
            this.label2.Name = "label2";
            this.label2.Size = new Size(94, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Descriptive Name:";
            //
            // txtText
            //
            this.txtText.Location = new Point(9, 19);
            this.txtText.Name = "txtText";
            this.txtText.Size = new Size(259, 20);
            this.txtText.TabIndex = 0;
            this.txtText.Validating += new CancelEventHandler(this.txtText_Validating);
            //
            // btnClose
            //
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.FlatStyle = FlatStyle.Popup;
            this.btnClose.Location = new Point(469, 388);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(84, 22);
            this.btnClose.TabIndex = 71;
            this.btnClose.Text = "Close";
            this.btnClose.TextAlign = ContentAlignment.TopCenter;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // toolStrip1
            //
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsbtnNewItem});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(559, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            //
            // tsbtnNewItem
            //
            this.tsbtnNewItem.AutoSize = false;
            this.tsbtnNewItem.Image = ((Image)(resources.GetObject("tsbtnNewItem.Image")));
            this.tsbtnNewItem.ImageTransparentColor = Color.Black;
            this.tsbtnNewItem.Name = "tsbtnNewItem";
            this.tsbtnNewItem.Size = new Size(125, 24);
            this.tsbtnNewItem.Text = " New Label";
            this.tsbtnNewItem.ToolTipText = "Add a new Material";
            this.tsbtnNewItem.Click += new EventHandler(this.tsbtnNewItem_Click);
            //
            // frmMaterialManager
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(559, 415);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(575, 451);
            this.Name = "frmMaterialManager";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Design Label Editor";
            this.Activated += new EventHandler(this.frmMaterialManager_Activated);
            this.FormClosing += new FormClosingEventHandler(this.frmMaterialManager_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpItems.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.grpLink.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
