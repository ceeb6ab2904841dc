using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;

using System.ComponentModel;
using System.ComponentModel.Design;

using Siemens.Welrator.Hmi.Utah.Common.Base;
using Siemens.Welrator.Hmi.Utah.Common.Interfaces;
using Siemens.Welrator.Hmi.Utah.Common.UI.UITypeEditorInPlace;
using Siemens.Welrator.Hmi.Utah.Common.UI.UITypeEditorLibrary;
using Siemens.Welrator.Hmi.Utah.GraphX.Design;
using AxDaclockLib;
using DaclockLib;

namespace Siemens.Welrator.Hmi.Utah.GraphX
{
	/// <summary>
	/// GraphX.Clock (GraphicClock) - Prototypical example of a ScreenItemView implementation for non-Microsoft ActiveX controls
	/// </summary>
	[
	ToolboxBitmap(typeof(Clock), "DAClock.SmallImage"),
	Designer(typeof(GraphicClockDesigner))
	]
	[ColorPropertyNames(BackColor="DialColor", LineColor="NeedleColor")]
	[FontPropertyName(FontPropertyName="Font")]
	[ScriptEventGroup("OCX")]
	public class Clock : GraphicControlWrapper
	{
		#region Initialize
		///<summary>
		/// constructor
		///</summary>
		public Clock()
		{
		}

		/// <summary>
		/// Provides all types of the wrapped ActiveX control
		/// </summary>
		/// <returns>Wrapped ActiveX control types</returns>
		protected override global::System.Type GetWrappedControlType()
		{
			// The wrapper creates and hosts this ActiveX type. AxClock is a cast of Control to
			// this type, so the two must stay in step.
			return typeof(AxDaclock);
		}

		/// <summary>
		/// Initialize the Screenitem after component is created
		/// </summary>
		protected override void Initialize()
		{
			// The base must create the wrapped control first. UpdateReadOnlyAttributes reads
			// Analog through AxClock.
			base.Initialize();
		
			// CP Analog / Digi:
			UpdateReadOnlyAttributes(TypeDescriptor.GetProperties(this));
		}
		#endregion
		#region Extent

		/// <summary>
		/// Width of the control in pixel
		/// </summary>
		[Category("UTAH_Layout")]
		public override int Width
		{
			get { return base.Width; }

			set 
			{
				// Before initialisation the values are applied as given, so width and height can
				// be restored independently during loading. After that, a locked extent turns any
				// width into a square of that width.
				if ( IsInitialized && LockSquaredExtent )
				{ 
					Size = new Size(value,value); 
				}
				else
				{ 
					base.Width = value;
				}
			}
		}

		/// <summary>
		/// Height of the control in pixel
		/// </summary>
		[Category("UTAH_Layout")]
		public override int Height
		{
			get { return base.Height; }

			set 
			{
				if (IsInitialized && LockSquaredExtent)
				{ 
					// Squares on the new height. Example: with the lock on, setting Height 80 on a
					// 120x100 clock gives 80x80.
					Size = new Size(value,value); 
				}
				else
				{
					base.Height = value; 
				}
			}
		}

		/// <summary>
		/// Bounds of the control in pixel
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[NotScan]
		public override global::System.Drawing.Rectangle Bounds
		{
			get { return base.Bounds; }

			set 
			{
				if ( IsInitialized && LockSquaredExtent )
				{					
					// Shrinks to the smaller side instead of growing. Example: 200x150 becomes
					// 150x150; the position is kept.
					int min = Math.Min( value.Width, value.Height );
					value.Width = min;
					value.Height = min;
				}
				base.Bounds = value;
			}
		}
		#endregion
		#region Properties

		#region Flashing

