/*
 * Picks the designer's resize rule for a component from its Analog and LockSquaredExtent
 * properties, which are read by name through TypeDescriptor; if either is missing or reading
 * fails, sizing stays free.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Siemens.Welrator.Hmi.Utah.GraphX.Design.Services;

namespace Siemens.Welrator.Hmi.Utah.GraphX.Design
{
	public class GraphicClockDesigner : ScreenItemViewDesigner
	{
		#region ------- public -------

		///<summary>
		/// overriden base class method. 
		///</summary>
		public override SizingRules SizingRules
		{
			get
			{
				try
				{
					// Passing true skips any custom type descriptor, so the reflected properties
					// are read.
					PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(base.Component, true);
					// check properties
					PropertyDescriptor descriptorAnalog = collection["Analog"];
					PropertyDescriptor descriptorLockSquaredExtent = collection["LockSquaredExtent"];

					// default values for properties
					bool isAnalog = false;
					bool isLockSquaredExtentOn = false;

					// A missing descriptor or a non-bool value leaves the flag false instead of
					// throwing.
					if (descriptorAnalog != null && descriptorAnalog.GetValue(base.Component) is bool && (bool)descriptorAnalog.GetValue(base.Component))
					{
						isAnalog = true;
					}

					if (descriptorLockSquaredExtent != null && descriptorLockSquaredExtent.GetValue(base.Component) is bool && (bool)descriptorLockSquaredExtent.GetValue(base.Component))
					{
						isLockSquaredExtentOn = true;
					}
					
					// decide which SizingRules to be used depending on properties
					if (isLockSquaredExtentOn)
					{						
						// Only both flags on gives BoundToImageRatio; Analog true with the lock
						// off, or the lock on with Analog false, falls through to Free.
						if (isAnalog)
						{
							return SizingRules.BoundToImageRatio;
						}						
					}

					return SizingRules.Free;
				}
				catch ( Exception ex )
				{
					// Out-of-memory is rethrown; every other failure yields Free.
					if ( ex is OutOfMemoryException )
					{
						throw;
					}

					return SizingRules.Free;
				}
			}
		}
		#endregion ------- public -------
	}
}
