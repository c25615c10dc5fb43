/*
 * Holds read-only event argument classes and a cell-display record for the labeling form, plus
 * grid columns that each draw their own cells. The columns read a comma-separated string from the
 * bound row and turn it into zone text, icon strips or a supplier name. Each column's Paint fills
 * the cell with the background brush first. It then parses and draws inside a try block whose
 * empty catch swallows every error, so malformed data leaves a blank cell instead of an exception.
 * Each column's public Font, Images or itemdata fields must be set by its owner before the grid
 * paints, because the code never creates them itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SSLabel
{
    public partial class frmLabel : Form
    {
        public delegate void PlantListEditorClosed();
        /// <summary>
        /// Handlers of this delegate receive the whole result array in one call, not one row at a
        /// time.
        /// </summary>
        public delegate void UpdateUIDelegate(SSLabel.OPD.LabelingSearchResponse[] data);
    }

    /// <summary>
    /// Carries every field of one plant row as strings and exposes them read-only. Several getters
    /// replace an empty value with a placeholder, so consumers never see "" for those fields.
    /// </summary>
    public class GridItemSelectedEventArgs : EventArgs
    {
        public GridItemSelectedEventArgs(string UniqueID
            , string ParentID
            , string CommonName
            , string BotanicalName
            , string Genus
            , string Species
            , string Cultivar
            , string Family
            , string PlantType
            , string ShortDesc
            , string PlantZone
            , string Water
            , string Exposure
            , string SoilType
            , string Maintenance
            , string BloomTime
            , string BloomColor
            , string BCC
            , string DeerResist
            , string AttrBirds
            , string AttrBflies
            , string Shape
            , string Height
            , string Width
            , string Units
            , string FoliageColor
            , string FCC
            , string PlantTexture
            , string Interest
            , string Container
            , string KitID
            , string KeyCode
            )
        {
            // The constructor overwrites every "" initializer, so a null argument stays null; a
            // getter that tests Length would then throw NullReferenceException, and callers must
            // pass non-null strings.
            m_UniqueID = UniqueID;
            m_ParentID = ParentID;
            m_CommonName = CommonName;
            m_BotanicalName = BotanicalName;
            m_Genus = Genus;
            m_Species = Species;
            m_Cultivar = Cultivar;
            m_Family = Family;
            m_PlantType = PlantType;
            m_ShortDesc = ShortDesc;
            m_PlantZone = PlantZone;
            m_Water = Water;
            m_Exposure = Exposure;
            m_SoilType = SoilType;
            m_Maintenance = Maintenance;
            m_BloomTime = BloomTime;
            m_BloomColor = BloomColor;
            m_BCC = BCC;
            m_DeerResist = DeerResist;
            m_AttrBirds = AttrBirds;
            m_AttrBflies = AttrBflies;
            m_Shape = Shape;
            m_Height = Height;
            m_Width = Width;
            m_Units = Units;
            m_FoliageColor = FoliageColor;
            m_FCC = FCC;
            m_PlantTexture = PlantTexture;
            m_Interest = Interest;
            m_Container = Container;
            m_KitID = KitID;
            m_KeyCode = KeyCode;
        }

        private string m_UniqueID = "";
        public string UniqueID
        {
            get { return m_UniqueID; }
        }

        private string m_ParentID = "";
        public string ParentID
        {
            get
            {
                // An empty parent id reads as "0", so callers always get a numeric-looking value.
                if (m_ParentID.Length <= 0) return "0";
                return m_ParentID;
            }
        }

        private string m_CommonName = "";
        public string CommonName
        {
            get { return m_CommonName; }
        }

        private string m_BotanicalName = "";
        public string BotanicalName
        {
            get { return m_BotanicalName; }
        }
        private string m_Genus = "";
        public string Genus
        {
            get 
            {
                // Genus, Species, Cultivar, Family, BloomColor, Units, FoliageColor and Container
                // all report "n/a" when empty.
                if (m_Genus.Length <= 0) return "n/a";
                return m_Genus; 
            }
        }
        private string m_Species = "";
        public string Species
        {
            get 
            {
                if (m_Species.Length <= 0) return "n/a";
                return m_Species;
            }
        }
        private string m_Cultivar = "";
        public string Cultivar
        {
            get 
            {
                if (m_Cultivar.Length <= 0) return "n/a";
                return m_Cultivar;
            }
        }
        private string m_Family = "";
        public string Family
        {
            get 
            {
                if (m_Family.Length <= 0) return "n/a";
                return m_Family;
            }
        }
        private string m_PlantType = "";
        public string PlantType
        {
            get { return m_PlantType; }
        }
        private string m_ShortDesc = "";
        public string ShortDesc
        {
            get { return m_ShortDesc; }
        }
        private string m_PlantZone = "";
        public string PlantZone
        {
            get { return m_PlantZone; }
        }
        private string m_Water = "";
        public string Water
        {
            get { return m_Water; }
        }
        private string m_Exposure = "";
        public string Exposure
        {
            get { return m_Exposure; }
        }
        private string m_SoilType = "";
        public string SoilType
        {
            get { return m_SoilType; }
        }
        private string m_Maintenance = "";
        public string Maintenance
        {
            get { return m_Maintenance; }
        }
        private string m_BloomTime = "";
        public string BloomTime
        {
            get { return m_BloomTime; }
        }
        private string m_BloomColor = "";
        public string BloomColor
        {
            get
            {
                if (m_BloomColor.Length <= 0) return "n/a";
                return m_BloomColor; 
            }
        }
        private string m_BCC = "";
        public string BCC
        {
            get { return m_BCC; }
        }
        private string m_DeerResist = "";
        public string DeerResist
        {
            get { return m_DeerResist; }
        }
        private string m_AttrBirds = "";
        public string AttrBirds
        {
            get { return m_AttrBirds; }
        }
        private string m_AttrBflies = "";
        public string AttrBflies
        {
            get { return m_AttrBflies; }
        }
        private string m_Shape = "";
        public string Shape
        {
            get { return m_Shape; }
        }
        private string m_Height = "";
        public string Height
        {
            get
            {
                // Empty Height and Width read as "0.0", which still parses as a number, unlike the
                // "n/a" text used by the name fields.
                if (m_Height.Length <= 0) return "0.0";
                return m_Height; 
            }
        }
        private string m_Width = "";
        public string Width
        {
            get
            {
                if (m_Width.Length <= 0) return "0.0";
                return m_Width; 
            }
        }
        private string m_Units = "";
        public string Units
        {
            get
            {
                if (m_Units.Length <= 0) return "n/a";
                return m_Units; 
            }
        }
        private string m_FoliageColor = "";
        public string FoliageColor
        {
            get 
            {
                if (m_FoliageColor.Length <= 0) return "n/a";
                return m_FoliageColor;
            }
        }
        private string m_FCC = "";
        public string FCC
        {
            get { return m_FCC; }
        }
        private string m_PlantTexture = "";
        public string PlantTexture
        {
            get { return m_PlantTexture; }
        }
        private string m_Interest = "";
        public string Interest
        {
            get
            {
                // An empty Interest is replaced by a string of twelve '0' characters, so the value
                // always has twelve characters when the source was empty.
                if (m_Interest.Length <= 0) return "000000000000";
                return m_Interest;
            }
        }
        private string m_Container = "";
        public string Container
        {
            get 
            {
                if (m_Container.Length <= 0) return "n/a";
                return m_Container;
            }
        }
        private string m_KitID = "";
        public string KitID
        {
            get
            {
                // Empty KitID reads as "0", like ParentID.
                if (m_KitID.Length <= 0) return "0";
                return m_KitID;
            }
        }
        private string m_KeyCode = "";
        public string KeyCode
        {
            get { return m_KeyCode; }
        }
    }

    /// <summary>
    /// This and the following EventArgs classes each wrap one value fixed at construction and
    /// expose it through a getter only.
    /// </summary>
    public class KeyModeChangedEventArgs : EventArgs
    {
        public KeyModeChangedEventArgs(bool KeyMode)
        {
            m_bKeyMode = KeyMode;
        }
        private bool m_bKeyMode;
        public bool KeyMode
        {
            get { return m_bKeyMode; }
        }
    }
    public class KeyCodeChangedEventArgs : EventArgs
    {
        public KeyCodeChangedEventArgs(string KeyCode)
        {
            m_sKeyCode = KeyCode;
        }
        private string m_sKeyCode = "";
        public string KeyCode
        {
            get { return m_sKeyCode; }
        }
    }
    public class TextModeChangedEventArgs : EventArgs 
    {
        public TextModeChangedEventArgs(bool TextMode )
        {
            m_bTextMode = TextMode;
        }
        private bool m_bTextMode;
        public bool TextMode
        {
            get { return m_bTextMode; }
        }
    }

    public class QuantitySetEventArgs : EventArgs 
    {
        public QuantitySetEventArgs(double Qty)
        {
            m_Qty = Qty;
        }
        /// <summary>
        /// The initial 1 is always replaced, since the only constructor assigns Qty.
        /// </summary>
        private double m_Qty = 1;
        public double Qty
        {
            get { return m_Qty; }
        }
    }

    public class MTypeSetEventArgs : EventArgs
    {
        public MTypeSetEventArgs(int Type)
        {
            m_Type = Type;
        }

        private int m_Type;
        public int Type
        {
            get { return m_Type; }
        }
    }

    public class ToolSelectedEventArgs : EventArgs
    {
        public ToolSelectedEventArgs(int ToolIndex)
        {
            m_nToolIndex = ToolIndex;
        }
        private int m_nToolIndex;
        public int ToolIndex
        {
            get { return m_nToolIndex; }
        }
    }

    /// <summary>
    /// An immutable name, value and type triple. Only the value getter changes what was stored.
    /// </summary>
    public class PropertyListItem
    {
        private string m_DisplayName;
        private string m_DisplayValue;
        private int m_DisplayType;

        public PropertyListItem(string DisplayName, string DisplayValue, int DisplayType)
        {
            m_DisplayName = DisplayName;
            m_DisplayValue = DisplayValue;
            m_DisplayType = DisplayType;
        }

        public int DisplayType
        {
            get { return m_DisplayType; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
        }

        public string DisplayValue
        {
            get
            {
                // Exactly "0" is shown as an empty string. Other zero spellings such as "0.0" or
                // "00" are returned unchanged.
                if (m_DisplayValue == "0") return "";
                return m_DisplayValue;
            }
        }
    }
    /// <summary>
    /// Draws a cell holding two numbers such as "5,7.5" as a zone range like "5a to 7b".
    /// </summary>
    public class CDataGridUSDAZoneColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Must be assigned before painting; a null Font makes DrawString throw, and the catch then
        /// leaves only the filled background.
        /// </summary>
        public Font Font;
        private string[] _sValues = new string[] 
        {
            "Ann",
            "Bie",
            "Con",
            "Fer",
            "Gra",
            "Gro",
            "Her",
            "Int",
            "Per",
            "Shr",
            "Suc",
            "Tre",
            "Vin",
            "Pal",
        }; 


        public CDataGridUSDAZoneColumn() : base()
        {
        }
        /// <summary>
        /// Reads the bound value for rowNum, clears the cell, and draws the formatted zone text.
        /// Parse errors are swallowed by the empty catch.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                object obj = this.GetColumnValueAtRow(source, rowNum);
                if (obj != null)
                {
                    // Filling happens before any parsing, so a later exception still leaves the
                    // cell cleared rather than showing stale pixels.
                    g.FillRectangle(backBrush, bounds);
                    string field = obj.ToString();
                    if (field.Length > 0)
                    {
                        // Only a value with exactly two parts is drawn; "5" or "5,6,7" leave the
                        // cell blank.
                        string[] zones = field.Split(new Char[] { ',' });
                        if (zones.Length == 2)
                        {
                            double startzone = double.Parse(zones[0]);
                            double endzone = double.Parse(zones[1]);
                            string zonestr = "";
                            StringBuilder builder = new StringBuilder();
                            // Example: "5,7.5" gives start 5 and end 7.5. 5.ToString() has no
                            // ".5", so it gets "a", while "7.5" gets "b". The truncated parts 5
                            // and 7 produce "5a to 7b".
                            if (startzone != endzone)
                            {
                                
                                //0a to 12b
                                string startletter = startzone.ToString();
                                string end = endzone.ToString();
                                // A half zone is detected only by the text ".5" in the number's
                                // string form; any other fraction is labelled "a".
                                startletter = startletter.IndexOf(".5") != -1 ? "b" : "a";
                                end = end.IndexOf(".5") != -1 ? "b" : "a";
                                builder.AppendFormat("{0}{1} to {2}{3}",(int)System.Math.Truncate(startzone),startletter,(int)System.Math.Truncate(endzone),end);
                                zonestr = builder.ToString();
                            }
                            else 
                            {
                                //0a,0b
                                string letter = startzone.ToString();
                                // Equal ends collapse to one zone: "6,6" gives "6a", and "6.5,6.5"
                                // gives "6b".
                                letter = letter.IndexOf(".5") != -1 ? "b" : "a";
                                builder.AppendFormat("{0}{1}", (int)System.Math.Truncate(startzone), letter);
                                zonestr = builder.ToString();
                            }
                            // Text is always drawn from the cell's top-left corner; alignToRight
                            // is not consulted.
                            g.DrawString(zonestr, Font, foreBrush, bounds.Left, bounds.Top);

                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Draws a cell holding two 1-based image numbers, such as "2,4", as two icons joined by the
    /// word "to".
    /// </summary>
    public class CDataGridExposureColumn : DataGridTextBoxColumn
    {
        public ImageList Images;
        public Font Font;

        public CDataGridExposureColumn() : base()
        {
        }
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                object obj = this.GetColumnValueAtRow(source, rowNum);
                if (obj != null)
                {
                    string field = obj.ToString();
                    string[] icons = field.Split(new Char[] { ',' });

                    g.FillRectangle(backBrush, bounds);

                    // Any part count other than two leaves only the background.
                    if (icons.Length == 2)
                    {
                        int IconBase = int.Parse(icons[0]);
                        int IconExt = int.Parse(icons[1]);

                        // The numbers are 1-based: "2,4" draws Images.Images[1], then
                        // Images.Images[3]. A 0, an out-of-range number or a null Images throws,
                        // and the catch leaves the cell blank.
                        g.DrawImage(Images.Images[IconBase - 1], bounds.Left, bounds.Top);
                        // Fixed pixel offsets put "to" 20 pixels and the second icon 35 pixels
                        // right of the cell's left edge, so they assume icons about 16 pixels
                        // wide.
                        g.DrawString("to", Font, foreBrush, bounds.Left + 20, bounds.Top);
                        g.DrawImage(Images.Images[IconExt - 1], bounds.Left + 35, bounds.Top);
                    }
                }
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Shows a supplier id either as a name looked up in itemdata or, with no dictionary, as the
    /// raw value after a "Supplier:" prefix.
    /// </summary>
    public class CDataGridSupplierColumn : DataGridTextBoxColumn
    {
        public Font Font;
        public Dictionary<int, string> itemdata;

        public CDataGridSupplierColumn() : base()
        {
        }
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                object obj = this.GetColumnValueAtRow(source, rowNum);
                if (obj != null)
                {
                    string field = obj.ToString();
                    g.FillRectangle(backBrush, bounds);
                    // When itemdata is set, the value must parse as an int and be a key. A
                    // non-numeric value or a missing id throws, and the cell stays blank.
                    if (itemdata != null)
                    {
                        int id = int.Parse(field);
                        string name = itemdata[id];

                        g.DrawString(name, Font, foreBrush, bounds.Left, bounds.Top);
                    }
                    else if (field.Length > 0)
                    {
                        // This fallback runs only when itemdata is null; an empty value draws
                        // nothing.
                        g.DrawString("Supplier:" + field, Font, foreBrush, bounds.Left, bounds.Top);
                    }
                }
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Draws a comma-separated list of 1-based image numbers, such as "1,3,5", as a row of 16×16
    /// icons.
    /// </summary>
    public class CDataGridFoliageColorColumn : DataGridTextBoxColumn
    {
        public ImageList Images;
        public Font Font;

        public CDataGridFoliageColorColumn()
            : base()
        {
        }
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                object obj = this.GetColumnValueAtRow(source, rowNum);

                // The bound value must be a string. Another type throws InvalidCastException, and
                // a null value makes Split throw; both end in the catch below.
                string field = (string)obj;

                int nCurrentLeft = bounds.Left;

                g.FillRectangle(backBrush, bounds);

                string[] colors = field.Split(new Char[] { ',' });
                if (colors.Length > 0)
                {
                    for (int i = 0; i < colors.Length; i++)
                    {
                        // Each entry is parsed and shifted down by one, so "3" draws
                        // Images.Images[2]. One bad entry aborts the loop, and icons drawn before
                        // it are cleared by the catch.
                        int nID = int.Parse(colors[i]);
                        g.DrawImage(Images.Images[nID - 1], nCurrentLeft, bounds.Top, 16, 16);
                        // Icons advance 10 pixels but are drawn 16 wide, so each one overlaps the
                        // previous one by 6 pixels. For "1,3,5" they start at left, left+10 and
                        // left+20.
                        nCurrentLeft += 10;
                    }
                }
                else
                {
                    g.DrawString("error", Font, foreBrush, bounds.Left, bounds.Top);
                }
            }
            catch
            {
                // Refills the whole cell on any failure, wiping icons already drawn in this call,
                // so a partly bad list shows as an empty cell.
                g.FillRectangle(backBrush, bounds);
            }
        }
    }
}
