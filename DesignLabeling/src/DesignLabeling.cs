/*
 * Declares the shared contracts of a labeling panel, with no behavior of its own. The single-value
 * delegates match several members of the COM event interface, so a handler can be passed the same
 * values a COM client receives. Two enums pick a data source link and a label kind. The
 * data-access interface supplies lookup lists and searches for materials, kits, labor, equipment,
 * subcontractors and miscellaneous items. The sender-style handler delegates carry typed event
 * arguments for in-process subscribers.
 */
using System;
using System.Collections.Generic;
using DSErrorHandler.ErrorMessageBox;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlClient;
using System.ServiceModel;
using Panels;

namespace DesignLabeling
{
    public delegate void ItemSelectedDelegate(string EventMessage);

    public delegate void PanelLoadDelegate();

    public delegate void PanelShutdownDelegate();

    public delegate void TextModeChangedDelegate(bool bTextMode);

    public delegate void QuantitySetDelegate(double Quantity);

    public delegate void ToolSelectedDelegate(int ToolIndex);

    public delegate void PanelCloseDelegate();

    public delegate void MTypeSetDelegate(int Type);

    public delegate void IssueCLICommandDelegate(string Command);

    public delegate void ItemSelected2Delegate(
        string UniqueID, string Type, string Desc, string Units, string Qty);

    public delegate void PlaceLELabel();

    public delegate void KeyCodeChangedDelegate(string KeyCode);

    public delegate void KeyModeChangedDelegate(bool bKeyMode);

    /// <summary>
    /// None is listed first, so it holds the value 0 and is what an unset field of this type holds.
    /// </summary>
    public enum DataSourceLinkType
    {
        None,
        ManageWeb,
        LegacyQuoteManage
    };

    /// <summary>
    /// DesignLabels is 0, so it is the default label kind when none is assigned.
    /// </summary>
    public enum LabelType
    {
        DesignLabels,
        EstimatingLabels
    };

    /// <summary>
    /// The fixed Guid and the dispatch-only interface let late-bound COM clients find these events
    /// by DispId. Changing the Guid or any DispId changes what already-built clients bind to.
    /// </summary>
    [Guid("1409965A-AC3F-4243-BE3C-6E51993EA198"),
        ComVisible(true),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DESPanelEvents
    {
        /// <summary>
        /// DispIds run from 1 to 13 without repeats. The order of members in the source doesn't
        /// matter to COM, but the numbers do.
        /// </summary>
        [DispId(1)]
        void ItemSelected(string EventMessage);

        [DispId(2)]
        void AttributesClick();

        [DispId(3)]
        void PanelLoad();

        [DispId(4)]
        void PanelShutdown();

        [DispId(5)]
        void AutoCountClick();

        [DispId(6)]
        void TextModeChanged(bool TextMode);

        [DispId(7)]
        void QuantitySet(double Quantity);

        [DispId(8)]
        void ToolSelected(int ToolIndex);

        [DispId(9)]
        void PanelClose();

        [DispId(10)]
        void MTypeSet(int Type);

        [DispId(11)]
        void IssueCLICommand(string Command);

        /// <summary>
        /// Every field, including Qty, arrives as a string here, unlike QuantitySet, which passes a
        /// double.
        /// </summary>
        [DispId(12)]
        void ItemSelected2(
            string UniqueID, string Type, string Desc, string Units, string Qty);

        [DispId(13)]
        void PlaceLELabel();
    }

    /// <summary>
    /// The lookup getters take no arguments. The search methods take a text filter plus integer ids
    /// for division, category, supplier or attribute.
    /// </summary>
    public interface IEstimateLabelDA
    {
        List<ReferenceCode> GetDivisions();

        List<ReferenceCode> GetMaterialCategories();

        List<ReferenceCode> GetMaterialSuppliers();

        List<ReferenceCode> GetMaterialAttributes();

        List<ReferenceCode> GetKitCategories();

        List<MaterialListItem> SearchMaterials(
            string filter, int categoryId, int supplierId,
            bool favoritesOnly, int attributeId);
        
        List<MaterialListItem> SearchKits(
            string filter, int divisionId, int categoryId);

        /// <summary>
        /// Kit membership can be searched both ways by string id: the materials in a kit, or the
        /// kits that contain a material.
        /// </summary>
        List<MaterialListItem> SearchForMaterialsInKit(string kitId);

        List<MaterialListItem> SearchForKitsForMaterial(string materialId);

        List<LEItem> SearchLabor(string filter, int divisionId);

        List<LEItem> SearchEquipment(string filter, int divisionId);

        List<LEItem> SearchSubcontractors(
            string filter, int divisionId, int supplierId);

        List<LEItem> SearchMiscItems(string filter, int divisionId);
    }

    /// <summary>
    /// Unlike the single-value delegates above, these handlers also pass the object that raised the
    /// event.
    /// </summary>
    public delegate void IssueCLICommandEventHandler(
        object sender, string CommandText);

    public delegate void ItemSelectedEventHandler(
        object sender, MaterialListItem e);

    public delegate void PanelCloseEventHandler(
        object sender, System.EventArgs e);

    public delegate void ToolSelectedEventHandler(
        object sender, ToolSelectedEventArgs e);

    public delegate void QuantitySetEventHandler(
        object sender, QuantitySetEventArgs e);

    public delegate void TextModeChangedEventHandler(
        object sender, TextModeChangedEventArgs e);

    public delegate void KeyCodeChangedEventHandler(
        object sender, KeyCodeChangedEventArgs e);

    public delegate void MTypeSetEventHandler(
        object sender, MTypeSetEventArgs e);

    public delegate void KeyModeChangedEventHandler(
        object sender, KeyModeChangedEventArgs e);

    /// <summary>
    /// This delegate passes the whole LEItem instead of separate string fields.
    /// </summary>
    public delegate void LEItemObjSelected(LEItem item);

    public delegate void PanelLoadEventHandler(
        object sender, EventArgs e);
}
