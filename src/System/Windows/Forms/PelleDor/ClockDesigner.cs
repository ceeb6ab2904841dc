/*
 * Hides the ForeColor property from the design-time property list by removing it after the base
 * designer has done its own filtering.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace System.Windows.Forms.PelleDor 
{
	/// <summary>
	/// This designer filtered “ForeColor”.
	/// </summary>
	public class ClockDesigner : ScrollableControlDesigner
	{
		public ClockDesigner()
		{

		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);

			properties.Remove("ForeColor");
		}
	}

}
