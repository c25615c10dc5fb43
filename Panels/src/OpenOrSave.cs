/*
 * Shows a modal choice between creating a new list file and opening an existing one, then hands
 * back the chosen path. The constructor stores the list type before building controls, and
 * SetCaptions swaps the designer's Plant List wording for that type's name. Each large button
 * opens a save or open dialog filtered by ListExtension. Accepting a non-empty name fills Filename
 * and sets DialogResult to OK, which closes the form. Cancel or Escape leaves Filename empty.
 */
namespace Panels
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using ProjectResources = Panels.Properties.Resources;


	public class OpenOrSave : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private Button btnCancel;
		private Button btnOpen;
		private Label lblOpen;
		private Button btnNew;
		private Label lblNew;

		private string _filename = string.Empty;
		private ListType _type;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.btnCancel = new Button();
			this.btnOpen = new Button();
			this.lblOpen = new Label();
			this.btnNew = new Button();
			this.lblNew = new Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F);
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb((int) (40), (int) (38), (int) (113));
			this.lblTitle.Location = new System.Drawing.Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(497, 25);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Your Plant List was not found. What would you like to do?";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCancel.Location = new System.Drawing.Point(434, 209);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOpen
			// 
			this.btnOpen.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.btnOpen.AutoSize = true;
			this.btnOpen.Cursor = Cursors.Hand;
			this.btnOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb((int) (224), (int) (224), (int) (224));
			this.btnOpen.FlatStyle = FlatStyle.Flat;
			this.btnOpen.Image = ProjectResources.Open;
			this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOpen.Location = new System.Drawing.Point(17, 134);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(491, 63);
			this.btnOpen.TabIndex = 7;
			this.btnOpen.Text = "Open Plant List";
			this.btnOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnOpen.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			this.btnOpen.MouseEnter += new System.EventHandler(this.btnOpen_MouseEnter);
			this.btnOpen.MouseLeave += new System.EventHandler(this.btnOpen_MouseLeave);
			// 
			// lblOpen
			// 
			this.lblOpen.AutoSize = true;
			this.lblOpen.BackColor = System.Drawing.Color.Transparent;
			this.lblOpen.Font = new System.Drawing.Font("Verdana", 6.5F);
			this.lblOpen.Location = new System.Drawing.Point(57, 175);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new System.Drawing.Size(327, 12);
			this.lblOpen.TabIndex = 8;
			this.lblOpen.Text = "This will prompt you for a filename to open an existing Plant List.";
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.btnNew.AutoSize = true;
			this.btnNew.Cursor = Cursors.Hand;
			this.btnNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb((int) (224), (int) (224), (int) (224));
			this.btnNew.FlatStyle = FlatStyle.Flat;
			this.btnNew.Image = ProjectResources.New;
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(17, 55);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(491, 63);
			this.btnNew.TabIndex = 9;
			this.btnNew.Text = "New Plant List";
			this.btnNew.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnNew.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			this.btnNew.MouseEnter += new System.EventHandler(this.btnNew_MouseEnter);
			this.btnNew.MouseLeave += new System.EventHandler(this.btnNew_MouseLeave);
			// 
			// lblNew
			// 
			this.lblNew.AutoSize = true;
			this.lblNew.BackColor = System.Drawing.Color.Transparent;
			this.lblNew.Font = new System.Drawing.Font("Verdana", 6.5F);
			this.lblNew.Location = new System.Drawing.Point(57, 98);
			this.lblNew.Name = "lblNew";
			this.lblNew.Size = new System.Drawing.Size(341, 12);
			this.lblNew.TabIndex = 10;
			this.lblNew.Text = "This will prompt you for a filename to create a new, blank Plant List.";
			// 
			// OpenOrSave
			// 
			this.AcceptButton = this.btnNew;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 244);
			this.Controls.Add(this.lblNew);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.lblOpen);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Verdana", 11F);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Margin = new Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenOrSave";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Create or Open a Plant List";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public OpenOrSave(ListType type)
		{
			// _type must be set before SetCaptions, since ListTypeName reads it.
			_type = type;
			InitializeComponent();

			SetCaptions();
		}

		private void SetCaptions()
		{
			this.lblTitle.Text = string.Format(cc, "Your {0} was not found. What would you like to do?", this.ListTypeName);
			this.lblNew.Text = string.Format(cc, "This will prompt you for a filename to create a new, blank {0}.", this.ListTypeName);
			this.lblOpen.Text = string.Format(cc, "This will prompt you for a filename to open an existing {0}.", this.ListTypeName);
			this.btnNew.Text = string.Format(cc, "New {0}", this.ListTypeName);
			this.btnOpen.Text = string.Format(cc, "Open {0}", this.ListTypeName);
		}

		/// <summary>
		/// Each description label sits inside its button's bounds, so hover handlers tint it to the
		/// flat button's mouse-over shade; otherwise it would show as a plain patch on the
		/// highlight.
		/// </summary>
		private void btnNew_MouseEnter(object sender, EventArgs e) 
			{ lblNew.BackColor = btnNew.FlatAppearance.MouseOverBackColor; }
		private void btnNew_MouseLeave(object sender, EventArgs e) 
			{ lblNew.BackColor = btnNew.BackColor; }
		private void btnOpen_MouseEnter(object sender, EventArgs e) 
			{ lblOpen.BackColor = btnNew.FlatAppearance.MouseOverBackColor; }
		private void btnOpen_MouseLeave(object sender, EventArgs e) 
			{ lblOpen.BackColor = btnOpen.BackColor; }

		private void btnNew_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = this.ListExtension;
			dialog.Filter = string.Format(cc, "GarvoLio {0} Files|*{1}", this.ListTypeName, this.ListExtension);
			dialog.Title = string.Format(cc, "Create a GarvoLio {0} File", this.ListTypeName);
			// If the file dialog is cancelled, DialogResult stays unset and this form stays open
			// for another choice.
			if (dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName))
			{
				_filename = dialog.FileName;
				this.DialogResult = DialogResult.OK;
			}
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.DefaultExt = this.ListExtension;
			dialog.Filter = string.Format(cc, "GarvoLio {0} Files|*{1}", this.ListTypeName, this.ListExtension);
			dialog.Title = string.Format(cc, "Open a GarvoLio {0} File", this.ListTypeName);
			if (dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dialog.FileName))
			{
				_filename = dialog.FileName;
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Empty unless a file dialog was accepted; read it after ShowDialog returns OK.
		/// </summary>
		public string Filename { get { return _filename; } }

		private string ListTypeName
		{
			get
			{
				switch (_type)
				{
					case ListType.Plant: return "Plant List";
					case ListType.Material: return "Material List";
					// Any other ListType gives placeholder text rather than an exception.
					default: return "Error";
				}
			}
		}

		private string ListExtension
		{
			get
			{
				switch (_type)
				{
					case ListType.Plant: return ".dpl";
					case ListType.Material: return ".dlb";
					default: return ".err";
				}
			}
		}

		/// <summary>
		/// Static, so it holds the culture of whichever thread first initialized the class.
		/// </summary>
		private static System.IFormatProvider cc = Thread.CurrentThread.CurrentCulture;

	}
}
