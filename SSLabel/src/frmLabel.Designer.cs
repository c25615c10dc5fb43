using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SSLabel
{
    partial class frmLabel
    {
        private string GetBloomColorSearch()
        {
            try
            {
                StringBuilder search = new StringBuilder();
                if (bc1.Checked)
                {
                    search.AppendFormat("{0},", 1);
                }
                if (bc2.Checked)
                {
                    search.AppendFormat("{0},", 2);
                }
                if (bc3.Checked)
                {
                    search.AppendFormat("{0},", 3);
                }
                if (bc4.Checked)
                {
                    search.AppendFormat("{0},", 4);
                }
                if (bc5.Checked)
                {
                    search.AppendFormat("{0},", 5);
                }
                if (bc6.Checked)
                {
                    search.AppendFormat("{0},", 6);
                }
                if (bc7.Checked)
                {
                    search.AppendFormat("{0},", 7);
                }
                if (bc8.Checked)
                {
                    search.AppendFormat("{0},", 8);
                }
                if (bc9.Checked)
                {
                    search.AppendFormat("{0},", 9);
                }
                if (bc10.Checked)
                {
                    search.AppendFormat("{0},", 10);
                }
                if (bc11.Checked)
                {
                    search.AppendFormat("{0},", 11);
                }
                if (bc12.Checked)
                {
                    search.AppendFormat("{0},", 12);
                }
                if (bc13.Checked)
                {
                    search.AppendFormat("{0},", 13);
                }
                if (bc14.Checked)
                {
                    search.AppendFormat("{0},", 14);
                }
                if (bc15.Checked)
                {
                    search.AppendFormat("{0},", 15);
                }
                if (search.Length > 0)
                {
                    return search.ToString(0, search.Length - 1);
                }
                return "";
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return "";
            }
        }

        private string GetLeafColorSearch()
        {
            try
            {
                StringBuilder search = new StringBuilder();
                if (lc1.Checked)
                {
                    search.AppendFormat("{0},", 1);
                }
                if (lc2.Checked)
                {
                    search.AppendFormat("{0},", 2);
                }
                if (lc3.Checked)
                {
                    search.AppendFormat("{0},", 3);
                }
                if (lc4.Checked)
                {
                    search.AppendFormat("{0},", 4);
                }
                if (lc5.Checked)
                {
                    search.AppendFormat("{0},", 5);
                }
                if (lc6.Checked)
                {
                    search.AppendFormat("{0},", 6);
                }
                if (lc7.Checked)
                {
                    search.AppendFormat("{0},", 7);
                }
                if (lc8.Checked)
                {
                    search.AppendFormat("{0},", 8);
                }
                if (search.Length > 0)
                {
                    return search.ToString(0, search.Length - 1);
                }
                return "";
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return "";
            }
        }

        private string StripText(string Value)
        {
            try
            {
                return Value.Replace("'", "''");
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return "";
            }
        }

        private string SafeString(object o)
        {
            try
            {
                if (o.ToString().Length <= 0)
                {
                    return "";
                }
                return o.ToString();
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return "";
            }
        }

        private string FirstValidChar(string Source)
        {
            try
            {
                string current;
                string invalidChars = "‘!@#$%^&*()_+:;<,>.?/~`- '\"\\|{}[]";
                string text = Source.Replace("'x'", "");
                text = text.Replace("`x`", "");
                text = text.Replace("\"x\"", "");
                text = text.Replace(" x ", "");
                for (int i = 0; i < text.Length; i++)
                {
                    current = text.Substring(i, 1);
                    if (invalidChars.IndexOf(current) == -1)
                    {
                        return current;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
                return "";
            }
        }

        private string GetSupplierName(string SupplierId)
        {
            try
            {
                if (SupplierId.Length > 0)
                {
                    int id = int.Parse(SupplierId);
                    if (cboSupplier.DataSource != null)
                    {
                        Dictionary<int, string> suppliers = (Dictionary<int, string>)((BindingSource)cboSupplier.DataSource).DataSource;
                        string name = suppliers[id];
                        return name;
                    }
                    return "";
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private void AddListDetails(PlantSearchResult data, ref ListBox lb, ref Label NameCtl, ref string Identifier)
        {
            try
            {
                lb.Items.Clear();
                NameCtl.Text = data.BotanicalName;
                lb.Items.Add(new PropertyListItem("Common Name", data.CommonName, 1));
                if (data.Size.Length > 0)
                {
                    lb.Items.Add(new PropertyListItem("Size", data.Size, 1));
                }
                if (data.Supplier.Length > 0)
                {
                    lb.Items.Add(new PropertyListItem("Supplier", GetSupplierName(data.Supplier), 1));
                }
                lb.Items.Add(new PropertyListItem("Exposure", data.Exposure, 4));
                lb.Items.Add(new PropertyListItem("Moisture", data.Moisture, 5));
                lb.Items.Add(new PropertyListItem("Sunset Zones", data.SunsetZones, 1));
                lb.Items.Add(new PropertyListItem("Bloom Color", data.BloomColors, 2));
                lb.Items.Add(new PropertyListItem("Leaf Color", data.LeafColors, 3));
                if (data.HorticopiaId.Length > 1)
                {
                    lb.Items.Add(new PropertyListItem("Weblink", "view plant profile at GarvoLio.example", 6));
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void OpenUrl(string sUrl)
        {
            try
            {
                SSShellExecute shell = new SSShellExecute();
                shell.ShowMode = SSShellExecute.ShowWindowCommands.SW_SHOWMAXIMIZED;
                string browser = this.Utility.getDefaultBrowser();
                shell.Path = browser;
                shell.Parameters = sUrl;
                shell.Execute();
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void DrawListRow(Graphics g, Rectangle Bounds, Font drawFont, Pen pOutline, Brush bText, PropertyListItem pl)
        {
            try
            {
                Rectangle rect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
                g.FillRectangle(new SolidBrush(Color.White), rect);
                rect.Width = nPropLabelWidth;
                g.DrawRectangle(pOutline, rect);
                g.DrawString(pl.DisplayName, drawFont, bText, rect.X, rect.Y + 3);
                rect.X = Bounds.X + nPropLabelWidth;
                rect.Width = Bounds.Width - nPropLabelWidth;
                g.DrawRectangle(pOutline, rect);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void DrawListRow(Graphics g, ref Rectangle Bounds, Font drawFont, Pen pOutline, Brush bText, PropertyListItem pl)
        {
            try
            {
                Rectangle rect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
                g.FillRectangle(new SolidBrush(Color.White), rect);
                rect.Width = nPropLabelWidth;
                g.DrawRectangle(pOutline, rect);
                g.DrawString(pl.DisplayName, drawFont, bText, rect.X, rect.Y + 3);
                rect.X = Bounds.X + nPropLabelWidth;
                rect.Width = Bounds.Width - nPropLabelWidth;
                g.DrawRectangle(pOutline, rect);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void DrawProplistItem(DrawItemEventArgs e, ref ListBox lb)
        {
            try
            {
                if (e.Index == -1)
                {
                    return;
                }
                Pen outlinePen = new Pen(new SolidBrush(Color.Silver));
                Pen darkPen = new Pen(new SolidBrush(Color.DarkGray));
                darkPen.Width = 2f;
                Brush textBrush = new SolidBrush(lb.ForeColor);
                Brush linkBrush = new SolidBrush(Color.Blue);
                PropertyListItem item = (PropertyListItem)lb.Items[e.Index];
                if (item == null)
                {
                    return;
                }
                switch (item.DisplayType)
                {
                    case 1:
                        {
                            DrawListRow(e.Graphics, e.Bounds, lb.Font, outlinePen, textBrush, item);
                            Rectangle valueRect = new Rectangle(e.Bounds.X + nPropLabelWidth, e.Bounds.Y, e.Bounds.Width - nPropLabelWidth, e.Bounds.Height);
                            e.Graphics.DrawString(item.DisplayValue, lb.Font, textBrush, valueRect.X, valueRect.Y + 3);
                            break;
                        }
                    case 2:
                        {
                            DrawListRow(e.Graphics, e.Bounds, lb.Font, outlinePen, textBrush, item);
                            Rectangle valueRect = new Rectangle(e.Bounds.X + nPropLabelWidth, e.Bounds.Y, e.Bounds.Width - nPropLabelWidth, e.Bounds.Height);
                            string[] colors = item.DisplayValue.Split(new char[] { ',' });
                            int x = valueRect.X + 1;
                            if (colors.Length > 0)
                            {
                                if (colors[0].Length > 0)
                                {
                                    for (int i = 0; i < colors.Length; i++)
                                    {
                                        int color = int.Parse(colors[i]);
                                        if (color == 6 || color == 13)
                                        {
                                            continue;
                                        }
                                        e.Graphics.DrawImage(BloomImages.Images[color - 1], x, valueRect.Y + 1, 16, 16);
                                        x += 10;
                                    }
                                }
                            }
                            else
                            {
                                e.Graphics.DrawString("error", lb.Font, textBrush, valueRect.X, valueRect.Y + 3);
                            }
                            break;
                        }
                    case 3:
                        {
                            DrawListRow(e.Graphics, e.Bounds, lb.Font, outlinePen, textBrush, item);
                            Rectangle valueRect = new Rectangle(e.Bounds.X + nPropLabelWidth, e.Bounds.Y, e.Bounds.Width - nPropLabelWidth, e.Bounds.Height);
                            string[] colors = item.DisplayValue.Split(new char[] { ',' });
                            int x = valueRect.X + 1;
                            if (colors.Length > 0)
                            {
                                if (colors[0].Length > 0)
                                {
                                    for (int i = 0; i < colors.Length; i++)
                                    {
                                        int color = int.Parse(colors[i]);
                                        e.Graphics.DrawImage(FoliageImages.Images[color - 1], x, valueRect.Y + 1, 16, 16);
                                        x += 10;
                                    }
                                }
                            }
                            else
                            {
                                e.Graphics.DrawString("error", lb.Font, textBrush, valueRect.X, valueRect.Y + 3);
                            }
                            break;
                        }
                    case 4:
                        {
                            DrawListRow(e.Graphics, e.Bounds, lb.Font, outlinePen, textBrush, item);
                            Rectangle valueRect = new Rectangle(e.Bounds.X + nPropLabelWidth, e.Bounds.Y, e.Bounds.Width - nPropLabelWidth, e.Bounds.Height);
                            int x = valueRect.X + 1;
                            string[] range = item.DisplayValue.Split(new char[] { ',' });
                            if (range.Length == 2)
                            {
                                int low = int.Parse(range[0]);
                                int high = int.Parse(range[1]);
                                if (low == high)
                                {
                                    e.Graphics.DrawImage(ExposureImages.Images[low - 1], x, valueRect.Y + 1, 16, 16);
                                }
                                else
                                {
                                    e.Graphics.DrawImage(ExposureImages.Images[low - 1], x, valueRect.Y + 1, 16, 16);
                                    e.Graphics.DrawString("to", lb.Font, textBrush, x + 18, valueRect.Y + 3);
                                    x += 34;
                                    e.Graphics.DrawImage(ExposureImages.Images[high - 1], x, valueRect.Y + 1, 16, 16);
                                }
                            }
                            else
                            {
                                e.Graphics.DrawString("error", lb.Font, textBrush, valueRect.X, valueRect.Y + 3);
                            }
                            break;
                        }
                    case 5:
                        {
                            DrawListRow(e.Graphics, e.Bounds, lb.Font, outlinePen, textBrush, item);
                            Rectangle valueRect = new Rectangle(e.Bounds.X + nPropLabelWidth, e.Bounds.Y, e.Bounds.Width - nPropLabelWidth, e.Bounds.Height);
                            int x = valueRect.X + 1;
                            string[] range = item.DisplayValue.Split(new char[] { ',' });
                            if (range.Length == 2)
                            {
                                int low = int.Parse(range[0]);
                                int high = int.Parse(range[1]);
                                if (low == high)
                                {
                                    e.Graphics.DrawImage(MoistureImages.Images[low - 1], x, valueRect.Y + 1, 16, 16);
                                }
                                else
                                {
                                    e.Graphics.DrawImage(MoistureImages.Images[low - 1], x, valueRect.Y + 1, 16, 16);
                                    e.Graphics.DrawString("to", lb.Font, textBrush, x + 18, valueRect.Y + 3);
                                    x += 34;
                                    e.Graphics.DrawImage(MoistureImages.Images[high - 1], x, valueRect.Y + 1, 16, 16);
                                }
                            }
                            else
                            {
                                e.Graphics.DrawString("error", lb.Font, textBrush, valueRect.X, valueRect.Y + 3);
                            }
                            break;
                        }
                    case 6:
                        {
                            e.Graphics.DrawImage(SearchTypeImages.Images[1], e.Bounds.X, e.Bounds.Y + 2, 16, 16);
                            Font linkFont = new Font(lb.Font, FontStyle.Underline);
                            e.Graphics.DrawString(item.DisplayValue, linkFont, linkBrush, e.Bounds.X + 19, e.Bounds.Y + 2);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void cboTools_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cboCategoryType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Utility.MyPlantsLoc == 2)
                {
                    if (this.Utility.LegacyConnection != null && this.Utility.LegacyConnection.ConnectionString.Length > 0)
                    {
                        LoadLegacyOptions(true);
                        this.Utility.CategoryType = cboCategoryType.SelectedIndex;
                    }
                }
                else if (this.Utility.MyPlantsLoc == 1)
                {
                    this.Utility.CategoryType = cboCategoryType.SelectedIndex;
                    LoadLilyPlantCategories();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        private void cboSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsRealTimeSearch() && !bLoading)
                {
                    ExecuteLocalSearch();
                }
                else if (IsLegacySearch() && !bLoading)
                {
                    ExecuteLegacySearch();
                }
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
