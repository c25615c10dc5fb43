namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the labeling form when the TextModedChanged is raised
	/// </summary>
	public class TextModeChangedEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>set to true if text mode is active</summary>
		private bool m_bTextMode;
		#endregion

		/// <summary>
		/// Carries only the new state. Handlers receive no previous value to compare against.
		/// </summary>
		public TextModeChangedEventArgs(bool TextMode)
		{
			m_bTextMode=TextMode;
		}

		#region Properties
		public bool TextMode
		{
			get
			{
				return m_bTextMode;
			}
		}
		#endregion
	}
}
