/*
 * Runtime support for a compiled program. It holds module start and finish hooks, message
 * localisation, console setup, whitespace-delimited token reading, and a reflection-based
 * formatter that turns any value into text. __InitModule sets the culture, the current IOSystem
 * and the input/output Text objects, and read_lexem reads through that IOSystem, so initialisation
 * has to come first. StructuredObjectToString chooses a branch by runtime type and recurses
 * through collections, arrays (via ArrNToString) and public members, asking RedefinedToString
 * whether a type's own ToString should be used instead. The clock namespace holds fixed-size
 * wrappers over arrays of Windows Forms items, ints and strings, each keeping its elements in
 * NullBasedArray; PABCSystem.IOSystem is the reader contract that the token reader calls.
 */
using System;
using System.Reflection;

namespace PABCSystem_implementation______
{
	// Класс PABCSystem_implementation______.PABCSystem_implementation______
	
	
	public class PABCSystem_implementation______
	{
		/// <summary>
		/// Filled by __InitModule with a fresh NumberFormatInfo whose group separator is "."; stays
		/// null until then.
		/// </summary>
		public static System.Globalization.NumberFormatInfo NumberFormat = null;
		/// <summary>
		/// Set to DateTime.Now during __InitModule, so before that it holds DateTime's default
		/// value.
		/// </summary>
		public static DateTime StartTime = new DateTime();
		/// <summary>
		/// Caps how many items StructuredObjectToString writes from an enumerable before it adds
		/// ",...".
		/// </summary>
		public const Int32 nmax = 100;
		/// <summary>
		/// Nesting depth beyond which StructuredObjectToString writes "(....)" instead of an
		/// object's members, which ends recursion through deep or cyclic object graphs.
		/// </summary>
		public const Int32 nmax1 = 30;
		/// <summary>
		/// Caps how many items ArrNToString writes per array dimension.
		/// </summary>
		public const Int32 ElementLimit = 100;
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint="AllocConsole", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern uint WINAPI_AllocConsole() ;
		/// <summary>
		/// Picks one language from a message holding two texts split by "!!": the second part when
		/// the locale is "en" and a second part exists, otherwise the first part. For example
		/// "A!!B" gives "B" under "en" and "A" under "ru"; a message with no "!!" always comes back
		/// whole.
		/// </summary>
		public static String GetTranslation(String message)
		{
			string transl = "";
			string locale = GetCurrentLocale();
			var mas = message.Split(new string[] {"!!"}, StringSplitOptions.None);
			if (locale == "en" && mas.Length > 1)
				transl = mas[1];
			else
				transl = mas[0];
			return transl;
		}
		
		/// <summary>
		/// Reads the "locale" key from the shared config dictionary and falls back to "ru" when the
		/// key is absent. If the stored value is not a string, the "as" cast yields null.
		/// </summary>
		public static String GetCurrentLocale()
		{
			string locale = "";
			object lobj;
			if(PABCSystem.PABCSystem.__CONFIG__.TryGetValue("locale", out lobj)) locale = lobj as string; else locale = "ru";
			return locale;
		}
		
		/// <summary>
		/// Uses reflection to fetch the storage array of a wrapper such as the clock array classes.
		/// Returns null when the runtime type has no public field of that name.
		/// </summary>
		public static System.Array GetNullBasedArray(System.Object arr)
		{
			var f = arr.GetType().GetField("NullBasedArray");
			if (f != null) return (System.Array)f.GetValue(arr);
			return null;
		}
		
		/// <summary>
		/// Boxes integer values as the smallest of int, long or the original type that holds them
		/// without loss. Enums pass through unchanged, and so does any non-integer type.
		/// </summary>
		public static Object convert_elem(Object obj)
		{
			var t = obj.GetType();
			if (t.IsEnum) return obj;
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.SByte:
				case TypeCode.Byte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
					return Convert.ToInt32(obj);
				case TypeCode.UInt32:
					// A uint above Int32.MaxValue moves up to long; 3000000000u becomes a long,
					// and 5u becomes an int.
					var u = (uint)obj;
					return u > Int32.MaxValue ? Convert.ToInt64(obj) : (int)u;
				case TypeCode.Int64:
					var l = (long)obj;
					return l > Int32.MaxValue || l < Int32.MinValue ? obj : (int)l;
				case TypeCode.UInt64:
					// ulong is tested in two steps: 5 becomes an int, 3000000000 becomes a long,
					// and anything above Int64.MaxValue stays a boxed ulong.
					var ul = (ulong)obj;
					return ul > Int32.MaxValue ? ul > Int64.MaxValue ? obj : (long)ul : (int)ul;
			}
			return obj;
		}
		
