/*
 * Times named sections of code with Environment.TickCount and shows the results in message boxes,
 * and sends log text to a profiling viewer window when that window is visible. After StartProfile
 * the profiles table holds a start tick, and after StopProfile it holds the elapsed milliseconds.
 * lineProfiles holds start ticks, and StopProfileLine adds each measured interval into profiles.
 * Every timing call does nothing unless the ProfileManager debug level is on, and Start must come
 * before the matching Stop or show call.
 */
using System;
using System.Collections;
using System.Text;
using Daldevel.RemoteDesktopManager.Forms;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ProfileManager
    {
        private static readonly Hashtable lineProfiles = new Hashtable();       
        private static readonly Hashtable profiles = new Hashtable();
        private static FrmProfilingViewer viewer;
        /// <summary>
        /// True when the StopWatch debug level is on, or when the viewer exists and is visible. The
        /// timing methods check the ProfileManager level instead.
        /// </summary>
        public static bool IsEnabled
        {
            get
            {
                if (OptionManager.Options.IsDebugLevel(DebugLevel.StopWatch))
                    return true;

                if (viewer == null)
                    return false;
                return viewer.Visible;
            }
        }
        
        public static FrmProfilingViewer Viewer => viewer;

        public static void Log(string text)
        {
            if (viewer != null && viewer.Visible)
                viewer.Log(text);
        }

        public static void LogDebug(string text)
        {
            if (viewer != null && viewer.Visible)
                viewer.LogDebug(text);
        }

        public static void ShowProfileTime(string name)
        {
            if (!OptionManager.Options.IsDebugLevel(DebugLevel.ProfileManager))
                return;
            // Treats the stored value as a start tick, so this call belongs after StartProfile and
            // before StopProfile turns the entry into a duration.
            int ms = (int) profiles[name];
            UIManager.ShowMessage(name + ": " + (Environment.TickCount - ms) + " ms");
        }

        public static void ShowProfiles()
        {
            if(!OptionManager.Options.IsDebugLevel(DebugLevel.ProfileManager))
                return;
            
            StringBuilder sb = new StringBuilder();
            // Values are printed as milliseconds, which is only true for entries that have already
            // been stopped.
            foreach (DictionaryEntry profile in profiles)
            {
                string name = profile.Key.ToString();
                int ms = (int) profiles[name];
                sb.AppendLine(name + ": " + ms + " ms");
            }
            UIManager.ShowMessage(sb.ToString());
        }

        /// <summary>
        /// Creates a new viewer when none exists or the old one has been disposed, and clears it
        /// each time it is shown.
        /// </summary>
        public static void ShowViewer()
        {
            if (viewer == null || viewer.IsDisposed)
                viewer = new FrmProfilingViewer();
            viewer.Clear();
            viewer.Show();
            viewer.BringToFront();
        }

        public static void StartProfile(string name)
        {
            if (!OptionManager.Options.IsDebugLevel(DebugLevel.ProfileManager))
                return;
            if (profiles.Contains(name))
                profiles[name] = Environment.TickCount;
            else
                profiles.Add(name, Environment.TickCount);
        }

        public static void StartProfileLine(string name)
        {
            if (!OptionManager.Options.IsDebugLevel(DebugLevel.ProfileManager))
                return;
            if (lineProfiles.Contains(name))
                lineProfiles[name] = Environment.TickCount;
            else
                lineProfiles.Add(name, Environment.TickCount);
        }

        public static void StopProfile(string name, bool debugOnly)
        {
            if (!OptionManager.Options.IsDebugLevel(DebugLevel.ProfileManager))
                return;
            int ms = (int)profiles[name];
            profiles[name] = Environment.TickCount - ms;
        }

        public static void StopProfileLine(string name)
        {
            if (!OptionManager.Options.IsDebugLevel(DebugLevel.ProfileManager))
                return;
            int ms = (int)lineProfiles[name];
            int total = 0;
            if (profiles.ContainsKey(name))
                total = (int) profiles[name];
            // Accumulates across calls. Example: a start at tick 1000, a stop at tick 1250 and a
            // prior total of 400 leave 650.
            profiles[name] = total + (Environment.TickCount - ms);
        }
    }
}
