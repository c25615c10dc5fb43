namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the the labeling form when the KeyCodeChanged event is raised
	/// </summary>
	public class KeyCodeChangedEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>currently selected key code if in key mode</summary>
		private string m_sKeyCode="";
		#endregion

		/// <summary>
		/// Stored as given. A null argument replaces the empty initial value and is returned as
		/// null.
		/// </summary>
		public KeyCodeChangedEventArgs(string KeyCode)
		{
			m_sKeyCode=KeyCode;
		}

		#region Properties
		public string KeyCode
		{
			get
			{
				return m_sKeyCode;
			}
		}
		#endregion
	}
}
