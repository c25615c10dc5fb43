namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the the labeling form when the KeyModeChanged event is raised
	/// </summary>
	public class KeyModeChangedEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>set to true if key mode is active</summary>
		private bool m_bKeyMode;
		#endregion

		/// <summary>
		/// Carries only the new state. Handlers receive no previous value to compare against.
		/// </summary>
		public KeyModeChangedEventArgs(bool KeyMode)
		{
			m_bKeyMode=KeyMode;
		}

		#region Properties
		public bool KeyMode
		{
			get
			{
				return m_bKeyMode;
			}
		}
		#endregion
	}
}
