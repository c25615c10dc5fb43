/*
 * Carries one selected grid item's record as strings from the labeling form to event subscribers.
 * The constructor copies every value into private fields, and read-only properties return them.
 * Some getters substitute a fixed default when the stored value is empty, so subscribers see
 * "n/a", "0", "0.0" or a run of zeros instead of an empty string. Other getters pass the stored
 * value through unchanged.
 */
namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the labeling form when the ItemSelected event is raised while
	/// the ELL is in Text Mode
	/// </summary>
	public class GridItemSelectedEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>Unique ID of item selected from the Grid</summary>
		private string m_UniqueID="";
		/// <summary>
		/// These initial empty strings are always overwritten, because the only constructor assigns
		/// every field. Fields keep the raw constructor values, and defaults are applied only when
		/// read.
		/// </summary>
		private string m_ParentID="";
		private string m_CommonName="";
		private string m_BotanicalName="";
		private string m_Genus="";
		private string m_Species="";
		private string m_Cultivar="";
		private string m_Family="";
		private string m_PlantType="";
		private string m_ShortDesc="";
		private string m_PlantZone="";
		private string m_Water="";
		private string m_Exposure="";
		private string m_SoilType="";
		private string m_Maintenance="";
		private string m_BloomTime="";
		private string m_BloomColor="";
		private string m_BCC="";
		private string m_DeerResist="";
		private string m_AttrBirds="";
		private string m_AttrBflies="";
		private string m_Shape="";
		private string m_Height="";
		private string m_Width="";
		private string m_Units="";
		private string m_FoliageColor="";
		private string m_FCC="";
		private string m_PlantTexture="";
		private string m_Interest="";
		private string m_Container="";
		private string m_KitID="";
		private string m_KeyCode="";
		#endregion

		/// <summary>
		/// Arguments are stored by position, and every one is a string, so passing two of them in
		/// swapped order still compiles and only shows up as wrong data. Arguments should be
		/// non-null, because the getters that substitute defaults read Length, which throws on a
		/// null string.
		/// </summary>
		public GridItemSelectedEventArgs(string UniqueID, string ParentID, string CommonName, string BotanicalName, string Genus, string Species, string Cultivar, string Family, string PlantType, string ShortDesc, string PlantZone, string Water, string Exposure, string SoilType, string Maintenance, string BloomTime, string BloomColor, string BCC, string DeerResist, string AttrBirds, string AttrBflies, string Shape, string Height, string Width, string Units, string FoliageColor, string FCC, string PlantTexture, string Interest, string Container, string KitID, string KeyCode)
		{
			m_UniqueID=UniqueID;
			m_ParentID=ParentID;
			m_CommonName=CommonName;
			m_BotanicalName=BotanicalName;
			m_Genus=Genus;
			m_Species=Species;
			m_Cultivar=Cultivar;
			m_Family=Family;
			m_PlantType=PlantType;
			m_ShortDesc=ShortDesc;
			m_PlantZone=PlantZone;
			m_Water=Water;
			m_Exposure=Exposure;
			m_SoilType=SoilType;
			m_Maintenance=Maintenance;
			m_BloomTime=BloomTime;
			m_BloomColor=BloomColor;
			m_BCC=BCC;
			m_DeerResist=DeerResist;
			m_AttrBirds=AttrBirds;
			m_AttrBflies=AttrBflies;
			m_Shape=Shape;
			m_Height=Height;
			m_Width=Width;
			m_Units=Units;
			m_FoliageColor=FoliageColor;
			m_FCC=FCC;
			m_PlantTexture=PlantTexture;
			m_Interest=Interest;
			m_Container=Container;
			m_KitID=KitID;
			m_KeyCode=KeyCode;
		}

		#region Properties

		/// <summary>
		/// Returned exactly as given, with no default, unlike ParentID.
		/// </summary>
		public string UniqueID
		{
			get
			{
				return m_UniqueID;
			}
		}

		/// <summary>
		/// An empty value reads as "0", so "" gives "0" while "12" gives "12".
		/// </summary>
		public string ParentID
		{
			get
			{
				if(m_ParentID.Length<=0)
					return "0";
				else
					return m_ParentID;
			}
		}

		public string CommonName
		{
			get
			{
				return m_CommonName;
			}
		}

		public string BotanicalName
		{
			get
			{
				return m_BotanicalName;
			}
		}

		/// <summary>
		/// An empty value reads as "n/a". Species, Cultivar, Family, BloomColor, Units,
		/// FoliageColor and Container follow the same rule.
		/// </summary>
		public string Genus
		{
			get
			{
				if(m_Genus.Length<=0)
					return "n/a";
				else
					return m_Genus;
			}
		}

		public string Species
		{
			get
			{
				if(m_Species.Length<=0)
					return "n/a";
				else
					return m_Species;
			}
		}

		public string Cultivar
		{
			get
			{
				if(m_Cultivar.Length<=0)
					return "n/a";
				else
					return m_Cultivar;
			}
		}

		public string Family
		{
			get
			{
				if(m_Family.Length<=0)
					return "n/a";
				else
					return m_Family;
			}
		}
		
		/// <summary>
		/// Like the remaining getters with no check, an empty value is returned as an empty string.
		/// </summary>
		public string PlantType
		{
			get
			{
				return m_PlantType;
			}
		}

		public string ShortDesc
		{
			get
			{
				return m_ShortDesc;
			}
		}

		public string PlantZone
		{
			get
			{
				return m_PlantZone;
			}
		}

		public string Water
		{
			get
			{
				return m_Water;
			}
		}

		public string Exposure
		{
			get
			{
				return m_Exposure;
			}
		}

		public string SoilType
		{
			get
			{
				return m_SoilType;
			}
		}

		public string Maintenance
		{
			get
			{
				return m_Maintenance;
			}
		}

		public string BloomTime
		{
			get
			{
				return m_BloomTime;
			}
		}

		public string BloomColor
		{
			get
			{
				if(m_BloomColor.Length<=0)
					return "n/a";
				else
					return m_BloomColor;
			}
		}

		/// <summary>
		/// Returned unchanged, with no default, unlike the BloomColor getter above it.
		/// </summary>
		public string BCC
		{
			get
			{
				return m_BCC;
			}
		}

		public string DeerResist
		{
			get
			{
				return m_DeerResist;
			}
		}

		public string AttrBirds
		{
			get
			{
				return m_AttrBirds;
			}
		}

		public string AttrBflies
		{
			get
			{
				return m_AttrBflies;
			}
		}

		public string Shape
		{
			get
			{
				return m_Shape;
			}
		}

		/// <summary>
		/// An empty value reads as "0.0", so callers that parse the result as a number get zero
		/// rather than an empty string. For example, "" gives "0.0" and "2.5" gives "2.5". Width
		/// behaves the same way.
		/// </summary>
		public string Height
		{
			get
			{
				if(m_Height.Length<=0)
					return "0.0";
				else
					return m_Height;
			}
		}

		public string Width
		{
			get
			{
				if(m_Width.Length<=0)
					return "0.0";
				else
					return m_Width;
			}
		}

		public string Units
		{
			get
			{
				if(m_Units.Length<=0)
					return "n/a";
				else
					return m_Units;
			}
		}

		public string FoliageColor
		{
			get
			{
				if(m_FoliageColor.Length<=0)
					return "n/a";
				else
					return m_FoliageColor;
			}
		}

		/// <summary>
		/// Returned unchanged even when empty, whereas FoliageColor substitutes "n/a".
		/// </summary>
		public string FCC
		{
			get
			{
				return m_FCC;
			}
		}

		public string PlantTexture
		{
			get
			{
				return m_PlantTexture;
			}
		}

		/// <summary>
		/// An empty value reads as a string of twelve '0' characters, while any non-empty value,
		/// whatever its length, is returned as is.
		/// </summary>
		public string Interest
		{
			get
			{
				if(m_Interest.Length<=0)
					return "000000000000";
				else
					return m_Interest;
			}
		}

		public string Container
		{
			get
			{
				if(m_Container.Length<=0)
					return "n/a";
				else
					return m_Container;
			}
		}

		/// <summary>
		/// An empty value reads as "0", matching the ParentID default.
		/// </summary>
		public string KitID
		{
			get
			{
				if(m_KitID.Length<=0)
					return "0";
				else
					return m_KitID;
			}
		}

		/// <summary>
		/// KeyCode has no default, so an empty key code reaches subscribers as an empty string.
		/// </summary>
		public string KeyCode
		{
			get
			{
				return m_KeyCode;
			}
		}
		#endregion
	}
}
