/*
 * Times a named block of code and writes the elapsed milliseconds to the debug log; it does
 * nothing when ProfileManager.IsEnabled was false at construction. Dispose writes the final line.
 * Timers nest through Parent: Run on a child pauses its parent and Pause resumes it, keeping the
 * child's time out of the parent's total. Log lines are indented four spaces per Indent level and
 * can carry run and custom counts.
 */
using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DebugStopwatch : IDisposable
    {
        /// <summary>
        /// Readonly, but the debug-level constructor sets it before starting, so that timer's start
        /// message already uses the chosen level.
        /// </summary>
        private readonly DebugLevel debugLevel = DebugLevel.StopWatch;
        /// <summary>
        /// Captured once; when false no Stopwatch is created and timing and logging are skipped.
        /// </summary>
        private readonly bool isEnabled;
        private readonly Stopwatch stopwatch;
        private int runCount;
        private bool showRunCount;

        public DebugStopwatch(string name) : this(name, true, true, 0, null) { }

        public DebugStopwatch(string name, bool writeStartMessage, int indent) : this(name, writeStartMessage, true, indent, null) { }

        /// <summary>
        /// Name, Parent and Indent are set even when profiling is off; only the Stopwatch and the
        /// start depend on isEnabled.
        /// </summary>
        public DebugStopwatch(string name, bool writeStartMessage, bool start, int indent, DebugStopwatch parent = null, bool showRunCount = false)
        {
            // The field starts false, so this copies the argument; Run can later switch it on but
            // never off.
            this.showRunCount |= showRunCount;

            Name = name;
            Parent = parent;
            Indent = indent;

            isEnabled = ProfileManager.IsEnabled;
            if (!isEnabled) return;

            stopwatch = new Stopwatch();

            DoStart(start, writeStartMessage);
        }

        /// <summary>
        /// Logs under the given debug level instead of the stopwatch level, with no indent.
        /// </summary>
        public DebugStopwatch(string name, bool writeStartMessage, bool start, DebugLevel debugLevel, DebugStopwatch parent)
            : this(name, writeStartMessage, false, 0, parent)
        {
            // The chained call passed start false so nothing was logged under the default level;
            // the start happens here once the level is set.
            this.debugLevel = debugLevel;
            if (isEnabled) DoStart(start, writeStartMessage);
        }

        /// <summary>
        /// While profiling, showProgress also puts the timer's name in the wait-progress display.
        /// </summary>
        public DebugStopwatch(string name, bool showProgress, int depthLevel = 0, DebugStopwatch parent = null, bool displayStartLabel = true)
            : this(name, displayStartLabel, true, depthLevel, parent)
        {
            if (isEnabled && showProgress) UIManager.ShowWaitProgress(name);
        }

        public int Count { get; set; }

        public int Indent { get; set; }

        public string Name { get; private set; }

        public DebugStopwatch Parent { get; set; }

        public void Dispose()
        {
            if(!isEnabled) return;
            stopwatch.Start();
			if (string.IsNullOrEmpty(Name))
			{
				WriteLog("{0} ms", stopwatch.ElapsedMilliseconds);
			}
			else
			{
				WriteLog("{0} : {1} ms", Name, stopwatch.ElapsedMilliseconds);
			}
			
        }

        /// <summary>
        /// Stops this timer and resumes the parent, undoing what Run did to the parent.
        /// </summary>
        public void Pause()
        {
			if (stopwatch != null)
			{
				stopwatch.Stop();
			}
            if (Parent != null) Parent.Run();
        }

        /// <summary>
        /// Counts a run and starts timing while pausing the parent, which stays paused until Pause
        /// is called.
        /// </summary>
        public void Run(bool showCount = false)
        {
            showRunCount |= showCount;
            runCount++;
            if (Parent != null)
            {
                Parent.Pause();
            }

			if (stopwatch != null)
			{
				stopwatch.Start();
			}
        }

        private void DoStart(bool start, bool writeStartMessage)
        {
            if (!start) return;
            if (writeStartMessage) WriteLog("{0}...", Name);
            stopwatch.Start();
        }

        private void WriteLog(string format, params object[] args)
        {
            string text = string.Format(format, args);
            // Example: Indent 2, Name "Load" and 15 ms give eight spaces then "Load : 15 ms"; with
            // showRunCount and 3 runs, " - Count : 3" is appended.
            if (Indent > 0) text = new string(' ', Indent * 4) + text;
            if (showRunCount) text = string.Format("{0} - Count : {1}", text, runCount);
            // Count is set by callers and appended after the run count when non-zero, under the
            // same label.
            if (Count != 0) text = string.Format("{0} - Count : {1}", text, Count);
            // Console output happens only on a development computer; LogDebug is called either
            // way.
            if (SystemManager.IsDevelopmentComputer)
            {
                Console.WriteLine(text);
            }
            LogManager.LogDebug(text, this.debugLevel);
        }
    }
}
