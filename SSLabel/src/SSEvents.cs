/*
 * Declares the event signatures that the labeling panel raises in .NET code, and the COM dispatch
 * interface that COM clients implement to receive the same notifications as plain strings, numbers
 * and flags. Each typed handler passes an EventArgs subclass, while the matching SSPanelEvents
 * method carries only the bare value. ItemSelectedEventHandler is the exception: it passes a
 * PlantSearchResult, and the COM side gets a string message.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SSLabel.LilyData;
using GarvoLio;
using DSErrorHandler;
using Panels;

namespace SSLabel
{
	#region ItemSelectedEventHandler
	public delegate void ItemSelectedEventHandler(object sender, PlantSearchResult e);
	#endregion
	#region AttributesClickedEventHandler
	public delegate void AttributesClickEventHandler(object sender, EventArgs e);
	#endregion
	#region AutoCountClickEventHandler
	public delegate void AutoCountClickEventHandler(object sender, EventArgs e);
	#endregion
	#region PanelLoadEventHandler
	public delegate void PanelLoadEventHandler(object sender, EventArgs e);
	#endregion
	#region TextModeChangedEventHandler
	public delegate void TextModeChangedEventHandler(object sender, TextModeChangedEventArgs e);
	#endregion
	#region QuantitySetEventHandler
	public delegate void QuantitySetEventHandler(object sender, QuantitySetEventArgs e);
	#endregion
	#region ToolSelectedEventHandler
	public delegate void ToolSelectedEventHandler(object sender, ToolSelectedEventArgs e);
	#endregion
	#region PanelCloseEventHandler
	public delegate void PanelCloseEventHandler(object sender, System.EventArgs e);
	#endregion
	#region MTypeSetEventHandler
	public delegate void MTypeSetEventHandler(object sender, MTypeSetEventArgs e);
	#endregion
	#region KeyModeChangedEventHandler
	public delegate void KeyModeChangedEventHandler(object sender, KeyModeChangedEventArgs e);
	#endregion
	#region KeyCodeChangedEventHandler
	public delegate void KeyCodeChangedEventHandler(object sender, KeyCodeChangedEventArgs e);
	#endregion
	#region SSPanelEvents Interface
	/// <summary>
	/// This GUID identifies the event interface to COM, so clients compiled or registered against
	/// it stop binding if it changes.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("10B8FB08-21CC-4d2f-A09B-A3813D068911")]
	public interface SSPanelEvents
	{
		/// <summary>
		/// Late-bound COM sinks call these methods by DispId number, not by name, so the numbers
		/// must stay fixed when methods are added, renamed or reordered.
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

		/// <summary>
		/// New events take the next free DispId rather than reusing one, so existing sinks keep
		/// calling the right method.
		/// </summary>
		[DispId(10)]
		void MTypeSet(int Type);
		
		[DispId(11)]
		void KeyModeChanged(bool KeyMode);
	
		[DispId(12)]
		void KeyCodeChanged(string KeyCode);
	}
	#endregion
}
