/*
 * Writes tagged Debug and Error lines to a plain-text file, taking its settings from
 * log4net.config next to the executable. Those settings are read lazily, once, on the first call
 * that needs them. Info and Warn accept a message but write nothing. A write happens only when the
 * config names a file, so with no config every call is silent.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Build.Utilities ;
using System.Windows.Forms ;
using System.Xml ;

namespace DesktopConfig
{
    public static class Logger
    {
        static string LogFileName = string.Empty;
        static private Microsoft.Build.Utilities.Logger _logger = null;
        static string Header = "\r\n";
        static string Footer = "\r\n";
        static bool IsDebug = false;
        static bool readconfigfile = false;

        static private void GetConfigDetails()
        {
            // Set before parsing, so a missing or unreadable config is not retried on later calls.
            readconfigfile = true;
            if (File.Exists(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\log4net.config"))
            {
                XmlReaderSettings Config = new XmlReaderSettings();
                Config.IgnoreComments = true;
                using (XmlReader r = XmlReader.Create(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\log4net.config", Config))
                {
                    while (!r.EOF)
                    {
                        // Parses param elements as name/value pairs by position: the first
                        // attribute names the setting and the second holds its value.
                        if (r.Name == "param" && r.GetAttribute(0).ToLower() == "file")
                            LogFileName = r.GetAttribute(1);
                        if (r.Name == "param" && r.GetAttribute(0).ToLower() == "header")
                            Header = r.GetAttribute(1);
                        if (r.Name == "param" && r.GetAttribute(0).ToLower() == "footer")
                            Footer = r.GetAttribute(1);
                        // Debug output is enabled only by a level element whose first attribute
                        // value is debug, in any case.
                        if (r.Name == "level" && r.GetAttribute(0).ToLower() == "debug")
                            IsDebug = true;
                        r.Read();
                    }
                    r.Close();
                }
            }
        }

        public static bool IsDebugEnabled
        {
            get
            {
                if (!readconfigfile)
                    GetConfigDetails();
                return IsDebug;
            }
        }

        public static void Info(object msg)
        {
        }

        public static void Debug(Object msg)
        {
            if (!readconfigfile)
                GetConfigDetails();
            if (IsDebug)
            {
                string Message = "[Debug]" + msg;
                WritetoLog(Message);
            }
        }

        public static void Warn(object msg)
        {
        }

        public static void Error(string msg, Exception ex)
        {
            string Message = "[Error]";
			// In debug mode only the stack trace is appended; otherwise the exception's full text,
			// including its message, is used.
			if(IsDebugEnabled){
				Message += msg + Environment.NewLine + ex.StackTrace;
			}else{
				Message += msg + Environment.NewLine +ex;
			}
            WritetoLog(Message);
        }


        private static void WritetoLog(string Message)
        {
            try
            {
                if (!readconfigfile)
                    GetConfigDetails();

                // With no file configured, the message is dropped.
                if (!string.IsNullOrEmpty(LogFileName.Trim()))
                {
                    string Path = Process.GetCurrentProcess().MainModule.FileName;
                    // The file name is taken relative to the executable's folder.
                    Path = System.IO.Path.GetDirectoryName(Path) + "\\" + LogFileName;

                    if (!File.Exists(Path))
                    {
                        FileStream LogFile = File.Create(Path);
                        LogFile.Close();
                    }

                    StreamWriter LogWriter = File.AppendText(Path);

                    // Header and footer default to CRLF, so each entry sits between blank lines
                    // unless the config overrides them.
                    string Writeline = Header + " " + Message + " " + Footer;

                    LogWriter.WriteLine(Writeline);
                    LogWriter.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        private static void WritetoLog(Object Message)
        {
            WritetoLog(Message.ToString());
        }

    }
}
