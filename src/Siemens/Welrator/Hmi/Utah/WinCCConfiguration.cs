using System;
using System.Reflection;

namespace Siemens.Welrator.Hmi.Utah
{
	/// <summary>
	/// configuration settings
	/// </summary>
	internal static class WinCCConfiguration
	{
		#region ------- public -------

		/// <summary>
		/// Marker string for the WinCC flexible version type; a public constant, so assemblies
		/// compiled against it keep the value they were built with until they are rebuilt.
		/// </summary>
		public const string VersionTypeWinCCFlexible = "V";

		#endregion
		#region ------- private -------

		/// <summary>
		/// name under which WinCC flexible is known to the registry 
		/// </summary>
		private const string versionIndependentName = "WELRATOR WinCC flexible";

		/// <summary>
		/// name key of WinCC flexible installation
		/// </summary>
		private const string registryKeyNameWinCCFlexible = "WinCC flexible 2008";

		/// <summary>
		/// name key of WinCC flexible Version Independent registry key
		/// </summary>
		private const string registryKeyNameWinCCFlexibleVersionIndependent = "WELRATOR WinCC flexible";

		/// <summary>
		/// name key of WinCC flexible Micro installation
		/// </summary>
		private const string registryKeyNameWinCCFlexibleMicro = "WinCC flexible 2008 Micro";

		/// <summary>
		/// copy right information
		/// </summary>
		private const string copyRight = "Copyright © 2004-2011, Siemens AG. All rights reserved.";

		/// <summary>
		/// name of the key containing information about the product installation
		/// contains subkeys for the installed projectware 
		/// </summary>
		private const string registryKeyAutSW = @"AutSW";

		/// <summary>
		/// name of the subfolder containing the caches
		/// </summary>
		private const string nameOfCacheFolder = @"Caches";

		/// <summary>
		/// name of the key for STEP 7 data
		/// </summary>
		private const string step7SubKey = "STEP7";

		/// <summary>
		/// name of the entry containing the STEP7 version information
		/// </summary>
		private const string step7VersionEntry = "STEP7_Version";

		/// <summary>
		/// Public const, so callers bake "V1.4" in at compile time; changing it here does not reach
		/// assemblies that are not rebuilt.
		/// </summary>
		public const string RegProductDefaultVersion = "V1.4";

		/// <summary>
		/// installation folder in the registry
		/// </summary>
		private static string registrySiemensFolder = @"SOFTWARE\SIEMENS";

		/// <summary>
		/// Static field initialisers run in textual order, but this one calls a property that reads
		/// only registrySiemensFolder and a const. The property is evaluated when this line runs,
		/// so registrySiemensFolder must already be set by then. The same holds for the Trace,
		/// Assemblies and program paths below.
		/// </summary>
		public static string RegKeyCurrentUserLanguageSettings = RegistryKeyPathWinCCFlexibleVersionIndependent + @"\1.4\LanguageSettings";

		/// <summary>
		/// In the registry value with this name is stored the user's
		/// selected language for the WinCC product. 
		/// </summary>
		public static string RegValCurrentUserLanguage = "UserDefinedLanguage";

		/// <summary>
		/// In the registry value with this name is stored the user's
		/// selected language for the WinCC product. 
		/// This applies to an integrated wincc
		/// </summary>
		public static string RegValCurrentUserLanguageStep7Integrated = "UserDefinedLanguageStep7Integrated"; 
		
		/// <summary>
		/// In the registry value with this name is stored, whether the user's setting 
		/// for product language shall be honored or ignored. 
		/// 
		/// if the value is 0 or the value doesn't exist 
		///	Language is not explicitly selected. The language to 
		///	be loaded has to be looked up from another application 
		///	- if it is running. If this is not the case, from 
		///	in RegValCurrentUserLanguage
		/// if the value is != 0
	    ///	Use the language as it is. Don't take any settings 
	    ///	from other applications, but use the information 
		///	in RegValCurrentUserLanguage
		/// </summary>
		public static string RegValCurrentUserExplicitSetLanguageStandAlone = "UserExplicitSetLanguageStandalone";
		
		/// <summary>
		/// In the registry value with this name is stored the wincc version
		/// that has been started last.
		/// </summary>
		public static string RegValCurrentUserLastEdition = "LastEdition";

		/// <summary>
		/// Key path 
		/// (the LocalMachine prefix is not required here - but is used when starting an app
		///  - but the path here looks redundant anyway)
		/// </summary>
		public static string RegKeyLocalMachineWinCCflexible2007 = RegistryKeyPathWinCCFlexibleAutSW;

