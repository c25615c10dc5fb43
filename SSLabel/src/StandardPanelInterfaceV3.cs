/*
 * Holds one parameterless or single-value delegate per SSPanelEvents method, each with the same
 * parameter list as that COM method, so the panel can store and invoke targets matching the COM
 * event signatures.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using GarvoLio;
using DSErrorHandler;
using Panels;

namespace SSLabel
{
	public delegate void AutoCountClickDelegate();
	public delegate void ItemSelectedDelegate(string EventMessage);
	public delegate void AttributesClickedDelegate();
	public delegate void PanelLoadDelegate();
	public delegate void PanelShutdownDelegate();
	public delegate void TextModeChangedDelegate(bool bTextMode);
	public delegate void QuantitySetDelegate(double Quantity);
	public delegate void ToolSelectedDelegate(int ToolIndex);
	public delegate void PanelCloseDelegate();
	public delegate void MTypeSetDelegate(int Type);
	public delegate void KeyModeChangedDelegate(bool bKeyMode);
	public delegate void KeyCodeChangedDelegate(string KeyCode);
}
