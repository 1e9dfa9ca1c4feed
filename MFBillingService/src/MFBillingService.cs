/*
 * Runs as a Windows service that drives two periodic syncs through a shared ServiceWorkerClass:
 * event registration on one timer and tee times on another. The constructor reads settings.xml
 * from the program folder and creates each timer only when its flag is set. OnStart attaches the
 * handlers, runs one event sync right away, then starts the timers. On each tick, the work starts
 * on a new thread if the current hour is outside the downtime window set in app settings. Pause,
 * continue, stop and shutdown start or stop whichever timers exist.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using MFIntegrationEntity.Event;
using PelteDex;
using MFUtility.Utility.StringExtensions;

namespace MFBillingService
{
    public class MFBillingService : ServiceBase
    {
        /// <summary>
        /// Raw TimerInterval app setting; OnStart decides whether it means minutes, seconds or
        /// milliseconds.
        /// </summary>
        private int _timerInterval;
        private System.Timers.Timer _timerObj;
        private ServiceWorkerClass _worker;

        /// <summary>
        /// Period in milliseconds for the tee times timer, worked out once in the constructor.
        /// </summary>
        private int _teeTimesTimerInterval;
        private System.Timers.Timer _teeTimesTimer;

        /// <summary>
        /// Replaced on tee times ticks when settings are reloaded, but the timers keep the flags
        /// and period read at construction.
        /// </summary>
        private ListenerSettings _listenerSettings;

        /// <summary>
        /// Time of the last settings.xml load, which the tee times handler uses to reload at most
        /// about once a minute.
        /// </summary>
        DateTime lastSettingsReload;

        private IContainer components = null;

        public MFBillingService()
        {
            InitializeComponent();
            // A missing TimerInterval key makes ToString throw on the null, so the service cannot
            // be constructed without it.
            _timerInterval = ConfigurationManager.AppSettings["TimerInterval"].ToString().ToInt();

            //TeeTimesTimer Initialize
            var filename = AppDomain.CurrentDomain.BaseDirectory + "\\settings.xml";
            _listenerSettings = ListenerSettings.Load(filename);
            // The settings are read beside the program, whatever the current directory. If they
            // fail to load, neither timer is created, and the service starts without doing any work.
            if (_listenerSettings != null && _listenerSettings.EnableTeeTimes)
            {
                _teeTimesTimer = new System.Timers.Timer();
                // The setting is divided into 60000, so a value of 2 gives a 30000 ms period. Zero
                // throws here.
                _teeTimesTimerInterval = 60000 / _listenerSettings.TeeTimesSyncInterval;
                _teeTimesTimer.Interval = _teeTimesTimerInterval;
            }
            if (_listenerSettings != null && _listenerSettings.EnableEventReg)
            {
                _timerObj = new System.Timers.Timer();
            }

            lastSettingsReload = DateTime.Now;
            // Its own constructor loads settings.xml again and sets the process current directory
            // to the program folder.
            _worker = new ServiceWorkerClass();
        }

        protected override void OnContinue()
        {
            base.OnContinue();
            if (_timerObj != null)
            {
                _timerObj.Start();
            }
            if (_teeTimesTimer != null)
            {
                _teeTimesTimer.Start();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (_timerObj != null)
            {
                _timerObj.Stop();
            }
            if (_teeTimesTimer != null)
            {
                _teeTimesTimer.Stop();
            }
        }

        protected override void OnStop()
        {
            _worker.LogServiceOutput("Service(s) stopping.");
            if (_timerObj != null)
            {
                _timerObj.Stop();
            }
            if (_teeTimesTimer != null)
            {
                _teeTimesTimer.Stop();
            }
        }

        protected override void OnShutdown()
        {
            if (_worker != null)
            {
                _worker.LogServiceOutput("Service(s) shutting down.");
            }

            base.OnShutdown();
            if (_timerObj != null)
            {
                _timerObj.Stop();
            }
            if (_teeTimesTimer != null)
            {
                _teeTimesTimer.Stop();
            }
        }

        protected override void OnStart(string[] args)
        {
            if (_timerObj != null)
            {
                // Only the handler is attached here; the event timer gets its interval and is
                // started further down, after the first sync.
                _timerObj.Elapsed += new ElapsedEventHandler(this.TimeObj_Elapsed);
            }
            if (_teeTimesTimer != null)
            {
                _teeTimesTimer.Elapsed += new ElapsedEventHandler(this.TeeTimesTimeObj_Elapsed);
                _teeTimesTimer.AutoReset = true;
                _teeTimesTimer.Enabled = true;
                _teeTimesTimer.Start();
            }

            // Values under 60 are taken as minutes, values from 60 to 999 as seconds, and larger
            // ones as milliseconds: 5 gives 300000 ms, 120 gives 120000 ms, and 5000 stays 5000
            // ms.
            double interval = Convert.ToDouble(_timerInterval);
            if (interval < 60)
            {
                interval = interval * 60;
                interval = interval * 1000;
            }
            if (interval < 1000)
            {
                interval = interval * 1000;
            }

            if (_timerObj != null)
            {
                // A separate worker does the startup sync inside OnStart itself, so the start call
                // returns only after that first sync finishes.
                var worker = new ServiceWorkerClass();
                worker.LogServiceOutput(string.Format("Validating Connection"));
                if (!worker.ValidateConnection())
                {
                    // EventLog here is the service's own log, provided by ServiceBase.
                    EventLog.WriteEntry("CALRIRO Event Integration: Connection Validation Failed: Not able to perform tasks", EventLogEntryType.Error);
                }
                else
                {
                    worker.LogServiceOutput("Connection is Valid");
                    worker.LogServiceOutput(string.Format("Starting at {0}", DateTime.Now.ToString()));
                    worker.LogServiceOutput(string.Format("Starting with Interval {0}", interval.ToString()));
                    if (CanRun())
                    {
                        worker.DoTheWork();
                    }
                    else
                    {
                        worker.LogServiceOutput("Service Start: Inside Downtime Window - No Sync");
                    }
                }

                // The timer is started whether or not validation passed, so later ticks check the
                // connection again.
                _timerObj.Interval = interval;
                _timerObj.AutoReset = true;
                _timerObj.Enabled = true;
                _timerObj.Start();
            }
        }

        /// <summary>
        /// Returns false while the current local hour is inside the window from DowntimeStart up
        /// to, but not including, DowntimeEnd. If both are zero, or start equals end, there is no
        /// window.
        /// </summary>
        private bool CanRun()
        {
            var dtStart = ConfigurationManager.AppSettings["DowntimeStart"].ToString().ToInt();
            var dtEnd = ConfigurationManager.AppSettings["DowntimeEnd"].ToString().ToInt();

            var canRun = true;
            if (dtStart != 0 || dtEnd != 0)
            {
                // An end earlier than the start wraps past midnight: with 22 and 4, hours 22, 23
                // and 0 to 3 are blocked, and hour 10 runs.
                if (dtEnd < dtStart)
                {
                    if (System.DateTime.Now.Hour >= dtStart || System.DateTime.Now.Hour < dtEnd)
                    {
                        // do not run
                        canRun = false;
                    }

                }
                else if (dtEnd > dtStart)
                {
                    // Same-day window: with 1 and 5, hours 1 to 4 are blocked and hour 5 runs.
                    if (System.DateTime.Now.Hour >= dtStart)
                    {
                        if (System.DateTime.Now.Hour < dtEnd)
                        {
                            // do not run
                            canRun = false;
                        }
                    }
                }
            }
            return canRun;
        }

        private void TimeObj_Elapsed(object sender, EventArgs e)
        {
            // The check runs on the timer thread before each sync; on failure the tick only writes
            // to the event log.
            if (_worker.ValidateConnection())
            {
                _worker.LogServiceOutput("Service: Time to Check for Updates.");
                var canRun = CanRun();
                if (canRun)
                {
                    // Each tick starts a new thread without waiting. If a sync takes longer than
                    // the interval, the runs overlap on the shared worker, which writes its log
                    // one line at a time.
                    var thread = new System.Threading.Thread(_worker.DoTheWork);
                    thread.Start();
                }
                else
                {
                    _worker.LogServiceOutput("Service Interval: Inside Downtime Window - No Sync");
                }
            }
            else
            {
                // no validated connection
                EventLog.WriteEntry("CALRIRO Event Integration: Connection Validation Failed: Not able to perform tasks", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Unlike the event handler, this one makes no connection check and logs nothing inside the
        /// downtime window.
        /// </summary>
        private void TeeTimesTimeObj_Elapsed(object sender, EventArgs e)
        {
            var canRun = CanRun();

            // reload settings from XML if elapsed time exceeds one minute
            if (DateTime.Now.Subtract(lastSettingsReload).TotalMinutes > 1)
            {
                // The downtime check above reads app settings, not this file, so the reload does
                // not change it.
                var filename = AppDomain.CurrentDomain.BaseDirectory + "\\settings.xml";
                _listenerSettings = ListenerSettings.Load(filename);
                // The thread started below reads the worker's settings, so it uses the fresh load;
                // if the load gives null, DoTeeTimesWork returns without syncing.
                _worker.LSettings = _listenerSettings;

                lastSettingsReload = DateTime.Now;
            }

            if (canRun)
            {
                // Started without waiting, like the event sync, so a slow tee times download can
                // overlap the next tick.
                var thread = new System.Threading.Thread(_worker.DoTeeTimesWork);
                thread.Start();
            }
        }

        /// <summary>
        /// Disposes the components container created in InitializeComponent, then lets ServiceBase
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Service Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "MFBillingService";
        }

        #endregion
    }
}
