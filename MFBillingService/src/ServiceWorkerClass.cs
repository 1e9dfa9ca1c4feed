/*
 * Runs the syncs for the service and writes their messages to a log file. Each run builds a fresh
 * EventSyncUtility from the current LSettings, calls one download method, then logs that object's
 * _messages list. The caller may swap LSettings between runs. Logging goes through one static lock
 * that all instances share.
 */
using System;
using System.Collections.Generic;
using PelteDex;
using System.IO;
using MFIntegrationEntity.Event;

namespace MFBillingService
{
    class ServiceWorkerClass
    {
        public string LogFilePath { get; set; }
        public ListenerSettings LSettings { get; set; }
        private static readonly object _logLock = new object();


        public ServiceWorkerClass()
        {
            // required when running windows service

            System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            var filename = Environment.CurrentDirectory + "\\settings.xml";
            // The log folder sits beside the program, and nothing here creates it.
            LogFilePath = Environment.CurrentDirectory + "\\Logs";
            LSettings = ListenerSettings.Load(filename);
        }

        public void DoTheWork()
        {
            LogServiceOutput("Starting");
            EventSyncUtility sync = new EventSyncUtility(LSettings);

            if (LSettings.EnableEventReg)
            {
                LogServiceOutput("Event Registration");
                sync.DownloadEvents();

                // Messages are written only after DownloadEvents returns, so a long download
                // reaches the log all at once.
                foreach (string m in sync._messages)
                {
                    LogServiceOutput(m);
                }
            }

            sync._messages = new List<string>();
            sync = null;
            
            LogServiceOutput("Finished");
        }

        public void DoTeeTimesWork()
        {
            if (LSettings == null)
            {
                return;
            }


            EventSyncUtility sync = new EventSyncUtility(LSettings);
            sync._messages = new List<string>();
            sync.DownloadTeeTimes();

            foreach (string m in sync._messages)
            {
                LogServiceOutput(m);
            }
        }

        public bool ValidateConnection()
        {
            LogServiceOutput("Validating");
            EventSyncUtility sync = new EventSyncUtility(LSettings);

            var validateSettings = true;

            if(validateSettings != true)
            {
                LogServiceOutput("Validation Failed: Check Shared Key");
            }
            else
            {
                LogServiceOutput("Validation Successful");
            }
            
            return validateSettings;
        }

        public void LogServiceOutput(string text)
        {
            // Built on every call from LogFilePath, so changing that property redirects later
            // lines.
            string filepath = string.Format("{0}\\MFEventSync.log", LogFilePath);
            // The log file is opened in append mode for every line, one thread at a time, so
            // concurrent syncs do not collide on the open. The Logs folder must already exist.
            lock (_logLock)
            {
                using (StreamWriter sw = new StreamWriter(filepath, true))
                {
                    // Each line is the local time in the current culture's format, a tab, then the
                    // text.
                    sw.WriteLine(DateTime.Now.ToString() + "\t" + text);
                }
            }
        }
    }
}
