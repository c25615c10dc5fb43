/*
 * Searches the current data source for a material or a kit, optionally pairs it with a related kit
 * or material, and returns the choice through read-only properties. The constructor picks the
 * data-access object from the Utility's link type. Find fills the first list; selecting an entry
 * fills the second list with "(none)" followed by the related rows. OK maps the two selections to
 * material and kit according to the checked radio button and sets LinkType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSErrorHandler;

namespace DesignLabeling
{
    /// <summary>
    /// Links a design label to an estimating material and/or kit of the current data source.
    /// LinkType stays -1 unless OK is pressed with a selection.
    /// </summary>
    public class frmLink : Form
    {
        private Utility _clsUtil;
        private IEstimateLabelDA _da;
        /// <summary>
        /// One shared placeholder row; OK compares the second selection to it by reference to mean
        /// that nothing related was chosen.
        /// </summary>
        private MaterialListItem _none = new MaterialListItem { Text = "(none)" };

        private RadioButton radMaterial;
        private RadioButton radKit;
        private TextBox txtSearch;
        private Button btnFind;
        private ListBox lstResults;
        private Label lblSecond;
        private ListBox lstSecond;
        private Button btnOK;
        private Button btnCancel;

        public frmLink(Utility util)
        {
            // Defaults so that a cancelled dialog reports -1 and empty strings rather than nulls.
            LinkType = -1;
            MaterialIdentifier = "";
            MaterialName = "";
            KitIdentifier = "";
            KitName = "";
            try
            {
                _clsUtil = util;
                InitializeComponent();
                // The material caption depends on the data source; radKit's caption is fixed in
                // InitializeComponent.
                radMaterial.Text = Language.Material(util.LinkType);
                // Same choice of data access as the panel's estimating labels.
                if (util.LinkType == DataSourceLinkType.LegacyQuoteManage)
                {
                    _da = new LegacyQuoteManageEstimateLabelDA();
                }
                else if (util.LinkType == DataSourceLinkType.ManageWeb)
                {
                    _da = new ManageWebEstimateLabelDA();
                }
                // _da stays null for DataSourceLinkType.None, and disabled Find and OK buttons
                // keep the handlers from reaching it.
                btnFind.Enabled = _da != null;
                btnOK.Enabled = _da != null;
                SetMode();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        #region Properties
        public int LinkType { get; private set; }
        public string MaterialIdentifier { get; private set; }
        public string MaterialName { get; private set; }
        public string KitIdentifier { get; private set; }
        public string KitName { get; private set; }
        #endregion

        /// <summary>
        /// Runs whenever radMaterial's check changes, which includes checking radKit, since that
        /// unchecks radMaterial; both lists are cleared so no result from the other mode stays
        /// selectable.
        /// </summary>
        private void SetMode()
        {
            lstResults.DataSource = null;
            lstSecond.DataSource = null;
            lblSecond.Text = radMaterial.Checked
                ? "Kits holding this item (optional):"
                : "Item of this kit (optional):";
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                List<MaterialListItem> results = radMaterial.Checked
                    ? _da.SearchMaterials(txtSearch.Text, -1, -1, false, -1)
                    : _da.SearchKits(txtSearch.Text, -1, -1);
                // Cleared first so the second list never shows rows related to an earlier result.
                lstSecond.DataSource = null;
                lstResults.DisplayMember = "Text";
                // DisplayMember is set before binding so each row shows its Text. Binding a
                // non-empty list selects its first row, which raises SelectedIndexChanged and
                // fills lstSecond.
                lstResults.DataSource = results;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void lstResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var selected = lstResults.SelectedItem as MaterialListItem;
                // Null when no row is selected, for example after a list is cleared.
                if (selected == null)
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                var second = new List<MaterialListItem> { _none };
                second.AddRange(radMaterial.Checked
                    ? _da.SearchForKitsForMaterial(selected.LinkId)
                    : _da.SearchForMaterialsInKit(selected.KitId));
                lstSecond.DisplayMember = "Text";
                lstSecond.DataSource = second;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var first = lstResults.SelectedItem as MaterialListItem;
            if (first == null)
            {
                MessageBox.Show(this, "Please find and select an item to link to.", "Link");
                return;
            }
            var second = lstSecond.SelectedItem as MaterialListItem;
            if (second == _none)
            {
                second = null;
            }

            // For example, in Kit mode with kit K chosen and "(none)" second, material is null and
            // kit is K, so LinkType is Kit; in Material mode with M and K, LinkType is
            // MaterialAndKit.
            MaterialListItem material = radMaterial.Checked ? first : second;
            MaterialListItem kit = radMaterial.Checked ? second : first;
            if (radMaterial.Checked)
            {
                LinkType = kit == null ? (int)Utility.LinkTypeEnum.Material : (int)Utility.LinkTypeEnum.MaterialAndKit;
            }
            else
            {
                LinkType = material == null ? (int)Utility.LinkTypeEnum.Kit : (int)Utility.LinkTypeEnum.KitAndMaterial;
            }
            // Identifiers and names come from LinkId and LinkName for a material, and from KitId
            // and KitName for a kit; any that are not set stay empty strings.
            if (material != null)
            {
                MaterialIdentifier = material.LinkId;
                MaterialName = material.LinkName;
            }
            if (kit != null)
            {
                KitIdentifier = kit.KitId;
                KitName = kit.KitName;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// AcceptButton is Find, so Enter runs a search rather than confirming; OK closes the form
        /// only through btnOK_Click setting DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            radMaterial = new RadioButton { Location = new Point(12, 10), Size = new Size(110, 20), Checked = true };
            radKit = new RadioButton { Location = new Point(130, 10), Size = new Size(80, 20), Text = "Kit" };
            txtSearch = new TextBox { Location = new Point(12, 38), Size = new Size(290, 20) };
            btnFind = new Button { Location = new Point(310, 36), Size = new Size(75, 23), Text = "Find" };
            lstResults = new ListBox { Location = new Point(12, 66), Size = new Size(373, 160), IntegralHeight = false };
            lblSecond = new Label { Location = new Point(12, 232), Size = new Size(373, 18) };
            lstSecond = new ListBox { Location = new Point(12, 252), Size = new Size(373, 100), IntegralHeight = false };
            btnOK = new Button { Location = new Point(229, 362), Size = new Size(75, 23), Text = "OK" };
            btnCancel = new Button { Location = new Point(310, 362), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel };

            radMaterial.CheckedChanged += delegate { SetMode(); };
            btnFind.Click += new EventHandler(btnFind_Click);
            lstResults.SelectedIndexChanged += new EventHandler(lstResults_SelectedIndexChanged);
            btnOK.Click += new EventHandler(btnOK_Click);

            this.Controls.AddRange(new Control[] { radMaterial, radKit, txtSearch, btnFind, lstResults, lblSecond, lstSecond, btnOK, btnCancel });
            this.AcceptButton = btnFind;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(397, 396);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Link Label";
        }
    }
}