		public static void RunModuleInit() {__InitModule();}

		/// <summary>
		/// Order matters: the encoding, arguments and IOSystem come first, then the cultures, the
		/// timing start and the Text objects that later I/O uses.
		/// </summary>
		public static void __InitModule()
		{
			PABCSystem.PABCSystem.DefaultEncoding = System.Text.Encoding.GetEncoding(1251);
			var args = System.Environment.GetCommandLineArgs();
			// Element 0 of GetCommandLineArgs is the program itself, so only the following entries
			// are copied; with no user arguments an empty array is stored, never null.
			if (args.Length > 1)
			{
				PABCSystem.PABCSystem.CommandLineArgs = new string[args.Length - 1];
				for (int i = 1; i < args.Length; ++i)
					PABCSystem.PABCSystem.CommandLineArgs[i - 1] = args[i];
			}
			else
				PABCSystem.PABCSystem.CommandLineArgs = new string[0];
			PABCSystem.PABCSystem.CurrentIOSystem = new PABCSystem.IOStandardSystem();
			object o;
			string CurrentUICulture = "ru-RU";
			// The UI culture comes from the "full_locale" config entry, with "ru-RU" as the
			// default; a value that is not a known culture name makes GetCultureInfo throw.
			if (PABCSystem.PABCSystem.__CONFIG__.TryGetValue("full_locale", out o)) CurrentUICulture = (string)o;
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(CurrentUICulture);
			NumberFormat = new System.Globalization.NumberFormatInfo();
			NumberFormat.NumberGroupSeparator = ".";
			// Formatting culture is fixed to en-US regardless of the UI culture, so numbers print
			// with "." as the decimal separator.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			StartTime = DateTime.Now;
			PABCSystem.PABCSystem.output = new PABCSystem.Text();
			PABCSystem.PABCSystem.input = new PABCSystem.Text();
			// On Unix or macOS the default trace listener is switched to show assertion UI.
			if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) //para mono
				foreach (var trc in System.Diagnostics.Trace.Listeners)
				{
					if (trc is System.Diagnostics.DefaultTraceListener)
						(trc as System.Diagnostics.DefaultTraceListener).AssertUiEnabled = true;
				}
		}
