using System.Windows;
using GarvoLio.Logging;

namespace GarvoLio
{
    /// <summary>
    /// Asks what to do with a plant list that another user or machine has locked. The buttons are
    /// labelled by what EditorController.Open does with each response: UseAnotherFile opens the
    /// file and takes the lock over, OpenAnyway offers New or Open, Cancel exits the program.
    /// </summary>
    public partial class LockPrompt : Window
    {
        public LockPrompt(PlantListLock fileLock, string plantListPath)
        {
            InitializeComponent();
            Response = LockPromptResponse.Cancel;
            txtMessage.Text = string.Format("The plant list '{0}' is in use by {1} on {2} since {3}.",
                plantListPath, fileLock.User, fileLock.Machine, fileLock.Date);
        }

        public LockPromptResponse Response { get; private set; }

        private void btnOpenAnyway_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("btnOpenAnyway clicked.");
            Response = LockPromptResponse.UseAnotherFile;
            DialogResult = true;
        }

        private void btnAnotherList_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("btnAnotherList clicked.");
            Response = LockPromptResponse.OpenAnyway;
            DialogResult = true;
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("btnExit clicked.");
            Response = LockPromptResponse.Cancel;
            DialogResult = false;
        }
    }
}
