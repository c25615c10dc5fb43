/*
 * A ComboBox that narrows its list, as the user types, to items whose text starts with the typed
 * text, ignoring case. Any DataSource set from outside is kept in _allItems. The filter methods
 * swap in matches under a flag, so that kept list is not replaced. OnTextUpdate filters, puts back
 * the typed text, selects the suggested remainder and opens the dropdown. Items are cast to
 * MaterialListItem and read through their Text property.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace DesignLabeling
{
    public class TypeAheadCombo : ComboBox
    {
        /// <summary>
        /// Set while OnTextUpdate rewrites Text, so the text update this causes returns at once.
        /// </summary>
        bool editing = false;
        /// <summary>
        /// The prefix the user typed; any text after it is the selected, suggested part.
        /// </summary>
        private string sSearchString = "";
        /// <summary>
        /// True while this class sets DataSource itself, so OnDataSourceChanged leaves _allItems
        /// alone.
        /// </summary>
        bool internaldatachange = false;
        private object _allItems;

        public void ResetCombo()
        {
            ResetFilter();
            sSearchString = "";
        }

        private void ResetFilter()
        {
            internaldatachange = true;
            this.DataSource = _allItems;
            this.DisplayMember = "Text";
            internaldatachange = false;
        }

        private void FilterDataSource(string sText)
        {
            ResetFilter();

            if (this.Items.Count == 0)
                return;

            internaldatachange = true;
            string search = sText;

            // Case-insensitive prefix test: typing "ste" keeps "Steel" but drops "Cast steel".
            var items = (from MaterialListItem i in this.Items where i.Text.ToUpper().IndexOf(search.ToUpper()) == 0 select i);
            if (items != null)
            {
                // With no match the full list is shown again, not an empty one.
                if (items.Count() > 0)
                {
                    this.DataSource = items.ToList();
                    this.DisplayMember = "Text";
                }
                else
                {
                    DataSource = _allItems;
                    this.DisplayMember = "Text";
                }
            }

            internaldatachange = false;
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (!internaldatachange)
                _allItems = this.DataSource;

            base.OnDataSourceChanged(e);
        }

        private bool IsSelectedItem(string value)
        {
            if (this.SelectedItem != null)
            {
                if (value == ((MaterialListItem)SelectedItem).Text)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// When value equals the selected item's text, the stored prefix length is kept and cut
        /// from value: prefix "st" with "Steel" gives "St". Otherwise all of value becomes the
        /// prefix.
        /// </summary>
        private string GetSearchString(string value)
        {
            if (SelectedItem != null)
            {
                if (value == ((MaterialListItem)SelectedItem).Text)
                {
                    sSearchString = value.Substring(0, sSearchString.Length);
                    return sSearchString;
                }
                else
                {
                    sSearchString = value;
                    return sSearchString;
                }
            }
            else
            {
                sSearchString = value;
                return sSearchString;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Keeps the suggested tail selected: prefix "St" in "Steel" selects 3 characters from
            // index 2.
            if (sSearchString.Length > 0 && sSearchString.Length < this.Text.Length)
            {
                this.Select(sSearchString.Length, this.Text.Length - sSearchString.Length);
            }

            base.OnTextChanged(e);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            if (editing)
                return;

            string sOriginalText = this.Text;
            int selectStart = this.SelectionStart;
            int selectLength = this.SelectionLength;
            string reducedText = this.Text.Substring(0, this.SelectionStart);

            // Ignores the update when there is text but the caret sits at position 0.
            if (this.Text.Length > 0 && reducedText == string.Empty)
                return;

            // Refilters only when the text differs from the selected item's text.
            if (!IsSelectedItem(this.Text))
            {
                if (this.Text.Length == 0)
                {
                    this.ResetFilter();
                    sSearchString = "";
                }
                else
                {
                    this.FilterDataSource(this.Text);
                }
            }

            // Changing DataSource can change Text, so the typed text is put back.
            editing = true;
            this.Focus();
            this.Text = sOriginalText;

            string sSearch = GetSearchString(this.Text);

            // Selects the text past the prefix, or else restores the caret and selection saved
            // above.
            if (sSearch.Length < sOriginalText.Length)
            {
                this.Select(sSearch.Length, sOriginalText.Length - sSearch.Length);
            }
            else
            {
                this.SelectionStart = selectStart;
                this.SelectionLength = selectLength;
            }

            editing = false;
            this.DroppedDown = true;
        }

        /// <summary>
        /// Neither override calls base, so KeyDown and KeyPress are not raised to subscribers.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs  e)
        {
        }
    }
}