public static void RunModuleFinalize() {PABCSystem.PABCSystem.__FinalizeModule__();}

		/// <summary>
		/// Formats a value with invariant number formatting and wraps chars and strings in single
		/// quotes, so 'x' and "ab" print as 'x' and 'ab' while 42 prints as 42. A null argument
		/// throws at GetType.
		/// </summary>
		public static string FormatStr(Object obj)
		{
			var s_format = "{0}";
			string result = "";
			if (obj.GetType() == typeof(char) || obj.GetType() == typeof(string))
				result = "\'" + string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, s_format, new[]{obj}) + "\'";
			else
				result = string.Format(System.Globalization.NumberFormatInfo.InvariantInfo, s_format, new[]{obj});
			return result;
		}
		[System.Security.SecuritySafeCritical]
		public static void AllocConsole()
		{
			// A console is created only for a non-console program on a non-Unix platform whose I/O
			// is not redirected. console_alloc is set to true in every case, whether or not a
			// console was created.
			if (!PABCSystem.PABCSystem.IsConsoleApplication && Environment.OSVersion.Platform != PlatformID.Unix && System.AppDomain.CurrentDomain.GetData("_RedirectIO_SpecialArgs") == null)
				WINAPI_AllocConsole();
			console_alloc = true;
		}
		/// <summary>
		/// Reads one whitespace-separated token through the current IOSystem. Leading whitespace is
		/// consumed with read_symbol. Characters are then appended while peek shows the next one is
		/// neither whitespace nor char.MaxValue; a peek result of -1 cast to char equals
		/// char.MaxValue, so that value also ends the token.
		/// </summary>
		public static string read_lexem()
		{
			string result = "";
			char c;
			do
			{
				
				c = PABCSystem.PABCSystem.CurrentIOSystem.read_symbol();
			} while (char.IsWhiteSpace(c));
			var sb = new System.Text.StringBuilder();
			do
			{
				sb.Append(c);
				// peek is checked before read_symbol so the whitespace that ends the token stays
				// unread for the next call.
				c = (char)PABCSystem.PABCSystem.CurrentIOSystem.peek();
				if (char.IsWhiteSpace(c) || c == char.MaxValue) break;
				
				c = PABCSystem.PABCSystem.CurrentIOSystem.read_symbol();
			} while (true);
			result = sb.ToString();
			return result;
		}

		/// <summary>
		/// Redirection is signalled by the "_RedirectIO_SpecialArgs" entry in the current
		/// AppDomain's data, the same test AllocConsole uses.
		/// </summary>
		public static bool IsRedirectedIO()
		{
			return System.AppDomain.CurrentDomain.GetData("_RedirectIO_SpecialArgs") != null;
		}
		
		/// <summary>
		/// Renders any value as text; n is the nesting depth checked against nmax1. Branch order
		/// matters: Double, Single and Decimal are tested before the general primitive branch so
		/// they get "." decimals. Arrays are tested before IEnumerable so each dimension keeps its
		/// own brackets. IEnumerable comes before the NullBasedArray test, so wrappers that are
		/// enumerable, like the clock classes, are printed as lists.
		/// </summary>
		public static unsafe string StructuredObjectToString(Object o, int n=0)
		{
			var result = "";
			if (o == null)
				result = "nil";
			else if (o is System.Reflection.Pointer)
				result = PABCSystem.PABCSystem.PointerToString(System.Reflection.Pointer.Unbox(o));
			else if (o.GetType() == typeof(Double) || o.GetType() == typeof(Decimal) || o.GetType() == typeof(Single))
				result = FormatFloatNumber(o.ToString());
			else if (o.GetType() == typeof(System.Numerics.Complex))
			{
				var c = (System.Numerics.Complex)o;
				// Complex numbers print as "(re,im)", each part going through the float branch,
				// e.g. "(1.5,-2)".
				result = "(" + StructuredObjectToString(c.Real)+ "," + StructuredObjectToString(c.Imaginary) + ")";
			}
			else if (o.GetType().IsPrimitive || o.GetType() == typeof(String))
				result = o.ToString();
			else if (o is Array)
			{
				var arr = (o as Array);
				result = ArrNToString(arr, new int[arr.Rank], 0);
			}
			else if (o is System.Collections.IEnumerable)
			{
				var sb = new System.Text.StringBuilder();
				var enmb = (o as System.Collections.IEnumerable).GetEnumerator();
				// Dictionaries and sets are detected by generic type name, or by TypedSet, and are
				// wrapped in braces; every other enumerable uses square brackets. A dictionary's
				// items are KeyValuePairs, which fall through to the member-listing branch below.
				var is_enumerable = o.GetType().Name.Equals("Dictionary`2") || o.GetType().Name.Equals("SortedDictionary`2") || o.GetType() == typeof(PABCSystem.TypedSet) || o.GetType().Name.Equals("HashSet`1") || o.GetType().Name.Equals("SortedSet`1");
				if (is_enumerable)
					sb.Append('{');
				else
					sb.Append('[');
				if (enmb.MoveNext())
				{
					sb.Append(StructuredObjectToString(enmb.Current, n+1));
					Int32 i = 1;
					// The count is checked before MoveNext, so reading stops after nmax (100)
					// elements have been written.
					while(i < nmax && enmb.MoveNext())
					{
						sb.Append(',');
						sb.Append(StructuredObjectToString(enmb.Current, n+1));
						i++;
					}
					// The ",..." marker is added when an element is left after nmax.
					if (i >= nmax && enmb.MoveNext())
						sb.Append(",...");
				}
				if (is_enumerable)
					sb.Append('}');
				else
					sb.Append(']');
				result = sb.ToString();
			}
			else if (o.GetType().GetField("NullBasedArray") != null)
			{
				// Types that are not enumerable but carry a NullBasedArray field are printed as
				// that inner array.
				var f = o.GetType().GetField("NullBasedArray");
				result = StructuredObjectToString(f.GetValue(o));
			}
			else
			{				
				// A type's own ToString is used only when it is virtual, i.e. an override. Tuples
				// and KeyValuePairs are always listed by members instead.
				var mi = RedefinedToString(o);
				var isTuple = o.GetType().FullName.StartsWith("System.Tuple");
				var isKeyValuePair = o.GetType().Name.StartsWith("KeyValuePair");
				if (mi != null && mi.IsVirtual && !isTuple && !isKeyValuePair)
					result = o.ToString();
				else
				{
					var type = o.GetType();
					var sb = new System.Text.StringBuilder();
					sb.Append('(');
					// Past depth nmax1 (30) only "(....)" is written, which stops unbounded
					// recursion.
					if (n > nmax1)
						sb.Append("....");
					else
						while (type != typeof(Object))
					{
						var fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
						var props = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
						
						// Each member is inserted at position 1, just after "(". Looping backwards
						// keeps declaration order within a group. Inserting props after fields
						// puts props first, and each base type's members land in front of the
						// derived ones. For a derived class with property P and field F over a
						// base with field B, the text is "(B,P,F)".
						for (int i = fields.Length - 1; i >= 0; --i)
					{
						sb.Insert(1, StructuredObjectToString(fields[i].GetValue(o), n+1)+',');
					}
						
							for (int i = props.Length - 1; i >= 0; --i)
						{
					// Indexers are skipped because they cannot be read without arguments.
					if (props[i].GetIndexParameters().Length == 0)
								sb.Insert(1, StructuredObjectToString(props[i].GetValue(o, null), n+1)+',');
					}
						
						
						type = type.BaseType;
					}
						// Removes the trailing comma left by the last insert; with no members the
						// text is just "()".
						if (sb.Length > 1)
							sb.Length--;
						
						sb.Append(')');
					result = sb.ToString();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Turns a comma decimal separator into a dot, so "3,14" becomes "3.14"; every comma in the
		/// string is replaced.
		/// </summary>
		public static string FormatFloatNumber(string s)
		{
			string result = "";
			result = s.Replace(',','.');
			return result;
		}
		/// <summary>
		/// Recursively prints dimension i of a, reusing the shared indexes array as the current
		/// position; once i equals Rank, the element at that position is formatted. A 2×3 array
		/// prints as "[[a,b,c],[d,e,f]]", and an empty dimension prints as "[]".
		/// </summary>
		public static string ArrNToString(Array a, Int32[] indexes, Int32 i)
		{
			string result = "";
			var sb = new System.Text.StringBuilder();
			if (i == a.Rank)
			{
				sb.Append(StructuredObjectToString(a.GetValue(indexes)));
			}
			else
			{
				sb.Append('[');
				for (int j = 0, jTo = a.GetLength(i) - 1; j <= jTo; j++)	
				{
					indexes[i] = j;
					sb.Append(ArrNToString(a, indexes, i+1));
					// After the 100th item (j = 99) of a longer dimension, ",..." is written and
					// the loop stops; a dimension of exactly 100 items prints in full.
					if (j >= ElementLimit - 1 && j < a.GetLength(i) - 1)
					{
						sb.Append(",...");
						break;
					}
					if (j < a.GetLength(i) - 1)
						sb.Append(',');
				}
				sb.Append(']');
			}
			result = sb.ToString();
			return result;
		}
		/// <summary>
		/// Walks from the runtime type toward Object, looking for the first public, parameterless
		/// instance ToString declared on each level. Returns null when none is found before Object,
		/// or when the first one found is declared on ValueType, i.e. a struct that does not
		/// declare its own ToString.
		/// </summary>
		public static MethodInfo RedefinedToString(Object o)
		{
			var type = o.GetType();
			MethodInfo mi = null;
			while(type != typeof(Object))
			{
				mi = type.GetMethod("ToString", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance, null, new Type[]{}, null);
				if (mi != null)
					break;
				type = type.BaseType;
			}
			if (type == typeof(Object) || type == typeof(ValueType))
				return null;
			return mi;
		}
		/// <summary>
		/// Set by AllocConsole whether or not a console was actually allocated.
		/// </summary>
		public static bool console_alloc;
	}
}

namespace PABCExtensions
{
	public class PABCExtensions
	{
		/// <summary>
		/// Currently empty; RunExtensionsModuleInit calls it.
		/// </summary>
		public static void __InitModule()
		{
		}

	}
}

namespace PABCExtensions_implementation______
{
	public class PABCExtensions_implementation______
	{
		public static void RunExtensionsModuleInit() {PABCExtensions.PABCExtensions.__InitModule();}
	}
}

namespace Timers
{
	// Класс Timers.Timers


	public class Timers
	{
	}

}

namespace Timers_implementation______
{

	// Класс Timers_implementation______.Timers_implementation______


	public class Timers_implementation______
	{
	}
}

namespace clock
{
	public sealed partial class ToolStripMenuItemArray :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<System.Windows.Forms.ToolStripMenuItem>
	{

		/// <summary>
		/// Wraps exactly 3 slots, indexed 0 to 2 with no offset; slots start null. The same pattern
		/// is repeated in every wrapper below.
		/// </summary>
		public ToolStripMenuItemArray () 
		{ 
			this.NullBasedArray = new System.Windows.Forms.ToolStripMenuItem[3];
		}

		public ToolStripMenuItemArray Clone()
		{
			ToolStripMenuItemArray a = new ToolStripMenuItemArray();
			// Copies the 3 element references into a new wrapper, so both wrappers point to the
			// same menu items.
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal System.Windows.Forms.ToolStripMenuItem this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<System.Windows.Forms.ToolStripMenuItem> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<System.Windows.Forms.ToolStripMenuItem>)NullBasedArray).GetEnumerator();
		}

		/// <summary>
		/// Equal when all 3 slots compare equal with ==; null operands are not handled.
		/// </summary>
		public static bool operator ==(ToolStripMenuItemArray a, ToolStripMenuItemArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(ToolStripMenuItemArray a, ToolStripMenuItemArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class MenuItemArray :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<System.Windows.Forms.MenuItem>
	{

		/// <summary>
		/// Three-slot wrapper over MenuItem, built and compared the same way as
		/// ToolStripMenuItemArray.
		/// </summary>
		public MenuItemArray () 
		{ 
			this.NullBasedArray = new System.Windows.Forms.MenuItem[3];
		}

		public MenuItemArray Clone()
		{
			MenuItemArray a = new MenuItemArray();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal System.Windows.Forms.MenuItem this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<System.Windows.Forms.MenuItem> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<System.Windows.Forms.MenuItem>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(MenuItemArray a, MenuItemArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(MenuItemArray a, MenuItemArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class NumericUpDownArray :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<System.Windows.Forms.NumericUpDown>
	{

		/// <summary>
		/// Three-slot wrapper over NumericUpDown; slots start null.
		/// </summary>
		public NumericUpDownArray () 
		{ 
			this.NullBasedArray = new System.Windows.Forms.NumericUpDown[3];
		}

		public NumericUpDownArray Clone()
		{
			NumericUpDownArray a = new NumericUpDownArray();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal System.Windows.Forms.NumericUpDown this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<System.Windows.Forms.NumericUpDown> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<System.Windows.Forms.NumericUpDown>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(NumericUpDownArray a, NumericUpDownArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(NumericUpDownArray a, NumericUpDownArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class LabelArray :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<System.Windows.Forms.Label>
	{

		/// <summary>
		/// Three-slot wrapper over Label; slots start null.
		/// </summary>
		public LabelArray () 
		{ 
			this.NullBasedArray = new System.Windows.Forms.Label[3];
		}

		public LabelArray Clone()
		{
			LabelArray a = new LabelArray();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal System.Windows.Forms.Label this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<System.Windows.Forms.Label> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<System.Windows.Forms.Label>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(LabelArray a, LabelArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(LabelArray a, LabelArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class ButtonArray :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<System.Windows.Forms.Button>
	{

		/// <summary>
		/// Three-slot wrapper over Button; slots start null.
		/// </summary>
		public ButtonArray () 
		{ 
			this.NullBasedArray = new System.Windows.Forms.Button[3];
		}

		public ButtonArray Clone()
		{
			ButtonArray a = new ButtonArray();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal System.Windows.Forms.Button this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<System.Windows.Forms.Button> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<System.Windows.Forms.Button>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(ButtonArray a, ButtonArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(ButtonArray a, ButtonArray b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class ButtonGroup :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<System.Windows.Forms.Button>
	{

		/// <summary>
		/// Same layout as ButtonArray as a separate type, so the two cannot be compared with each
		/// other's operators.
		/// </summary>
		public ButtonGroup () 
		{ 
			this.NullBasedArray = new System.Windows.Forms.Button[3];
		}

		public ButtonGroup Clone()
		{
			ButtonGroup a = new ButtonGroup();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal System.Windows.Forms.Button this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<System.Windows.Forms.Button> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<System.Windows.Forms.Button>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(ButtonGroup a, ButtonGroup b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(ButtonGroup a, ButtonGroup b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class IntArray13 :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<Int32>
	{

		/// <summary>
		/// Thirteen ints, all zero at the start; == compares values slot by slot.
		/// </summary>
		public IntArray13 () 
		{ 
			this.NullBasedArray = new Int32[13];
		}

		public IntArray13 Clone()
		{
			IntArray13 a = new IntArray13();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 13);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal Int32 this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<Int32> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<Int32>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(IntArray13 a, IntArray13 b)
		{
			for (int i = 0; i < 13; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return false;
			}							
			return true;
		}

		public static bool operator !=(IntArray13 a, IntArray13 b)
		{
			for (int i = 0; i < 13; i++)
			{
				if (!(a.NullBasedArray[i] == b.NullBasedArray[i])) return true;
			}				
			return false;			
		}



	}


	public sealed partial class StringArray13 :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<String>
	{

		public StringArray13 () 
		{ 
			// Every slot starts as "" rather than null. Because the slots are strings, == and !=
			// compare text, not references.
			this.NullBasedArray = new String[13];
			for (int i = 0; i < 13; i++)
			{
				this.NullBasedArray[i] = "";
			}
		}

		public StringArray13 Clone()
		{
			// The new wrapper's "" defaults are overwritten by the copied strings.
			StringArray13 a = new StringArray13();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 13);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal String this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<String> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<String>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(StringArray13 a, StringArray13 b)
		{
			for (int i = 0; i < 13; i++)
			{
				if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
			}							
			return true;
		}

		public static bool operator !=(StringArray13 a, StringArray13 b)
		{
			for (int i = 0; i < 13; i++)
			{
				if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
			}				
			return false;			
		}



	}


	public sealed partial class StringArray3 :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<String>
	{

		public StringArray3 () 
		{ 
			// Three string slots, starting as "".
			this.NullBasedArray = new String[3];
			for (int i = 0; i < 3; i++)
			{
				this.NullBasedArray[i] = "";
			}
		}

		public StringArray3 Clone()
		{
			StringArray3 a = new StringArray3();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal String this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<String> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<String>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(StringArray3 a, StringArray3 b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
			}							
			return true;
		}

		public static bool operator !=(StringArray3 a, StringArray3 b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
			}				
			return false;			
		}



	}


	public sealed partial class StringRow3 :
		System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<String>
	{

		public StringRow3 () 
		{ 
			// Same layout as StringArray3 as a separate type.
			this.NullBasedArray = new String[3];
			for (int i = 0; i < 3; i++)
			{
				this.NullBasedArray[i] = "";
			}
		}

		public StringRow3 Clone()
		{
			StringRow3 a = new StringRow3();
			Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
			return a;
		}

		[System.Runtime.CompilerServices.IndexerName("index")]
		internal String this[int param]
		{
			get
			{
				return NullBasedArray[param - (0)];
			}
			set
			{
				NullBasedArray[param - (0)] = value;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NullBasedArray.GetEnumerator();
		}

		public System.Collections.Generic.IEnumerator<String> GetEnumerator()
		{
			return ((System.Collections.Generic.IEnumerable<String>)NullBasedArray).GetEnumerator();
		}

		public static bool operator ==(StringRow3 a, StringRow3 b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (a.NullBasedArray[i] != b.NullBasedArray[i]) return false;
			}							
			return true;
		}

		public static bool operator !=(StringRow3 a, StringRow3 b)
		{
			for (int i = 0; i < 3; i++)
			{
				if (a.NullBasedArray[i] != b.NullBasedArray[i]) return true;
			}				
			return false;			
		}



	}

}

namespace PABCSystem
{
	public interface IOSystem
	{
		/// <summary>
		/// Returns an int rather than a char so a value outside the char range can be reported;
		/// read_lexem casts it to char and treats char.MaxValue as a stop.
		/// </summary>
		Int32 peek();
		/// <summary>
		/// Consumes and returns the next character; read_lexem calls it both to skip whitespace and
		/// to take each character of a token.
		/// </summary>
		char read_symbol();
		void read(ref Int32 x);
		void read(ref Double x);
		void read(ref char x);
		void read(ref string x);
		void read(ref byte x);
		void read(ref sbyte x);
		void read(ref short x);
		void read(ref ushort x);
		void read(ref uint x);
		void read(ref long x);
		void read(ref ulong x);
		void read(ref Single x);
		void read(ref bool x);
		void readln();
		void write(Object obj);
		unsafe void write(void* p);
		void writeln();
	}
}
