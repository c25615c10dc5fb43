/*
 * Adapts a remote LilyData service to the estimate-labeling data interface. Each public method
 * calls the lazily created service client, turns the returned records into ReferenceCode,
 * MaterialListItem or LEItem objects, and returns them as lists. The client, the Utility settings
 * object and a unit-type lookup are each built on first use and then reused by later calls on the
 * same instance. Every search method, and GetDivisions, passes Utility.LilyUid and Utility.LilyPwd
 * along with its filter arguments. Dispose closes the client, or aborts it when closing is not
 * possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DesignLabeling.LilyData;

namespace DesignLabeling
{
	internal class ManageWebEstimateLabelDA : IEstimateLabelDA, IDisposable
	{
		/// <summary>
		/// Unit types keyed by Id. The UnitTypes property fills this on first access, and it is
		/// kept for the life of the instance, so later changes on the service side are not seen.
		/// </summary>
		private Dictionary<int, UnitType> _unitTypes;
		private Utility _util = new Utility(false);
		private LilyDataClient _client;

		#region IEstimateLabelDA

		public List<ReferenceCode> GetMaterialCategories()
		{
			var categoryList = WCFClient.GetMaterialCategories()
										.Select(category => new ReferenceCode
																{
																	Code = category.Id, 
																	Value = category.Name
																}).ToList();
			// Index 0 gets a code -1 "All Categories" entry. Three categories from the service
			// therefore produce a four-item list with the catch-all first. The kit, supplier and
			// division lists follow the same pattern.
			categoryList.Insert(0, new ReferenceCode
									{
										Code = -1, 
										Value = "All Categories"
									});
			return categoryList;
		}

		public List<ReferenceCode> GetKitCategories()
		{
			var categoryList = WCFClient.GetKitCategories()
										.Select(category => new ReferenceCode
																{
																	Code = category.Id, 
																	Value = category.Name
																}).ToList();
			categoryList.Insert(0, new ReferenceCode
									{
										Code = -1, 
										Value = "All Categories"
									});
			return categoryList;
		}

		public List<ReferenceCode> GetMaterialSuppliers()
		{
			var supplierList = WCFClient.GetSuppliers()
										.Select(supplier => new ReferenceCode
															{
																Code = supplier.Id,
																Value = supplier.Name
															}).ToList();
			supplierList.Insert(0, new ReferenceCode
									{
										Code = -1, 
										Value = "All Suppliers"
									});
			return supplierList;
		}

		/// <summary>
		/// Returns an empty list without calling the service, so callers get no attribute choices.
		/// </summary>
		public List<ReferenceCode> GetMaterialAttributes()
		{
			return new List<ReferenceCode>();
		}

		public List<ReferenceCode> GetDivisions()
		{
			var divisionList = WCFClient.GetDivisions(Utility.LilyUid, Utility.LilyPwd)
										 .ToList().Select(division => new ReferenceCode
																		{
																			Code = division.Id,
																			Value = division.Name
																		}).ToList();
			divisionList.Insert(0, new ReferenceCode
									{
										Code = -1, 
										Value = "All Divisions"
									});
			return divisionList;
		}

		public List<MaterialListItem> SearchMaterials(string filter, int categoryId, int supplierId,
			bool favoritesOnly, int attributeId
			)
		{
			// The filter, category, supplier and favorites arguments go to the service unchanged.
			// Each returned record becomes one MaterialListItem, keeping the service's order.
			var materialSupplierList = WCFClient.GetMaterials54(Utility.LilyUid, Utility.LilyPwd, filter, categoryId, 
				supplierId, favoritesOnly);
			var materialList = materialSupplierList.Select(supplier => FromMaterialSupplier(supplier));
			return materialList.ToList();
		}

		public List<MaterialListItem> SearchKits(string filter, int divisionId, int categoryId)
		{
			var kitList = WCFClient.GetKits54(Utility.LilyUid, Utility.LilyPwd, filter, categoryId, 
				divisionId);
			var materialList = kitList.Select(kit => FromKit(kit));
			return materialList.ToList();
		}

		public List<MaterialListItem> SearchForMaterialsInKit(string kitId)
		{
			// new Guid throws FormatException when kitId is not a GUID string and
			// ArgumentNullException when it is null, and it does so before any service call is
			// made.
			var kitGuid = new Guid(kitId);
			var kitItemList = WCFClient.GetMaterialsForKit54(Utility.LilyUid, Utility.LilyPwd, kitGuid);
			var materialList = kitItemList.Select(supplier => FromKitItem(supplier));
			return materialList.ToList();
		}

		public List<MaterialListItem> SearchForKitsForMaterial(string materialId)
		{
			// Same GUID parsing rule as SearchForMaterialsInKit. Each returned kit is converted by
			// FromKit, just as in SearchKits.
			var materialGuid = new Guid(materialId);
			var kitList = WCFClient.GetKitsForMaterial(Utility.LilyUid, Utility.LilyPwd, materialGuid);
			var materialList = kitList.Select(kit => FromKit(kit));
			return materialList.ToList();
		}

		public List<LEItem> SearchLabor(string filter, int divisionId)
		{
			var laborList = WCFClient.SearchLabor(Utility.LilyUid, Utility.LilyPwd, filter, divisionId)
										.Select(l => FromLabor(l));
			return laborList.ToList();
		}

		public List<LEItem> SearchEquipment(string filter, int divisionId)
		{
			var equipmentList = WCFClient.SearchEquipment(Utility.LilyUid, Utility.LilyPwd, filter, divisionId)
										.Select(e => FromEquipment(e));
			return equipmentList.ToList();
		}

		public List<LEItem> SearchSubcontractors(string filter, int divisionId, int supplierId)
		{
			var subcontractorList = WCFClient.SearchSubcontractors(Utility.LilyUid, Utility.LilyPwd, filter, divisionId, supplierId)
										.Select(s => FromSubcontractor(s));
			return subcontractorList.ToList();
		}

		public List<LEItem> SearchMiscItems(string filter, int divisionId)
		{
			var miscItemList = WCFClient.SearchMiscItems(Utility.LilyUid, Utility.LilyPwd, filter, divisionId)
										.Select(m => FromMiscItem(m));
			return miscItemList.ToList();
		}

		#endregion

		#region Converters
		/// <summary>
		/// LinkId is the string form of UniqueId, and Name fills both LinkName and Text. Quantity
		/// starts at 1 for each item.
		/// </summary>
		private MaterialListItem FromMaterialSupplier(MaterialSupplier materialSupplier)
		{
			return new MaterialListItem
					{
						Id = materialSupplier.UniqueId,
						LinkId = materialSupplier.UniqueId.ToString(),
						LinkName = materialSupplier.Name,
						Price = materialSupplier.UnitPrice,
						Text = materialSupplier.Name,
						Quantity = 1,
						LinkSrc = (int)DataSourceLinkType.ManageWeb
					}; //hard set linksrc to 1=MW - there is no linkProgramID available in the systemvariables table
		}

		/// <summary>
		/// Kits fill KitId and KitName instead of LinkId and LinkName, and they carry no price.
		/// </summary>
		private MaterialListItem FromKit(Kit kit)
		{
			return new MaterialListItem
				   {
					   Id = kit.UniqueId, 
					   KitId = kit.UniqueId.ToString(), 
					   KitName = kit.Name, 
					   Text = kit.Name, 
					   Quantity = 1,
					   LinkSrc = (int)DataSourceLinkType.ManageWeb
				   }; //hard set linksrc to 1=MW - there is no linkProgramID available in the systemvariables table
		}

		private MaterialListItem FromKitItem(KitItem kitItem)
		{
			return new MaterialListItem
					{
						Id = kitItem.ItemID,
						LinkId = kitItem.ItemID.ToString(),
						LinkName = kitItem.Name,
						Price = kitItem.UnitPrice,
						Text = kitItem.Name,
						Quantity = 1,
						LinkSrc = (int)DataSourceLinkType.ManageWeb
					}; //hard set linksrc to 1=MW - there is no linkProgramID available in the systemvariables table			
		}
		
		private LEItem FromLabor(LaborType labor)
		{
			// Searches the cached unit types for code "HR" ignoring case, so a service code "hr"
			// becomes Units "hr". If no such type exists, the literal "HR" is used instead.
			var ut = UnitTypes.Values.FirstOrDefault(u => u.Code.Equals("HR", StringComparison.InvariantCultureIgnoreCase));

			string units = ut == null ? "HR" : ut.Code;
			return new LEItem
			{
				UniqueId = labor.UniqueId.ToString(),
				Description = labor.Name,
				Type = "Labor",
				Units = units,
				Quantity = "1"
			};
		}

		private LEItem FromEquipment(Equipment equipment)
		{
			UnitType ut;
			// TryGetValue leaves ut null when the id is missing, so an equipment UnitTypeID absent
			// from the cache yields empty Units rather than an exception. Subcontractors and misc
			// items are handled the same way.
			UnitTypes.TryGetValue(equipment.UnitTypeID, out ut);
			var units = ut == null ? "" : ut.Code;
			return new LEItem
			{
				UniqueId = equipment.Id.ToString(),
				Description = equipment.Name,
				Type = "Equipment",
				Units = units,
				Quantity = "1"
			};
		}

		private LEItem FromSubcontractor(Subcontractor sub)
		{
			UnitType ut;
			UnitTypes.TryGetValue(sub.UnitTypeID, out ut);
			var units = ut == null ? "" : ut.Code;
			return new LEItem
			{
				UniqueId = sub.Id.ToString(),
				Description = sub.Name,
				Type = "Subcontractor",
				Units = units,
				Quantity = "1"
			};
		}

		private LEItem FromMiscItem(MiscItem miscItem)
		{
			UnitType ut;
			UnitTypes.TryGetValue(miscItem.UnitTypeID, out ut);
			var units = ut == null ? "" : ut.Code;
			return new LEItem
			{
				UniqueId = miscItem.Id.ToString(),
				Description = miscItem.Name,
				Type = "Misc Item",
				Units = units,
				Quantity = "1"
			};
		}
		#endregion Converters

		private Dictionary<int, UnitType> UnitTypes
		{
			get
			{
				if (_unitTypes == null)
				{
					// ToDictionary throws ArgumentException if the service returns two unit types
					// with the same Id. The Select passes the items through unchanged.
					_unitTypes = WCFClient.GetUnitTypes().Select(u => u).ToDictionary(ut => ut.Id);
				}
				return _unitTypes;
			}
		}

		private Utility Utility
		{
			get
			{
				if (_util == null)
					_util = new Utility(false);

				return _util;
			}
		}

		#region WCFClient
		private LilyDataClient WCFClient
		{
			get
			{
				// The client is created with the "basic1" endpoint name and the service URL taken
				// from Utility, and it is then reused by every later call.
				if (_client == null)
					_client = new LilyDataClient("basic1", Utility.LilyServiceUrl);

				return _client;
			}
		}
		#endregion WCFClient


		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// A faulted channel cannot be closed gracefully, so it is aborted. Otherwise
					// Close is attempted first.
					if (WCFClient.State == CommunicationState.Faulted)
						WCFClient.Abort();
					else
						WCFClient.Close();
				}
				catch (CommunicationException)
				{
					WCFClient.Abort();
				}
				catch (TimeoutException)
				{
					WCFClient.Abort();
				}
			}
		}

		/// <summary>
		/// The finalizer passes false, so it skips the block that touches the client. The client is
		/// only closed through an explicit Dispose call.
		/// </summary>
		~ManageWebEstimateLabelDA()
		{
			Dispose(false);
		}
		#endregion IDisposable
	}
}
