//----------------------------------------------------------------------
// This code is for enabling Trace Logging
//----------------------------------------------------------------------


using System;
using System.Diagnostics;
using System.IO;

namespace SmartCenter
{
	public static class TRACE
	{
        static BooleanSwitch traceSwitch = new BooleanSwitch("TraceFileEnabled", "Enabling of trace file", "0");

	    static TextWriterTraceListener _tr;

		static bool _isListening = false;


		public static void InitializeLogFile(string fileName)
		{
            if (traceSwitch.Enabled)
            {
                DateTime dt = System.DateTime.Now;
                // Create a trace log file in 
                // \Documents and Settings\All Users\Application Data\MellaDor\TouchSmart\SmartCenter 2.0
                string folder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                folder += @"\MellaDor\TouchSmart\SmartCenter 2.0";
                // Does the folder exist yet?
                if (!System.IO.Directory.Exists(folder))
                {
                    // create SmartCenter folder
                    System.IO.Directory.CreateDirectory(folder);
                }
                string user = Environment.UserName;
                // The HHmmss pattern uses a 24-hour clock, so runs at 09:15:30 and 21:15:30 get
                // separate files.
                string tempLogFile = folder + "\\" + fileName + "_" + dt.ToString("HHmmss") + "_" + user + ".log.txt";

                _tr = new TextWriterTraceListener(tempLogFile);
                // AutoFlush writes each entry straight to disk so the log survives an abrupt exit.
                Trace.AutoFlush = true;
                Trace.IndentSize = 3;
                Trace.Indent();
                // Added to the shared Trace listeners, so every Trace call in the process goes to
                // this file.
                Trace.Listeners.Add(_tr);
                _isListening = true;
            }
		}

		public static void CloseLogFile()
		{
			// Guarded by the flag so calling this when logging was never enabled, or twice, does
			// nothing.
			if (_isListening)
			{
				Trace.Listeners.Remove(_tr);
				_tr.Close();
				_isListening = false;
			}
		}
	}
}
