/*
 * Turns an editable combo box into a suggest box: typing filters its items to those starting with
 * the text before the caret and keeps the drop-down open. Once the combo box has loaded, its
 * template parts are looked up and the editable text box gets its handlers; until then Text reads
 * as empty and ignores writes. Each filtering pass moves focus to the combo box, then restores the
 * text and selection under the editing flag so the change events this causes are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using GarvoLio.Logging;

namespace GarvoLio
{
	/// <summary>
	/// Interaction logic for SuggestTextBox.xaml
	/// </summary>
	public partial class SuggestTextBox : UserControl
	{
        private TextBox textBox;
        private System.Windows.Controls.Primitives.Popup popup;
        /// <summary>
        /// Guards against re-entry while TextChanged puts back the text and selection it saved.
        /// </summary>
        private bool editing = false;

        IFormatProvider cc = Thread.CurrentThread.CurrentCulture;

        public SuggestTextBox()
		{
            InitializeComponent();
        }

        /// <summary>
        /// Removing the filter makes every item visible again.
        /// </summary>
        public void ResetFilter()
        {
            comboBox.Items.Filter = null;
        }

        private void comboBox_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("Searching for \"Placement\" Grid in Combobox");
            var grid = comboBox.Template.FindName("Placement", comboBox) as Grid;
            if(grid != null)
            {
                Logger.Log.Debug("Placement Grid found. Setting column 1 width to 0.");
                // Assumes the Placement grid has at least two columns; column 1 is collapsed to
                // zero width so whatever it holds takes no space.
                grid.ColumnDefinitions[1].MinWidth = 0;
                grid.ColumnDefinitions[1].Width = new GridLength(0);
            }
            
            Logger.Log.Debug("Searching for \"PART_EditableTextBox\" TextBox in Combobox");
            textBox = comboBox.Template.FindName("PART_EditableTextBox", comboBox) as TextBox;

            Logger.Log.Debug("Searching for \"PART_Popup\" Popup in Combobox");
            popup = comboBox.Template.FindName("PART_Popup", comboBox) as System.Windows.Controls.Primitives.Popup;

            if (textBox != null)
            {
                Logger.Log.Debug("Adding event handlers to PART_EditableTextBox Textbox");
                textBox.TextChanged += textBox_TextChanged;
                textBox.LostFocus += textBox_LostFocus;
                textBox.GotFocus += textBox_GotFocus;
            }
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (editing) return;

            // Changes made while the text box is not focused, such as through the Text setter,
            // skip filtering.
            if (textBox.IsFocused)
            {
                var text_awal = textBox.Text;
                var caret_awal = textBox.SelectionStart;
                var selection_awal = textBox.SelectionLength;

                string text0 = textBox.Text.Substring(0, textBox.SelectionStart);

                // if all the text is selected, no need to filter, just exit
                if(textBox.Text.Length > 0 && text0 == string.Empty)
                {
                    Logger.Log.Debug("Entire textbox was selected. No filtering required.");
                    return;
                }
                
                Logger.Log.DebugFormat(cc, "PART_EditableTextBox Textbox text changed. Current text '{0}'. IsFocused,  so opening popup & filtering items.", text0);

                popup.Focusable = false;
                popup.IsOpen = true;

                // Filter items by the text before the caret
                comboBox.Items.Filter = (a) =>
                {
                    // With text 'Rose' and the caret after 'Ro', items 'Rose' and 'rosemary' pass
                    // and 'Iris' is hidden; an empty prefix keeps every item.
                    return a.ToString().StartsWith(text0, StringComparison.CurrentCultureIgnoreCase);
                };

                editing = true; // Set 'editing' flag to prevent recursion because focusing on comboBox may change textBox.text
                comboBox.Focus(); // unfocus on TextBox
                // Text and selection are put back so typing continues where it was; the editing
                // flag makes any TextChanged raised here return early.
                textBox.Text = text_awal;
                textBox.SelectionStart = caret_awal;
                textBox.SelectionLength = selection_awal;
                editing = false;
            }
        }

        private void textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            popup.Focusable = false;
            popup.IsOpen = true;
        }

        private void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            Logger.Log.Debug("PART_EditableTextBox Textbox lost focus.");
            popup.IsOpen = false;
        }


        public string Text
        {
            // textBox is found only in comboBox_Loaded, so before then the getter returns empty
            // text and the setter does nothing.
            get { return textBox != null ? textBox.Text : string.Empty; }
            set { if (textBox != null) textBox.Text = value; }
        }

        public IEnumerable ItemsSource
        {
            get { return comboBox.ItemsSource; }
            set { comboBox.ItemsSource = value; }
        }
    }
}
