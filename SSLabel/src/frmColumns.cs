/*
 * Edits the result column settings in a dialog. The constructor fills one grid row per entry of
 * Utility.ResultColumns, with the show flag, title and width. OK writes each row back to the entry
 * at the same index. Rows and entries are matched only by position, so adding and deleting rows
 * are switched off. Cancel leaves the entries untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSErrorHandler;

namespace SSLabel
{
    /// <summary>
    /// Result column settings: which columns the grid shows, their titles and widths. The changes go
    /// into Utility.ResultColumns; Utility.SaveSettings stores them.
    /// </summary>
    public class frmColumns : Form
    {
        /// <summary>
        /// Shared with the caller; OK changes its ResultColumns in place.
        /// </summary>
        private Utility _clsUtil;
        private DataGridView grdColumns;
        private Button cmdOK;
        private Button cmdCancel;

        public frmColumns(Utility util)
        {
            _clsUtil = util;
            InitializeComponent();
            try
            {
                for (int i = 0; i < _clsUtil.ResultColumns.Count; i++)
                {
                    ColumnSetting c = _clsUtil.ResultColumns[i];
                    grdColumns.Rows.Add(c.ColumnState, c.ColumnTitle, c.ColumnWidth);
                }
            }
            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }

        private void InitializeComponent()
        {
            this.grdColumns = new DataGridView();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();

            this.grdColumns.AllowUserToAddRows = false;
            this.grdColumns.AllowUserToDeleteRows = false;
            this.grdColumns.RowHeadersVisible = false;
            this.grdColumns.Location = new Point(8, 8);
            this.grdColumns.Size = new Size(316, 330);
            this.grdColumns.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "colShow", HeaderText = "Show", Width = 50 });
            this.grdColumns.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colTitle", HeaderText = "Title", Width = 180 });
            this.grdColumns.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colWidth", HeaderText = "Width", Width = 60 });

            this.cmdOK.Text = "OK";
            this.cmdOK.Location = new Point(168, 346);
            this.cmdOK.Click += new EventHandler(cmdOK_Click);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Location = new Point(249, 346);
            this.cmdCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(332, 378);
            this.Controls.Add(this.grdColumns);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Result Columns";
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being edited; otherwise its new value would not yet be in
                // Value.
                grdColumns.EndEdit();
                for (int i = 0; i < _clsUtil.ResultColumns.Count; i++)
                {
                    DataGridViewRow row = grdColumns.Rows[i];
                    ColumnSetting c = _clsUtil.ResultColumns[i];
                    int width;
                    // The settings are comma lists, so a title keeps no commas.
                    c.ColumnTitle = Convert.ToString(row.Cells[1].Value).Replace(",", "");
                    // A blank, non-numeric or non-positive width keeps the old width: "0" or "abc"
                    // leaves 80 as 80.
                    if (int.TryParse(Convert.ToString(row.Cells[2].Value), out width) && width > 0)
                    {
                        c.ColumnWidth = width;
                    }
                    c.ColumnState = Convert.ToBoolean(row.Cells[0].Value);
                    // Stores the changed setting back into the list; if ColumnSetting is a value
                    // type, the edits made to c would otherwise be lost.
                    _clsUtil.ResultColumns[i] = c;
                }
                // Setting DialogResult closes the modal dialog with OK; an exception before this
                // point leaves the dialog open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                ErrorHandler.HandleError(err);
            }
        }
    }
}
