/*
 * Holds plant search results, draws a moisture range in a grid cell, and keeps grid column
 * settings that are stored as comma-separated strings in the application settings.
 * PlantSearchResult is an EventArgs object that carries one result's fields, and several of its
 * getters return "0" instead of an empty string. CDataGridMoistureColumn reads a cell value such
 * as "1,3" and draws two icons from its ImageList with the word "to" between them. ColumnSettings
 * splits five settings strings into parallel arrays when it is built. Its indexer reads and writes
 * one column across those arrays, and Save joins the arrays back into the settings properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;

namespace SSLabel
{
	#region Custom Classes

	/// <summary>
	/// Sent as event data. Both constructors fill the fields, and the "" initializers only stay in
	/// effect for CustomCategory, KitID and KitName when the shorter constructor is used.
	/// </summary>
	public class PlantSearchResult : EventArgs
	{
		//members
		private decimal _Price;
		private string _HorticopiaId = "";
		private string _OnlineId = "";
		private string _LocalId = "";
		private string _BotanicalName = "";
		private string _CommonName = "";
		private string _PlantTypes = "";
		private string _Exposure = "";
		private string _Moisture = "";
		private string _BloomColors = "";
		private string _LeafColors = "";
		private string _SunsetZones = "";
		private string _USDAZones = "";
		private string _Size = "";
		private string _KeyCode = "";
		private string _SunsetZonesVerbose = "";
		private string _Supplier = "";
		private string _CustomCategory = "";
        private string _KitID = "";
        private string _KitName = "";

		/// <summary>
		/// Leaves CustomCategory, KitID and KitName at "", so those properties return an empty
		/// string, not "0".
		/// </summary>
		public PlantSearchResult(string HorticopiaId, string OnlineId, string LocalId, string BotanicalName, 
			string CommonName, string PlantTypes, string Exposure, string Moisture, string BloomColors, 
			string LeafColors, string SunsetZones, string USDAZones, string Size, string KeyCode, string SunsetZonesVerbose, string Supplier, decimal Price)
		{
			//constructor
			_HorticopiaId = HorticopiaId;
			_OnlineId = OnlineId;
            _LocalId = LocalId;
			_BotanicalName = BotanicalName;
			_CommonName = CommonName;
			_PlantTypes = PlantTypes;
			_Exposure = Exposure;
			_Moisture = Moisture;
			_BloomColors = BloomColors;
			_LeafColors = LeafColors;
			_SunsetZones = SunsetZones;
			_SunsetZonesVerbose = SunsetZonesVerbose;
			_USDAZones = USDAZones;
			_Size = Size;
			_KeyCode = KeyCode;
			_Supplier = Supplier;
			_Price = Price;
		}

		/// <summary>
		/// Same as the shorter constructor, but also sets CustomCategory, KitID and KitName.
		/// </summary>
		public PlantSearchResult(string HorticopiaId, string OnlineId, string LocalId, string BotanicalName, 
			string CommonName, string PlantTypes, string Exposure, string Moisture, string BloomColors, 
			string LeafColors, string SunsetZones, string USDAZones, string Size, string KeyCode, string SunsetZonesVerbose, string Supplier, decimal Price, string CustomCategory, string KitID, string KitName)
		{
			//constructor
			_HorticopiaId = HorticopiaId;
			_OnlineId = OnlineId;
			_LocalId = LocalId;
			_BotanicalName = BotanicalName;
			_CommonName = CommonName;
			_PlantTypes = PlantTypes;
			_Exposure = Exposure;
			_Moisture = Moisture;
			_BloomColors = BloomColors;
			_LeafColors = LeafColors;
			_SunsetZones = SunsetZones;
			_SunsetZonesVerbose = SunsetZonesVerbose;
			_USDAZones = USDAZones;
			_Size = Size;
			_KeyCode = KeyCode;
			_Supplier = Supplier;
			_Price = Price;
            _CustomCategory = CustomCategory;
            _KitID = KitID;
            _KitName = KitName;
		}

        public string KitID
        {
            get
            {
                return _KitID;
            }
            set
            {
                _KitID = value;
            }
        }

        public string KitName
        {
            get
            {
                return _KitName;
            }
            set
            {
                _KitName = value;
            }
        }

		public string CustomCategory
		{
			get
			{
				return _CustomCategory;
			}
			set
			{
				_CustomCategory = value;
			}
		}
		/// <summary>
		/// An empty stored value comes back as "0". For example, "" gives "0" and "12" gives "12".
		/// LocalId, PlantTypes, BloomColors, LeafColors, SunsetZones, KeyCode and Size follow the
		/// same rule.
		/// </summary>
		public string HorticopiaId
		{
			get
			{
				if(_HorticopiaId.Length > 0)
				{
					return _HorticopiaId;
				}
				else
				{
					return "0";
				}
			}
			set
			{
				_HorticopiaId = value;
			}
		}
		public string LocalId
		{
			get
			{
				if(_LocalId.Length > 0)
				{
					return _LocalId;
				}
				else
                {
                    return "0";
                }
			}
			set
			{
				_LocalId = value;
			}
		}
		public string OnlineId
		{
			get
			{
				return _OnlineId;
			}
			set
			{
				_OnlineId = value;
			}
		}
		public string Supplier
		{
			get
			{
				return _Supplier;
			}
			set
			{
				_Supplier = value;
			}
		}
        public decimal Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
            }
        }
		public string BotanicalName
		{
			get
			{
				return _BotanicalName;
			}
			set
			{
				_BotanicalName = value;
			}
		}
		public string CommonName
		{
			get
			{
				return _CommonName;
			}
			set
			{
				_CommonName = value;
			}
		}
		/// <summary>
		/// The test is inverted compared with the other getters, but the result is the same: empty
		/// gives "0", anything else is returned as is.
		/// </summary>
		public string PlantTypes
		{
			get
			{
				if(_PlantTypes.Length == 0)
				{
					return "0";
				}
				else
				{
					return _PlantTypes;
				}
			}
			set
			{
				_PlantTypes = value;
			}
		}
		public string Exposure
		{
			get
			{
				return _Exposure;
			}
			set
			{
				_Exposure = value;
			}
		}
		public string Moisture
		{
			get
			{
				return _Moisture;
			}
			set
			{
				_Moisture = value;
			}
		}
		public string BloomColors
		{
			get
			{
				if(_BloomColors.Length > 0)
				{
					return _BloomColors;
				}
				else
				{
					return "0";
				}
			}
			set
			{
				_BloomColors = value;
			}
		}
		public string LeafColors
		{
			get
			{
				if(_LeafColors.Length > 0)
				{
					return _LeafColors;
				}
				else
				{
					return "0";
				}
			}
			set
			{
				_LeafColors = value;
			}
		}
		public string SunsetZones
		{
			get
			{
				if(_SunsetZones.Length > 0)
				{
					return _SunsetZones;
				}
				else
				{
					return "0";
				}
			}
			set
			{
				_SunsetZones = value;
			}
		}
        /// <summary>
        /// There is no setter, so only the constructors can give this a value.
        /// </summary>
        public string SunsetZonesVerbose
        {
            get
            {
                return _SunsetZonesVerbose;
            }
        }
        public string USDAZones
        {
            get
            {
                return _USDAZones;
            }
			set
			{
				_USDAZones = value;
			}
        }
		public string KeyCode
		{
			get
			{
				if(_KeyCode.Length > 0)
				{
					return _KeyCode;
				}
				else
				{
					return "0";
				}
			}
			set
			{
				_KeyCode = value;
			}
		}
		public string Size
		{
			get
			{
				if(_Size.Length > 0)
				{
					return _Size;
				}
				else
				{
					return "0";
				}
			}
			set
			{
				_Size = value;
			}
		}	
	}

    /// <summary>
    /// Replaces the text drawing of a grid column with two images. Images and Font must be set
    /// before the grid paints. If either is missing, the exception is caught inside Paint and the
    /// cell shows only its background.
    /// </summary>
    public class CDataGridMoistureColumn : DataGridTextBoxColumn
	{
		private string[] _sValues=new string[] {"Dry","Moist","Wet"};
		public ImageList Images;
		public Font Font;
        

		public CDataGridMoistureColumn():base()
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source,int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
            // The empty catch below hides parse errors and bad image indexes. A bad value
            // therefore leaves the cell filled but otherwise blank.
            try
            {
                // Gets the bound value for this row from the grid's CurrencyManager. A null value
                // skips all drawing, including the background fill.
                object o = GetColumnValueAtRow(source,rowNum);
                if(o != null)
                {
                    string s;
                    s= o.ToString();
                    string[] str = s.Split(new char[]{','});
                    // Filled before the value is checked, so a cell whose value is not a pair is
                    // still cleared.
                    g.FillRectangle(backBrush, bounds);
                    // Only a value with exactly two parts is drawn. Values such as "2" or "1,2,3"
                    // leave an empty cell.
                    if(str.Length == 2)
                    {
                        int firstNumber = int.Parse(str[0]);
                        int secondNumber = int.Parse(str[1]);

                        // The numbers are 1-based. "1,3" draws image 0 at the cell's left edge,
                        // "to" 20 pixels in, and image 2 at 35 pixels.
                        g.DrawImage(Images.Images[firstNumber - 1], bounds.Left, bounds.Top);
                        g.DrawString("to", Font, foreBrush, bounds.Left + 20, bounds.Top);
                        g.DrawImage(Images.Images[secondNumber - 1], bounds.Left + 35, bounds.Top);
                    }
                }
            }
            catch
            {
            }
		}
	}

	/// <summary>
	/// Settings for one grid column. ColumnState true marks the column whose title ColumnList
	/// includes.
	/// </summary>
	public class ColumnSetting
	{
		//members
		public string ColumnName;
		public string ColumnTitle;
		public int ColumnWidth;
        public int ColumnType;
        public bool ColumnState;

	}

	/// <summary>
	/// The five arrays are parallel, so index i in each of them describes the same column. Count
	/// comes from the names array alone, so any shorter array makes the indexer and Save throw
	/// IndexOutOfRangeException.
	/// </summary>
	public class ColumnSettings
	{
		//members
		string[] _ColumnNames;
		string[] _ColumnTitles;
		string[] _ColumnWidths;
        string[] _ColumnTypes;
        string[] _ColumnStates;


		/// <summary>
		/// The settings are read only here. Changes made to the settings after construction are not
		/// seen by this instance.
		/// </summary>
		public ColumnSettings()
		{
			_ColumnNames = Properties.Settings.Default.ColumnNames.Split(new char[]{','});
			_ColumnTitles = Properties.Settings.Default.ColumnTitles.Split(new char[]{','});
			_ColumnWidths = Properties.Settings.Default.ColumnWidths.Split(new char[]{','});
			_ColumnTypes = Properties.Settings.Default.ColumnTypes.Split(new char[]{','});
            _ColumnStates = Properties.Settings.Default.ColumnStates.Split(new char[] { ',' });

		}

        /// <summary>
        /// Joins the titles of the enabled columns with commas. For example, titles "A,B,C" with
        /// states "1,0,1" give "A,C". It returns "" when no column is enabled or when Count is 1 or
        /// less, even if that single column is enabled.
        /// </summary>
        public string ColumnList
        {
            get
            {
                if (Count > 1)
                {
                    StringBuilder Str = new StringBuilder();
                    for (int i = 0; i < Count; i++)
                    {
                        ColumnSetting myColumn = this[i];
                        if (myColumn.ColumnState)
                        {
                            Str.AppendFormat("{0},", myColumn.ColumnTitle);
                        }
                    }
                    
                    if (Str.Length == 0)
                    {
                        return "";
                    }
                    // Drops the trailing comma left by the last AppendFormat.
                    return Str.ToString(0, Str.Length - 1);
                }
                else
                {
                    return "";
                }
            }
        }

		public int Count
		{
			get
			{
				// Equals the array length. Splitting an empty settings string gives one empty
				// entry, so Count is never below 1.
				return _ColumnNames.GetUpperBound(0) + 1;
			}
		}

		
		/// <summary>
		/// The getter builds a new object on every call. Changing the returned object does not
		/// change the arrays, so it has to be assigned back through the setter.
		/// </summary>
		public ColumnSetting this[int pos]
		{
			get
			{
				ColumnSetting myColumnSetting = new ColumnSetting();
				myColumnSetting.ColumnName = _ColumnNames[pos];
				myColumnSetting.ColumnTitle = _ColumnTitles[pos];
				// int.Parse throws FormatException if a stored width or type is not a number.
				myColumnSetting.ColumnWidth = int.Parse(_ColumnWidths[pos]);
                myColumnSetting.ColumnType = int.Parse(_ColumnTypes[pos]);
                // Only the exact string "1" means enabled. Any other text reads as false.
                myColumnSetting.ColumnState =(_ColumnStates[pos] == "1" ? true : false);

				return myColumnSetting;
			}
			// Writes into the in-memory arrays only. Nothing reaches the settings until Save runs.
			set
			{
				_ColumnNames[pos] = value.ColumnName;
				_ColumnTitles[pos] = value.ColumnTitle;
                _ColumnTypes[pos] = value.ColumnType.ToString();
				_ColumnWidths[pos] = value.ColumnWidth.ToString();
                _ColumnStates[pos] = value.ColumnState ? "1" : "0";
			}			
		}
 
        /// <summary>
        /// Assigns the joined strings to the settings properties but does not call
        /// Settings.Default.Save() itself. A title that contains a comma splits into extra entries
        /// on the next load, which shifts every later column.
        /// </summary>
        public void Save()
        {
            StringBuilder Str= new StringBuilder();
            StringBuilder Str1= new StringBuilder();
            StringBuilder Str2= new StringBuilder();
            StringBuilder Str3= new StringBuilder();
            StringBuilder Str4= new StringBuilder();

            for (int i = 0; i < Count; i++)
            {
                Str.AppendFormat("{0},", _ColumnNames[i]);
                Str1.AppendFormat("{0},", _ColumnTitles[i]);
                Str2.AppendFormat("{0},", _ColumnWidths[i]);
                Str3.AppendFormat("{0},", _ColumnTypes[i]);
                Str4.AppendFormat("{0},", _ColumnStates[i]);
            }

            // Count is at least 1, so every builder holds at least one trailing comma, and Length
            // - 1 is never negative.
            Properties.Settings.Default.ColumnNames = Str.ToString(0, Str.Length - 1);
            Properties.Settings.Default.ColumnTitles = Str1.ToString(0, Str1.Length - 1);
            Properties.Settings.Default.ColumnWidths = Str2.ToString(0, Str2.Length - 1);
            Properties.Settings.Default.ColumnTypes = Str3.ToString(0, Str3.Length - 1);
            Properties.Settings.Default.ColumnStates = Str4.ToString(0, Str4.Length - 1);
        }
	}

	#endregion
}
