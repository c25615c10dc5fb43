namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the the labeling form when the ToolSelected event is raised
	/// </summary>
	public class ToolSelectedEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>index of item selected in the Toolbar</summary>
		private int m_nToolIndex;
		#endregion

		/// <summary>
		/// The index is stored unchecked. Handlers must bounds-check it before indexing into the
		/// toolbar.
		/// </summary>
		public ToolSelectedEventArgs(int ToolIndex)
		{
			m_nToolIndex=ToolIndex;
		}

		#region Properties
		public int ToolIndex
		{
			get
			{
				return m_nToolIndex;
			}
		}
		#endregion
	}
}