		/// <summary>
		/// Within this registry value of the hkey_loal_machine key is store the
		/// set of languages installed for WinCC flexible.
		/// </summary>
		public static string RegValLocalMachineInstalledLanguages = "InstalledLanguages";

		/// <summary>
		/// This value contains the language with which an application
		/// shall be started by default, after a setup for WinCC flexible
		/// has been executed.
		/// </summary>
		public static string RegValLocalMachineStartLanguage = "StartLanguage";
		
		/// <summary>
		/// This value contains the kind of WinWCC flexible installation
		/// produces by the setup. "Micro" or "Standard"
		/// </summary>
		public static string RegValLocalMachineEdition = "EditionSelection";

		/// <summary>
		/// This value contains the feedback from the setup back to the
		/// WinCC flexible software whether the installation was executed
		/// successfully or not.
		/// </summary>
		public static string RegValLocalMachineInstallationStatus = "InstallationStatus";

		/// <summary>
		/// If this value has value 1 this indicates that the online help
		/// is installed.
		/// </summary>
		public static string RegValLocalMachineOnlineHelpInstallationStatus = "Help";

		/// <summary>
		/// If this value has value 1 this indicates that ProAgent
		/// is installed.
		/// </summary>
		public static string RegValLocalMachineProAgentInstallationStatus = "ProAgent";

		/// <summary>
		/// Display text, kept separate from the registry value name above even though both are
		/// "ProAgent" today, so either can change alone.
		/// </summary>
		public static string ProAgentDisplayName = "ProAgent";
		
		#endregion
		#region ------- private -------

		/// <summary>
		/// Example: "SOFTWARE\SIEMENS\WELRATOR WinCC flexible\1.4\Trace". The "1.4" is written out
		/// here and does not follow RegProductDefaultVersion.
		/// </summary>
		private static string regKeyTraceRegistryPath = RegistryKeyPathWinCCFlexibleVersionIndependent + @"\1.4\Trace";

		/// <summary>
		/// Built from the same literal pieces as the trace path with "\Assemblies" appended, so
		/// changing one path does not move the other.
		/// </summary>
		private static string regKeyAssembliesRegistryPath = RegistryKeyPathWinCCFlexibleVersionIndependent + @"\1.4\Trace" + @"\Assemblies";

		/// <summary>
		/// Example: "SOFTWARE\SIEMENS\WELRATOR WinCC flexible\1.4"; the language-settings and trace
		/// keys above sit under this key.
		/// </summary>
		private static string regKey_UtahProgramRegistryPath = RegistryKeyPathWinCCFlexibleVersionIndependent + @"\1.4";

