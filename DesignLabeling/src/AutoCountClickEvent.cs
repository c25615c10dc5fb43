namespace DesignLabeling
{
	using System;

	// Define the delegate and event handlers
	public delegate void AutoCountClickEventHandler(Object sender, EventArgs e);
	/// <summary>
	/// Parameterless companion to the handler above. It carries no sender or event data.
	/// </summary>
	public delegate void AutoCountClickDelegate();
}
