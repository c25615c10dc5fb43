/*
 * Collects a new plant category name in a dialog and passes it to a controller. The controller
 * reports back through ShowMessage, which shows an error and returns focus to the text box, or
 * through OnCategoryCreated, which raises PlantCategoryCreated and closes the dialog with a true
 * result. Typing in the box clears any message already shown.
 */
using System;
using GarvoLio.Logging;
using System.Windows.Controls;
using System.Windows;

namespace GarvoLio
{
    /// <summary>
    /// Interaction logic for NewCategory.xaml
    /// </summary>
    public partial class NewCategory : Window, ICategoryCreator, IPlantListChanger
    {
        NewCategoryController controller;

        public NewCategory()
        {
            InitializeComponent();
            this.DataContext = new PlantCategory();
            controller = new NewCategoryController(this); // Pass this to Controller so it can call OnCategoryCreated
            txtCategory.Focus();
        }

        private void txtCategory_TextChanged(object sender, TextChangedEventArgs e)
        {
            Logger.Log.Debug("txtCategory text changed: Hiding message.");
            HideMessage(); // Hide previous message if any
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.DebugFormat("btnOK clicked: calling Controller.Create() with category '{0}'.", txtCategory.Text);
            // The raw text is passed unchecked, even when empty; the controller decides whether to
            // report an error or a new category.
            controller.Create(txtCategory.Text);
        }

        #region ICategoryCreator implementation

        public void ShowMessage(string message)
        {
            Logger.Log.DebugFormat("Showing message '{0}'.", message);
            txtError.Text = message;
            txtCategory.Focus();
        }

        public event EventHandler<PlantCategoryEventArgs> PlantCategoryCreated;

        public void OnCategoryCreated(PlantCategory newCategory)
        {
            Logger.Log.DebugFormat("Firing CategoryCreated event: '{0}'.", newCategory);
            // Copying the event to a local before the null check keeps a subscriber removed
            // between the check and the call from causing a null reference.
            EventHandler<PlantCategoryEventArgs> handler = PlantCategoryCreated;
            if (handler != null)
                handler(this, new PlantCategoryEventArgs(newCategory));
            // Subscribers are notified first, so they have the category before ShowDialog returns
            // true to the opener.
            this.DialogResult = true;
            this.Close();
        }

        private void HideMessage()
        {
            txtError.Text = String.Empty;
        }

        #endregion

        #region IPlantListChanger implementation

        public event EventHandler<EventArgs> PlantListChanged;

        protected virtual void OnPlantListChanged(EventArgs args)
        {
            Logger.Log.Debug("Firing PlantListChanged event.");
            // Same copy-then-check pattern as OnCategoryCreated.
            EventHandler<EventArgs> handler = PlantListChanged;
            if (handler != null)
                handler(this, args);
        }

        #endregion
    }
}
