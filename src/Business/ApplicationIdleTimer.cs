/*
 * Raises a process-wide idle notification once the user has made no keyboard or mouse input for
 * the configured auto-lock time. A single private instance, built by the static constructor, owns
 * a 500 ms timer. On each tick, Heartbeat reads the system's last-input tick through
 * GetLastInputInfo and compares the idle milliseconds with Interval. When the limit is reached it
 * calls each subscriber of the static ApplicationIdle event in turn. Start must run before
 * anything is raised, since it loads Interval from the options and enables the timer; Stop only
 * halts the timer, and while idle stays past the limit the event is raised again on every tick.
 */
using System;
using System.Runtime.InteropServices;
using System.Timers;
using Daldevel.RemoteDesktopManager.Managers;
using Timer = System.Timers.Timer;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ApplicationIdleTimer
    {
        [DllImport("User32.dll")]
        private static extern bool GetLastInputInfo(ref Lastinputinfo info);

        public int Interval { get; set; }

        /// <summary>
        /// Ticks every 500 ms; System.Timers.Timer raises Elapsed on a thread-pool thread here, so
        /// Heartbeat and the idle handlers do not run on the UI thread.
        /// </summary>
        private readonly Timer timer;
        private static readonly ApplicationIdleTimer instance;
        private static ApplicationIdleEventHandler aiw;

        static ApplicationIdleTimer()
        {
            if (instance == null)
                instance = new ApplicationIdleTimer();
        }

        private ApplicationIdleTimer()
        {
            this.timer = new Timer(500);
            this.timer.Elapsed += Heartbeat;
        }

        public static event ApplicationIdleEventHandler ApplicationIdle
        {
            add
            {
                ApplicationIdleTimer.ApplicationIdleEventHandler applicationIdleEventHandler = aiw;
                ApplicationIdleTimer.ApplicationIdleEventHandler applicationIdleEventHandler2;
                do
                {
                    applicationIdleEventHandler2 = applicationIdleEventHandler;
                    ApplicationIdleTimer.ApplicationIdleEventHandler value2 = (ApplicationIdleTimer.ApplicationIdleEventHandler)Delegate.Combine(applicationIdleEventHandler2, value);
                    // Publishes the combined delegate only if the field still holds the value read
                    // before combining; if another thread changed it meanwhile, the loop retries
                    // with the newer value, so concurrent subscriptions are not lost.
                    applicationIdleEventHandler = System.Threading.Interlocked.CompareExchange<ApplicationIdleTimer.ApplicationIdleEventHandler>(ref ApplicationIdleTimer.aiw, value2, applicationIdleEventHandler2);
                }
                while (applicationIdleEventHandler != applicationIdleEventHandler2);
            }
            remove
            {
                ApplicationIdleTimer.ApplicationIdleEventHandler applicationIdleEventHandler = aiw;
                ApplicationIdleTimer.ApplicationIdleEventHandler applicationIdleEventHandler2;
                do
                {
                    applicationIdleEventHandler2 = applicationIdleEventHandler;
                    ApplicationIdleTimer.ApplicationIdleEventHandler value2 = (ApplicationIdleTimer.ApplicationIdleEventHandler)Delegate.Remove(applicationIdleEventHandler2, value);
                    applicationIdleEventHandler = System.Threading.Interlocked.CompareExchange<ApplicationIdleTimer.ApplicationIdleEventHandler>(ref ApplicationIdleTimer.aiw, value2, applicationIdleEventHandler2);
                }
                while (applicationIdleEventHandler != applicationIdleEventHandler2);
            }
        }

        /// <summary>
        /// Returns milliseconds since the last user input, as the current tick count minus the tick
        /// stored by GetLastInputInfo. Both are taken as unsigned, so the subtraction still gives
        /// the elapsed count when the 32-bit tick counter has wrapped between the two readings.
        /// </summary>
        public static uint GetIdleTime()
        {
            var info = new Lastinputinfo();
            // The native call expects the structure size to be filled in before it is made.
            info.Size = (uint)Marshal.SizeOf(info);
            GetLastInputInfo(ref info);
            return (uint)Environment.TickCount - info.Time;
        }

        public static long GetTickCount()
        {
            return Environment.TickCount;
        }

        public static void Start()
        {
            // The option is in minutes; e.g. 5 gives 5 * 1000 * 60 = 300000 ms, the same unit
            // GetIdleTime returns.
            instance.Interval = OptionManager.Options.AutoLockTimeOut * 1000 * 60;
            instance.DoStart();
        }

        public static void Stop()
        {
            instance.timer.Stop();
        }

        private void DoStart()
        {
            this.timer.Enabled = true;
            this.timer.Start();
        }

        private void Heartbeat(object sender, ElapsedEventArgs e)
        {
            // Both settings are checked on every tick, so changing either takes effect without
            // restarting the timer.
            if (!LockManager.CanLockApplication || !OptionManager.Options.AutoLockOnIdle)
                return;

            if (GetIdleTime() >= this.Interval)
            {
                this.OnApplicationIdle();
            }
        }

        private void OnApplicationIdle()
        {
            if (aiw == null)
                return;
            DateTime dateTime = System.DateTime.Now;
            // IdleSince is the current time minus the idle milliseconds; e.g. 300500 ms idle at
            // 10:05:00.5 gives 10:00:00.
            ApplicationIdleEventArgs ea = new ApplicationIdleEventArgs(dateTime.Subtract(new TimeSpan(0, 0, 0, 0, (int) GetIdleTime())));
            // Handlers are called one by one from a snapshot of the invocation list, so
            // subscribers added or removed during the loop do not affect this round.
            ApplicationIdleEventHandler[] array = (ApplicationIdleEventHandler[]) aiw.GetInvocationList();
            ApplicationIdleEventHandler[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                ApplicationIdleEventHandler applicationIdleEventHandler = array2[i];
                applicationIdleEventHandler(ea);
            }
        }

        /// <summary>
        /// Mirrors the native input-info structure: a size field followed by the tick of the last
        /// input.
        /// </summary>
        private struct Lastinputinfo
        {
            public uint Size;
            public uint Time;
        }

        public delegate void ApplicationIdleEventHandler(ApplicationIdleEventArgs e);

        public class ApplicationIdleEventArgs : EventArgs
        {
            private readonly DateTime idleSince;
            private readonly TimeSpan idleTime;

            internal ApplicationIdleEventArgs(DateTime idleSince)
            {
                this.idleSince = idleSince;
                // The duration is read from the clock again here, so it can be slightly longer
                // than the idle time used to derive idleSince.
                this.idleTime = new TimeSpan(DateTime.Now.Ticks - idleSince.Ticks);
            }

            public TimeSpan IdleDuration => this.idleTime;

            public DateTime IdleSince => this.idleSince;
        }
    }
}
