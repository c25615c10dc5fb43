namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the labeling form when the MTypeSetEvent event is raised
	/// </summary>
	public class MTypeSetEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>
		/// The constructor always replaces this 0. No range check is applied.
		/// </summary>
		private int m_Type=0;
		
		#endregion

		public MTypeSetEventArgs(int Type)
		{
			m_Type=Type;
		}

		#region Properties
		public int Type
		{
			get
			{
				return m_Type;
			}
		}
		#endregion
	}
}