		/// <summary>
		/// Mapping of Flashing property to native OCX Flashing 
		/// </summary>
		[Category("Flashing")]
		[TypeConverter(typeof(UIEnumTypeConverter))]
		[Editor(typeof(UIEnumComboEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(FlashingType), "None")]
		public virtual FlashingType Flashing
		{
			set { Properties["Flashing"] = value; }
			// The unboxing cast throws if no FlashingType value has been stored under "Flashing".
			get { return (FlashingType)Properties["Flashing"]; }
		}

		#endregion
		#region 	

		/// <summary>
		/// Mapping of Picture property to native OCX Picture 
		/// </summary>
		[Category("General")]
		[TypeConverter(typeof(UIImageTypeConverter))]
		[Editor(typeof(UIImageBrowserEditor), typeof(UITypeEditor))]
		[HandleAs("Siemens.Welrator.Hmi.Utah.Common.Base.HmiObjectHandle")]
		[MapProperty("Picture")]
		public Image Picture
		{
			set { this.AxClock.Picture = value; }
			get { return this.AxClock.Picture; }
		}
		#endregion		
		#region Layout 
		/// <summary>
		/// Mapping of HourNeedleWidth property to native OCX HourNeedleWidth 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("HourNeedleWidth")]
		[Editor(typeof(UISpinEditorPrxLimits), typeof(UITypeEditor))]
		[DefaultValue(typeof(int), "10")]
		public int HourNeedleWidth
		{
			set { this.AxClock.HourNeedleWidth = value; }
			get { return this.AxClock.HourNeedleWidth; }
		}
		
		/// <summary>
		/// Mapping of MinuteNeedleWidth property to native OCX MinuteNeedleWidth 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("MinuteNeedleWidth")]
		[Editor(typeof(UISpinEditorPrxLimits), typeof(UITypeEditor))]
		[DefaultValue(typeof(int), "8")]
		public int MinuteNeedleWidth
		{
			set { this.AxClock.MinuteNeedleWidth = value; }
			get { return this.AxClock.MinuteNeedleWidth; }
		}
		
		/// <summary>
		/// Mapping of HourNeedleHeight property to native OCX HourNeedleHeight 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("HourNeedleHeight")]
		[Editor(typeof(UISpinEditorPrxLimits), typeof(UITypeEditor))]
		[DefaultValue(typeof(int), "50")]
		public int HourNeedleHeight
		{
			set { this.AxClock.HourNeedleHeight = value; }
			get { return this.AxClock.HourNeedleHeight; }
		}
		/// <summary>
		/// Mapping of MinuteNeedleHeight property to native OCX MinuteNeedleHeight 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("MinuteNeedleHeight")]
		[Editor(typeof(UISpinEditorPrxLimits), typeof(UITypeEditor))]
		[DefaultValue(typeof(int), "70")]
		public int MinuteNeedleHeight
		{
			set { this.AxClock.MinuteNeedleHeight = value; }
			get { return this.AxClock.MinuteNeedleHeight; }
		}
		
		/// <summary>
		/// Mapping of SecondNeedleHeight property to native OCX SecondNeedleHeight 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("SecondNeedleHeight")]
		[Editor(typeof(UISpinEditorPrxLimits), typeof(UITypeEditor))]
		[DefaultValue(typeof(int), "80")]
		public int SecondNeedleHeight
		{
			set { this.AxClock.SecondNeedleHeight = value; }
			get { return this.AxClock.SecondNeedleHeight; }
		}
		
		/// <summary>
		/// Mapping of SecondNeedleWidth property to native OCX SecondNeedleWidth 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("SecondNeedleWidth")]
		[Editor(typeof(UISpinEditorPrxLimits), typeof(UITypeEditor))]
		[DefaultValue(typeof(int), "2")]
		public int SecondNeedleWidth
		{
			set { this.AxClock.SecondNeedleWidth = value; }
			get { return this.AxClock.SecondNeedleWidth; }
		}

		/// <summary>
		/// Mapping of Analog property to native OCX Analog 
		/// </summary>
		[Category("General")]
		[MapProperty("Analog")]
		[DefaultValue(typeof(bool), "true")]		
		public bool Analog
		{
			set
			{
				// NOTE: set Ticks and LockSquaredExtent implicit in designer
				// required to get consistent codegen
				if ( !value )
				{
					// Clearing the lock first means switching to digital leaves no square
					// constraint that the serialised designer state would still carry.
					Properties["LockSquaredExtent"] = false;
				}

				this.AxClock.Analog = value;
				// Reads back from the control, not from value, so the control's accepted state
				// decides whether to square the element.
				if ( this.Analog )
				{				 
					// Update designer size
					if (Size.Width > Size.Height)
					{
						// Squares to the larger side, so an analog clock only grows. Example:
						// 120x80 becomes 120x120.
						Size = new Size(Size.Width, Size.Width);
					}
					else
					{
						Size = new Size(Size.Height, Size.Height);
					}
				}
				// Must follow the mode change, because ShowTicks and LockSquaredExtent become
				// read-only when digital.
				UpdateReadOnlyAttributes(TypeDescriptor.GetProperties(this));
			}

			get{ return this.AxClock.Analog; }
		}


		/// <summary>
		/// Mapping of Ticks property to native OCX Ticks 
		/// </summary>
		[Category("General")]
		[MapProperty("Ticks")]
		[DefaultValue(typeof(bool), "true")]
		public bool ShowTicks
		{
			set{ this.AxClock.Ticks = value; }
			get{ return this.AxClock.Ticks; }
		}
		

		/// <summary>
		/// Mapping of TicksColor property to native OCX TicksColor 
		/// </summary>
		[Category("UTAH_Appearance")]
		[MapProperty("TicksColor")]
		[TypeConverter(typeof(ColorToRGBConverter))]
		[DefaultValue(typeof(Color), "Aqua")]
		[Editor(typeof(UIColorEditor), typeof(UITypeEditor))]
		public Color TicksColor
		{
			set{ this.AxClock.TicksColor = value; }
			get{ return this.AxClock.TicksColor; }
		}
		
		/// <summary>
		/// Mapping of SquareExtent property to native OCX SquareExtent 
		/// </summary>
		[Category("UTAH_Layout")]
		[MapProperty("SquareExtent")]
		[DefaultValue(typeof(bool), "true")]
		public bool LockSquaredExtent
		{
			set { this.AxClock.SquareExtent = value; }
			get { return this.AxClock.SquareExtent; }
		}
		#endregion
		#region Appearance
		/// <summary>
		/// Mapping of BackStyle property to native OCX BackStyle 
		/// </summary>
		[Category("UTAH_Appearance")]
		[MapProperty("BackStyle", true)]
		[TypeConverter(typeof(UIEnumTypeConverter))]
		[Editor(typeof(UIEnumComboEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(ClockBackStyle), "Solid")]
		public ClockBackStyle BackFillStyle
		{
			set 
			{
				// Values outside these three cases are ignored, and the control keeps its current
				// style.
				switch ( value )
				{
					case ClockBackStyle.Solid:
						AxClock.BackStyle = enumBackStyle.enumBackSolid;
						break;
					case ClockBackStyle.Transparent:
						AxClock.BackStyle = enumBackStyle.enumBackTransparent;
						break;
					case ClockBackStyle.TranspHoursToo:
						AxClock.BackStyle = enumBackStyle.enumBackTranspHours;
						break;
				}
			}
			get
			{
				switch ( AxClock.BackStyle )
				{
					case enumBackStyle.enumBackSolid:
						return ClockBackStyle.Solid;
						
					case enumBackStyle.enumBackTransparent:
						return ClockBackStyle.Transparent;
						
					case enumBackStyle.enumBackTranspHours:
						return ClockBackStyle.TranspHoursToo;
					default:
						// Any unmapped native style is reported as Solid.
						return ClockBackStyle.Solid;
				}
			}
		}
		/// <summary>
		/// Mapping of HandFillColor property to native OCX HandFillColor 
		/// </summary>
		[MapProperty("HandFillColor")]
		[DefaultValue(typeof(Color), "Aqua")]		
		[TypeConverter(typeof(ColorToRGBConverter))]
		[Editor(typeof(UIColorEditor), typeof(UITypeEditor))]
		[Category("UTAH_Appearance")]
		public Color NeedleColor
		{
			set{ this.AxClock.HandFillColor = value; }
			get{ return this.AxClock.HandFillColor; }
		}
		
		/// <summary>
		/// Mapping of Handtype property to native OCX Handtype 
		/// </summary>
		[Category("UTAH_Appearance")]
		[MapProperty("Handtype", true)]
		[TypeConverter(typeof(UIEnumTypeConverter))]
		[Editor(typeof(UIEnumComboEditor), typeof(UITypeEditor))]
		[DefaultValue(typeof(NeedleFillStyle), "Solid")]
		public NeedleFillStyle NeedleFillStyle
		{
			set 
			{
				// Any other value leaves the native hand style unchanged.
				switch ( value )
				{
					case NeedleFillStyle.Solid:
						AxClock.Handtype = enumHandStyle.enumHandSolid;
						break;
						
					case NeedleFillStyle.Transparent:
						AxClock.Handtype = enumHandStyle.enumHandTransparent;
						break;
				}
			}
			get 
			{
				switch ( AxClock.Handtype )
				{
					case enumHandStyle.enumHandSolid:
						return NeedleFillStyle.Solid;

					case enumHandStyle.enumHandTransparent:
						return NeedleFillStyle.Transparent;
					default:
						return NeedleFillStyle.Solid;
				}
			}
		}
		
		/// <summary>
		/// Mapping of FocusRect property to native OCX FocusRect 
		/// </summary>
		[Category("UTAH_Appearance")]
		[MapProperty("FocusRect")]
		[DefaultValue(typeof(bool), "True")]
		[Browsable(false)]
		public bool ShowFocusRectangle
		{
			set{ this.AxClock.FocusRect = value; }
			get{ return this.AxClock.FocusRect; }
		}
		#endregion 
		#region	Misc 
		/// <summary>
		/// Mapping of Font property to native OCX Font 
		/// </summary>
		[Category("General")]
		[MapProperty("Font")]
		[DefaultValue(typeof(Font), "Tahoma,12")]
		[Editor(typeof(Common.UI.UITypeEditorLibrary.FontEditor), typeof(UITypeEditor))]
		[HandleAs("Siemens.Welrator.Hmi.Utah.Common.Base.HmiObjectHandle")]
		public global::System.Drawing.Font Font
		{
			set { AxClock.Font = value; }
			get { return AxClock.Font; }
		}

		/// <summary>
		/// Mapping of TabIndex property to native OCX TabIndex 
		/// </summary>
		[Category("General")]
		[Browsable(false)]
		[DefaultValue(typeof(int), "-1")]
		public override int TabIndex
		{
			set{ base.TabIndex = value; }
			get{ return base.TabIndex; }
		}

		/// <summary>
		/// Mapping of ForeColor property to native OCX ForeColor 
		/// </summary>
		[Category("UTAH_Appearance")]
		[MapProperty("ForeColor")]
		[DefaultValue(typeof(Color), "Black")]		
		[TypeConverter(typeof(ColorToRGBConverter))]
		[Editor(typeof(UIColorEditor), typeof(UITypeEditor))]
		[AnimationForeColor(true)]
		public Color NeedleBorderColor
		{
			set{ this.AxClock.ForeColor = value; }
			get{ return this.AxClock.ForeColor; }
		}
		
		/// <summary>
		/// Mapping of BackColor property to native OCX BackColor 
		/// </summary>
		[MapProperty("BackColor")]
		[DefaultValue(typeof(Color), "Silver")]
		[TypeConverter(typeof(ColorToRGBConverter))]
		[Editor(typeof(UIColorEditor), typeof(UITypeEditor))]
		[Category("UTAH_Appearance")]
		[AnimationBackColor(true)]
		public Color DialColor
		{
			set{ AxClock.BackColor = value; }
			get{ return AxClock.BackColor; }
		}
	
		/// <summary>
		/// Mapping of Enabled property to native OCX Enabled 
		/// </summary>
		[Browsable(false)]
		[DefaultValue(typeof(bool), "true")]
		[Category("Security")]
		public bool Enabled
		{
			set { Properties["Enabled"] = value; }
			// The unboxing cast throws if "Enabled" holds nothing or a non-bool.
			get { return (bool)Properties["Enabled"]; }
		}
		#endregion
		#endregion

		#region Utility
		/// <summary>
		/// Access for wrapped AxGraphic control
		/// </summary>
		private AxDaclock AxClock
		{
			get
			{
				
				// Null if the wrapped control is absent or of another type. Every mapped property
				// then throws NullReferenceException.
				return this.Control as AxDaclock; 
			}
		}

		/// <summary>
		/// Sets readonly flag according to selected mode
		/// </summary>
		/// <param name="coll">PropertyDescriptorCollection containing the properties to manage</param>
		private void UpdateReadOnlyAttributes(IDictionary coll)
		{
			// Analog reads the live control, so this must run after the control exists.
			bool digital = !Analog;

			SetReadOnly("LockSquaredExtent", digital, coll);
			SetReadOnly("ShowTicks", digital, coll);
		}

		#endregion
	}
}
