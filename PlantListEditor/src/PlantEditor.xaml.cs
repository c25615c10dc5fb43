/*
 * Edits the plant set as DataContext and reports every user edit through one PlantChanged event.
 * That event is fed by text binding updates, check box clicks, combo box selections made with
 * focus inside, size list changes, and the match and picture buttons. A change of DataContext
 * moves the size list subscription to the new plant, enables the control only when a plant is
 * present and passes the plant to the controller. ShowPlant copies a snapshot's values into the
 * shown plant in place, holds back per-item size notices and raises a single PlantChanged at the
 * end.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Microsoft.Win32;
using GarvoLio.Logging;

namespace GarvoLio
{
    /// <summary>
    /// Edits the plant in DataContext (the Editor binds it to the selected list item). Every user
    /// edit raises PlantChanged, which the Editor saves. Undo Changes restores the plant as it was
    /// when it was selected, through PlantEditorController.
    /// </summary>
    public partial class PlantEditor : UserControl, IPlantEditor
    {
        /// <summary>
        /// Built in the constructor with this editor, and handed each newly shown plant through
        /// Select.
        /// </summary>
        private PlantEditorController controller;

        public PlantEditor()
        {
            InitializeComponent();
            controller = new PlantEditorController(this);
            // One handler covers every CheckBox of the control, those the grids build in code too.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(CheckBox_Click));
            DataContextChanged += PlantEditor_DataContextChanged;
            // Stays disabled until a plant arrives as DataContext; PlantEditor_DataContextChanged
            // enables it again.
            IsEnabled = false;
        }

        #region Properties and events

        /// <summary>
        /// Raised once per detected edit, with no detail of what changed.
        /// </summary>
        public event EventHandler PlantChanged;
        /// <summary>
        /// Only announces the request; removing the plant is left to the handlers.
        /// </summary>
        public event EventHandler<PlantEventArgs> PlantDeleted;
        /// <summary>
        /// Relays categories created through the New Category dialog, passing their event args on
        /// unchanged.
        /// </summary>
        public event EventHandler<PlantCategoryEventArgs> CategoryAdded;

        /// <summary>
        /// The categories of the open plant list.
        /// </summary>
        public PlantCategoryCollection Categories { get; set; }

        /// <summary>
        /// The sizes of the open plant list, offered as suggestions in the size box.
        /// </summary>
        public PlantSizeCollection Sizes
        {
            // Kept by sizesEditor, so this editor holds no copy of its own.
            get { return sizesEditor.Sizes; }
            set { sizesEditor.Sizes = value; }
        }

        private Plant Plant
        {
            get { return DataContext as Plant; }
        }

        #endregion

        #region Public methods

        public void ResetErrors()
        {
            txtKeyCodeError.Text = string.Empty;
            // Null when the box has no binding, hence the check before clearing its validation
            // errors.
            var binding = txtKeyCode.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
                Validation.ClearInvalid(binding);
        }

        public void SetFocusToPlant()
        {
            txtBotanicalName.Focus();
            txtBotanicalName.SelectAll();
        }

        /// <summary>
        /// Copies the values of the snapshot back into the plant being edited, so the plant object
        /// in the list stays the same.
        /// </summary>
        public void ShowPlant(Plant snapshot)
        {
            Plant plant = Plant;
            // Nothing is restored unless both a shown plant and a snapshot exist.
            if (plant == null || snapshot == null) return;

            Logger.Log.DebugFormat("Rolling back plant '{0}'.", snapshot.BotanicalName);
            plant.BotanicalName = snapshot.BotanicalName;
            plant.CommonName = snapshot.CommonName;
            plant.HorticopiaId = snapshot.HorticopiaId;
            plant.UsdaHardinessZone1 = snapshot.UsdaHardinessZone1;
            plant.UsdaHardinessZone2 = snapshot.UsdaHardinessZone2;
            plant.Exposure1 = snapshot.Exposure1;
            plant.Exposure2 = snapshot.Exposure2;
            plant.Moisture1 = snapshot.Moisture1;
            plant.Moisture2 = snapshot.Moisture2;
            // Entries are matched by position, so each of the plant's lists must be at least as
            // long as the snapshot's and in the same order.
            for (int i = 0; i < snapshot.PlantCategories.Count; i++)
                plant.PlantCategories[i].Value = snapshot.PlantCategories[i].Value;
            for (int i = 0; i < snapshot.FlowerColors.Count; i++)
                plant.FlowerColors[i].Value = snapshot.FlowerColors[i].Value;
            for (int i = 0; i < snapshot.FoliageColors.Count; i++)
                plant.FoliageColors[i].Value = snapshot.FoliageColors[i].Value;
            for (int i = 0; i < snapshot.SunsetZones.Count; i++)
                plant.SunsetZones[i].Value = snapshot.SunsetZones[i].Value;

            // Detached while the list is rebuilt so that clearing and re-adding, say, three sizes
            // does not raise four PlantChanged events; a single one is raised at the end instead.
            plant.Sizes.CollectionChanged -= Sizes_CollectionChanged;
            plant.Sizes.Clear();
            foreach (var size in snapshot.Sizes)
                plant.Sizes.Add(size);
            plant.Sizes.CollectionChanged += Sizes_CollectionChanged;

            // CommonName and HorticopiaId raise no change notice of their own.
            plant.Refresh();
            // Pulls the restored common name into the box.
            txtCommonName.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            // The ID box is filled in code, not bound, so it is refreshed here along with the
            // details link.
            ShowHorticopiaId();
            ResetErrors();
            // The rollback itself counts as an edit, so listeners see the restored values as a
            // change.
            OnPlantChanged();
        }

        #endregion

        #region Event handlers

        private void PlantEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribed so that size edits on a plant no longer shown stop raising
            // PlantChanged.
            var oldPlant = e.OldValue as Plant;
            if (oldPlant != null)
                oldPlant.Sizes.CollectionChanged -= Sizes_CollectionChanged;

            Plant plant = Plant;
            Logger.Log.DebugFormat("PlantEditor DataContext changed to '{0}'.", plant == null ? null : plant.BotanicalName);
            if (plant != null)
                plant.Sizes.CollectionChanged += Sizes_CollectionChanged;

            // A null DataContext disables every input at once.
            IsEnabled = plant != null;
            // Called on every change of DataContext, including a change to null.
            controller.Select(plant);
            ShowHorticopiaId();
            ResetErrors();
        }

        private void Sizes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPlantChanged();
        }

        private void TextBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            // SourceUpdated bubbles up from any bound element and fires only for bindings with
            // NotifyOnSourceUpdated set; this check limits edits to text boxes.
            if (e.TargetObject is TextBox)
                OnPlantChanged();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The class-wide Click handler also sees ordinary buttons, and only check box clicks
            // count as edits.
            if (e.OriginalSource is CheckBox)
                OnPlantChanged();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selections made by the binding when another plant is shown are not edits.
            if (((ComboBox)sender).IsKeyboardFocusWithin)
                OnPlantChanged();
        }

        private void txtKeyCode_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Added shows the error content and Removed clears it; a null content converts to an
            // empty string.
            txtKeyCodeError.Text = e.Action == ValidationErrorEventAction.Added
                ? Convert.ToString(e.Error.ErrorContent) : string.Empty;
        }

        private void btnMatch_Click(object sender, RoutedEventArgs e)
        {
            Plant plant = Plant;
            // Without a plant there is no botanical name to match.
            if (plant == null) return;
            try
            {
                Logger.Log.DebugFormat("btnMatch clicked: matching '{0}'.", plant.BotanicalName);
                var dlg = new OPDMatchSingle(plant.BotanicalName) { Owner = Window.GetWindow(this) };
                dlg.ShowDialog();
                // A cancelled dialog or an empty ID leaves the plant as it was.
                if (!dlg.Canceled && dlg.HorticopiaId != "")
                {
                    plant.HorticopiaId = dlg.HorticopiaId;
                    ShowHorticopiaId();
                    OnPlantChanged();
                }
            }
            catch (Exception ex)
            {
                // Any failure from the dialog is logged and passed to the shared error handler
                // instead of leaving the click handler.
                Logger.Log.Error("Matching the plant failed.", ex);
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void lnkDetails_Click(object sender, RoutedEventArgs e)
        {
            // The link is enabled only when ShowHorticopiaId found a non-empty ID.
            Utility.ShowPlantDetail(Plant.HorticopiaId);
        }

        private void btnNewCategory_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new NewCategory { Owner = Window.GetWindow(this) };
            // Attached before ShowDialog, so categories created while the dialog is open are
            // relayed with this editor as the sender.
            dlg.PlantCategoryCreated += (s, args) =>
            {
                // Copied to a local so that a listener removed between the check and the call
                // cannot leave a null delegate to invoke.
                EventHandler<PlantCategoryEventArgs> handler = CategoryAdded;
                if (handler != null)
                    handler(this, args);
            };
            dlg.ShowDialog();
        }

        private void btnBrowsePicture_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Title = "Custom Picture";
            dlg.Filter = "Pictures (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All Files (*.*)|*.*";
            bool? result = dlg.ShowDialog(Window.GetWindow(this));
            // ShowDialog returns null or false on cancel; only an explicit true stores the path.
            if (result.HasValue && result.Value)
            {
                // Only the file path is kept; the picture itself is not read here.
                Plant.CustomPicture = dlg.FileName;
                OnPlantChanged();
            }
        }

        private void btnViewPicture_Click(object sender, RoutedEventArgs e)
        {
            Utility.ShowCustomImage(Plant.CustomPicture);
        }

        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("btnUndo clicked: rolling back the plant.");
            controller.Rollback();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            EventHandler<PlantEventArgs> handler = PlantDeleted;
            if (handler != null)
                handler(this, new PlantEventArgs(Plant));
        }

        #endregion

        #region Helpers

        private void ShowHorticopiaId()
        {
            // A missing plant shows an empty ID and disables the details link.
            string id = Plant == null ? "" : Plant.HorticopiaId;
            txtHorticopiaId.Text = id;
            lnkDetails.IsEnabled = !string.IsNullOrEmpty(id);
        }

        private void OnPlantChanged()
        {
            EventHandler handler = PlantChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion
    }
}