		/// <summary>
		/// Runs before the static constructor. GetAssemblyAttribute returns null when the executing
		/// assembly carries no AssemblyProductAttribute, and the cast then keeps that null.
		/// </summary>
		private static AssemblyProductAttribute product = (AssemblyProductAttribute)GetAssemblyAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));

		private static string winCCFlexibleCurrentVersion = null;

		#endregion
		#region construction

		/// <summary>
		/// Reads product.Product, so it throws if the assembly has no product attribute. That would
		/// surface as a TypeInitializationException on first use of any member of this class.
		/// </summary>
		static WinCCConfiguration()
		{
			winCCFlexibleCurrentVersion = product.Product;
		}

		#endregion
		#region ------- public -------

		/// <summary>
		/// Returns the first custom attribute assignable to attrType, or null if none is found.
		/// Inherited attributes are not searched because of the false argument.
		/// </summary>
		private static object GetAssemblyAttribute(Assembly assembly, Type attrType)
		{
			foreach (object attr in assembly.GetCustomAttributes(false))
			{
				// IsAssignableFrom also accepts subclasses of attrType, not only exact matches.
				if (attrType.IsAssignableFrom(attr.GetType()))
				{
					return attr;
				}
			}

			return null;
		}

		public static string CopyRight
		{
			get
			{
				return copyRight;
			}
		}

		public static string VersionIndependentName
		{
			get
			{
				return versionIndependentName;
			}
		}

		public static string WinCCFlexibleCurrentVersion
		{
			get
			{
				return winCCFlexibleCurrentVersion;
			}
		}

		public static string RegistryKeyNameWinCCFlexible
		{
			get
			{
				return registryKeyNameWinCCFlexible;
			}
		}

		public static string RegistryKeyNameWinCCFlexibleMicro
		{
			get
			{
				return registryKeyNameWinCCFlexibleMicro;
			}
		}

		public static string RegistrySiemensFolder
		{
			get
			{
				return registrySiemensFolder;
			}
		}

		public static string RegistryKeyPathWinCCFlexibleAutSW
		{
			get
			{
				// Example: "SOFTWARE\SIEMENS\AutSW\WinCC flexible 2008".
				// RegKeyLocalMachineWinCCflexible2007 is copied from this value once, during type
				// initialisation.
				return registrySiemensFolder + @"\" + registryKeyAutSW + @"\" + registryKeyNameWinCCFlexible;
			}
		}

		public static string RegistryKeyPathAutSW
		{
			get
			{
				return registrySiemensFolder + @"\" + registryKeyAutSW;
			}
		}

		/// <summary>
		/// registry path to stuff that works for all versions
		/// </summary>
		public static string RegistryKeyPathWinCCFlexibleVersionIndependent
		{
			get
			{
				// Example: "SOFTWARE\SIEMENS\WELRATOR WinCC flexible". The path carries no
				// version, unlike RegistryKeyPathWinCCFlexible.
				return registrySiemensFolder + @"\" + registryKeyNameWinCCFlexibleVersionIndependent;
			}
		}

		/// <summary>
		/// registry key path to WinCC flexible's installation folder specific
		/// stuff, depends on the version.
		/// </summary>
		public static string RegistryKeyPathWinCCFlexible
		{
			get
			{
				return registrySiemensFolder + @"\" + registryKeyNameWinCCFlexible;
			}
		}

		public static string RegistryKeyPathStep7
		{
			get
			{
				// Example: "SOFTWARE\SIEMENS\STEP7". The value name to read under this key is
				// RegistryEntryStep7Version.
				return registrySiemensFolder + @"\" + step7SubKey;
			}
		}

		public static string RegistryEntryStep7Version
		{
			get
			{
				return step7VersionEntry;
			}
		}

		public static string SubFolderCaches
		{
			get
			{
				return nameOfCacheFolder;
			}
		}

		public static string RegKeyTraceRegistryPath
		{
			get { return regKeyTraceRegistryPath; }
		}

		public static string RegKeyAssembliesRegistryPath
		{
			get { return regKeyAssembliesRegistryPath; }
		}

		public static string RegKey_UtahProgramRegistryPath
		{
			get { return regKey_UtahProgramRegistryPath; }
		}

		/// <summary>
		/// the key in the appsettings which contains the WinCC edition which was 
		/// selected
		/// </summary>
		public static string AppSettingKey_Edition
		{
			get
			{
				return "Edition";
			}
		}

		/// <summary>
		/// the key in the appsettings which contains the info whether the hmi garbage collector
		/// shall run in test mode or not.
		/// </summary>
		public static string AppSettingKey_AllowHmiGarbageCollectorTest
		{
			get
			{
				return "AllowHmiGarbageCollectorTest";
			}
		}

		/// <summary>
		/// key in the appsettings to provide a new limit for the ES2RT saveOnDemand caches.
		/// The value entered for this key is the number of kilobytes in memory used in the caches.
		/// After this amount of memory is used, the caches temporarily save to disk to relieve memory.
		/// </summary>
		public static string AppSettingKey_ES2RT_SaveOnDemandThreshold
		{
			get
			{
				return "ES2RT_SaveOnDemandThreshold";
			}
		}

		public static string AppSettingKey_CBA_ComMerger
		{
			get
			{
				return "CBA.ComMerger";
			}
		}

		public static string AppSettingKey_AllowHmiObjectExplorer
		{
			get
			{
				return "AllowHmiObjectExplorer";
			}
		}

		/// <summary>
		/// Set this key in the "appSettings" node in the "Hmi.exe.config" file to "true" to allow the HmiDataAccess
		/// dump functionality.<br/>
		/// The dump functionality can be configured using further application setting values:
		/// </summary>
		public static string AppSettingKey_AllowHmiDataAccessDump
		{
			get
			{
				return "AllowHmiDataAccessDump";
			}
		}

		/// <summary>
		/// <b>boolean</b><br/>
		/// (if "true") dump details about objects that were created
		/// </summary>
		public static string AppSettingKey_HmiDataAccess_DumpObjects
		{
			get
			{
				return "HmiDataAccess.DumpObjects";
			}
		}

		/// <summary>
		/// <b>boolean</b><br/>
		/// (if "true") dump details about loaded connectors / client loaded functions / etc.
		/// </summary>
		public static string AppSettingKey_HmiDataAccess_DumpLoadedCons
		{
			get
			{
				return "HmiDataAccess.DumpLoadedCons";
			}
		}

		/// <summary>
		/// <b>boolean</b><br/>
		/// (if "true") dump details about query results (as they are received from the runtime, for example)
		/// </summary>
		public static string AppSettingKey_HmiDataAccess_DumpQueryResults
		{
			get
			{
				return "HmiDataAccess.DumpQueryResults";
			}
		}

		public static string AppSettingKey_AllowHmiObjectCollectionDump
		{
			get
			{
				return "AllowHmiObjectCollectionDump";
			}
		}

		public static string AppSettingKey_AllowEventMulticasterDump
		{
			get
			{
				return "AllowEventMulticasterDump";
			}
		}

		/// <summary>
		/// <b>boolean</b><br/>
		/// (if "true") dump details about event multicaster listeners
		/// </summary>
		public static string AppSettingKey_EventMulticaster_DumpListeners
		{
			get
			{
				return "EventMulticaster.DumpListeners";
			}
		}

		public static string AppSettingKey_BackgroundCompile_DeltaSteps
		{
			get
			{
				return "BackgroundCompile_DeltaSteps";
			}
		}

		public static string AppSettingKey_EnableSmartStart
		{
			get
			{
				return "EnableSmartStart";
			}
		}

		public static string AppSettingKey_EnableSimotionTOExtender
		{
			get
			{
				return "EnableSimotionTOExtender";
			}
		}

		public static string AppSettingKey_EnableChangeLogSilent
		{
			get
			{
				// The returned key carries a "Key" prefix that the property name lacks; config
				// files must use the returned string, not the property name.
				return "KeyEnableChangeLogSilent";
			}
		}

		public static string AppSettingKey_GMFP2
		{
			get
			{
				return "GMFP2";
			}
		}

		/// <summary>
		/// set this "loopbreaker" key in the "Hmi.exe.config" file to "true" to enable a mechanism that executes a save operation
		/// in ES2RT (the runtime loader) in parallel to the currently running load operation/cycle. This is helpful, if the runtime
		/// loader cycle needs (for any reason) longer than 0x7fffffff miliseconds to complete. In this situation the runtime
		/// loader falls into an endless loop which can be killed with the help of a save operation executed in parallel.
		/// </summary>
		public static string AppSettingKey_LoopBreakerEnabled
		{
			get
			{
				return "LoopBreakerEnabled";
			}
		}

		public static string AppSettingKey_BitmapDuplication
		{
			get
			{
				return "BitmapDuplication";
			}
		}

		/// <summary>
		/// For all projects of a given product (runtime) version you can disable the bitmap size optimization changes
		/// introduced in WELRATOR WinCC flexible 2008 SP3 for the gif/png/bmp/jpg/ico bitmaps. For this set in the "Hmi.exe.config"
		/// file the value of the corresponding key to "true". This setting disables all technological changes done for the
		/// product version the key was set (runtime settings are accessed in the Hmi.exe application for which -
		/// contrary to the designer settings - the .config file is not overridden with each installation).
		/// </summary>
		public static string AppSettingKey_DisableBitmapsToSmallestPixelFormat
		{
			get
			{
				return "DisableBitmapsToSmallestPixelFormat";
			}
		}

		/// <summary>
		/// Controls the Designer imports for new images and the WinCC flexible CreateImage interface method behaviour.
		/// In SP3 the Designer had two pasting modes: "Real size", "Fit to display". 
		/// For other import paths (by drag&drop for example) after SP3 bitmaps were converted to the target pixel format and resized to match the MaxSize 
		/// set for the HMI device for which the project was configured. The result: editor behaviour was inconsistent depending on the image transfer path.<br/>
		/// With SP4, the Designer supports an additional import mode: "no resizing". In this mode the behaviour is
		/// the same for all import methods: any bitmap is only converted to the target pixel format, not resized (MaxSize is ignored). 
		/// <br/>
		/// Set this key in the "Hmi.exe.config" file to "true" to enforce irrespective of the new "no resizing" mode
		/// (set this way until the WinCC interface is brought up to date to support this new mode programmatically) the behaviour of WinCCV7 2008 SP3:
		/// bitmaps are resized if needed to fit the MaxSize specified for the HmiDevice the project was created for
		/// (resize to fit the current display resolution for HmiDevices the project was originally created for).
		/// <br/>
		/// Set this key in the "Hmi.exe.config" file to "false" or remove this key from the config file to have bitmaps imported unchanged (only the bitmap data
		/// is saved as good as possible in the requested destination pixelformat).
		/// </summary>
		public static string AppSettingKey_NewImageMaxSizeMode
		{
			get
			{
				return "NewImageMaxSizeMode";
			}
		}

		#endregion
	}
}
