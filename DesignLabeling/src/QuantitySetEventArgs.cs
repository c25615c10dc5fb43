namespace DesignLabeling
{
	using System;

	/// <summary>
	/// this holds information returned by the labeling form when the QuantitySet event is raised
	/// </summary>
	public class QuantitySetEventArgs:EventArgs
	{

		#region Class Members
		/// <summary>
		/// The constructor always overwrites this 1.0, so Qty is exactly what was passed.
		/// </summary>
		private double m_Qty=1.0;
		
		#endregion

		public QuantitySetEventArgs(double Qty)
		{
			m_Qty=Qty;
		}

		#region Properties
		public double Qty
		{
			get
			{
				return m_Qty;
			}
		}
		#endregion
	}
}
