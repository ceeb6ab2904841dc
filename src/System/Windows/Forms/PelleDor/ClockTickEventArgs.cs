using System;

namespace System.Windows.Forms.PelleDor
{
	/// <summary>
	/// This class provides data of the ClockTick event.
	/// </summary>
	public class ClockTickEventArgs
	{
		DateTime tickDateTime;
		/// <summary>
		/// Indicates the current date time.
		/// </summary>
		public DateTime CurrentDateTime
		{
			get
			{
				return tickDateTime;
			}
		}

		/// <summary>
		/// This is the constructor.
		/// </summary>
		public ClockTickEventArgs()
		{
			// Captures the time at construction, so a handler sees the moment the args were built.
			tickDateTime = DateTime.Now;
		}

		/// <summary>
		/// This is the constructor.
		/// </summary>
		public ClockTickEventArgs(DateTime customDateTime)
		{
			// Used by the clock thread so the event carries the same time the hands were drawn
			// for.
			tickDateTime = customDateTime;
		}
	}

}
