/*
 * A combo box that paints each item itself, putting an image from an attached ImageList before the
 * item's text when one matches the item's position. OnDrawItem picks a painter by the item's
 * runtime type: items of type KeyValuePair<int, string> or KeyValuePair<double, string> show their
 * Value, and anything else shows ToString. The image list comes from SetImageList. FirstRowHasIcon
 * decides whether item 0 is a plain text row, which shifts every later item's image index down by
 * one.
 */
namespace DesignLabeling
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;

    public class IconCombo : ComboBox
    {
        private ImageList _images;
        /// <summary>
        /// When false, item 0 is drawn without an image and item n uses image n-1; when true, item
        /// n uses image n.
        /// </summary>
        private bool _firstrowhasicon;
        public IconCombo()
        {
            // Owner-draw mode with a fixed row height makes the control call OnDrawItem for each
            // item instead of drawing the text itself.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public IconCombo(bool FirstRowIcon)
        {
            this._firstrowhasicon = FirstRowIcon;
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground(); // always paint the background first
            e.DrawFocusRectangle(); //this marks list view hover / selection
            if (e.Index == -1) // items may be empty, in design mode, do nothing
                return;
            // Only an exact type match selects a KeyValuePair painter; pairs with other key or
            // value types fall through to Draw and show ToString.
            Type tipo = this.Items[e.Index].GetType();
            if (tipo == typeof(KeyValuePair<int, string>))
            {
                DrawKVP<int, string>(e);
                return;
            }

            if (tipo == typeof(KeyValuePair<double, string>))
            {
                DrawKVP<double, string>(e);
                return;
            }

            this.Draw(e);
        }

        /// <summary>
        /// Images are matched to items by position, not by any key on the item, and setting the
        /// list does not repaint the control by itself.
        /// </summary>
        public void SetImageList(ImageList images)
        {
            this._images = images;
        }

        protected override void OnDropDownStyleChanged(EventArgs e)
        {
            // Any change of style is overridden back to DropDownList.
            this.DropDownStyle = ComboBoxStyle.DropDownList; // we need index notify since we need an image list index
            base.OnDropDownStyleChanged(e);
        }

        private void Draw(DrawItemEventArgs e)
        {
            if (e.Index == 0 && !this._firstrowhasicon)
            {
                e.Graphics.DrawString(Items[e.Index].ToString(), this.Font,
                   (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);
            }
            else if (this._images != null)
            {
                // Example with _firstrowhasicon false and two images: item 2 passes 2 >= 2, maps
                // to image index 1 and is drawn with it, while item 3 fails 2 >= 3 and gets text
                // only. With the flag true, item 2 maps to index 2, fails the next check and also
                // gets text only.
                if (_images.Images.Count >= e.Index)
                {
                    int imageindex = e.Index;
                    if (!this._firstrowhasicon)
                        imageindex--;
                    if (imageindex < _images.Images.Count)
                    {
                        e.Graphics.DrawImage(_images.Images[imageindex], e.Bounds.Left, e.Bounds.Top);
                        // The text starts the image width plus 2 pixels to the right of the left
                        // edge. It is white while the row is focused or selected and black
                        // otherwise.
                        e.Graphics.DrawString(Items[e.Index].ToString(), this.Font,
                           (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left + this._images.ImageSize.Width + 2, e.Bounds.Top);
                    }
                    else
                        e.Graphics.DrawString(Items[e.Index].ToString(), this.Font,
                           (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);

                }
                else
                    e.Graphics.DrawString(Items[e.Index].ToString(), this.Font,
                       (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);
            }
            else
                e.Graphics.DrawString(Items[e.Index].ToString(), this.Font,
                    (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);

            // Calling the base afterwards still raises the DrawItem event, so outside handlers can
            // paint over this result.
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Uses the same layout and image mapping as Draw, but casts the item to
        /// KeyValuePair&lt;TKey, TValue&gt; and prints its Value. The cast succeeds because
        /// OnDrawItem checked the exact type first.
        /// </summary>
        private void DrawKVP<TKey, TValue>(DrawItemEventArgs e)
        {
            if (e.Index == 0 && !this._firstrowhasicon)
            {
                e.Graphics.DrawString(((KeyValuePair<TKey, TValue>)Items[e.Index]).Value.ToString(), this.Font,
                   (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);
            }
            else if (this._images != null)
            {
                if (_images.Images.Count >= e.Index)
                {
                    int imageindex = e.Index;
                    if (!this._firstrowhasicon)
                        imageindex--;
                    if (imageindex < _images.Images.Count)
                    {
                        e.Graphics.DrawImage(_images.Images[imageindex], e.Bounds.Left, e.Bounds.Top);
                        e.Graphics.DrawString(((KeyValuePair<TKey, TValue>)Items[e.Index]).Value.ToString(), this.Font,
                           (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left + this._images.ImageSize.Width + 2, e.Bounds.Top);
                    }
                    else
                        e.Graphics.DrawString(((KeyValuePair<TKey, TValue>)Items[e.Index]).Value.ToString(), this.Font,
                           (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);

                }
                else
                    e.Graphics.DrawString(((KeyValuePair<TKey, TValue>)Items[e.Index]).Value.ToString(), this.Font,
                       (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);
            }
            else
                e.Graphics.DrawString(((KeyValuePair<TKey, TValue>)Items[e.Index]).Value.ToString(), this.Font,
                    (e.State & DrawItemState.Focus) == DrawItemState.Focus || (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Brushes.White : Brushes.Black, e.Bounds.Left, e.Bounds.Top);

            base.OnDrawItem(e);
        }

        /// <summary>
        /// Setting this does not trigger a repaint; the new mapping shows the next time items are
        /// drawn.
        /// </summary>
        public bool FirstRowHasIcon { get => this._firstrowhasicon; set => this._firstrowhasicon = value; }
    }
}
