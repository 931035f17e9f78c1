/*
 * Counts ticks and passes each one on to the embedded view and data source managers; on the tenth
 * tick it optionally syncs data sources.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TickManager
    {
        public static int TickCount { get; private set; }

        public static void Tick()
        {
            TickCount++;

            EmbeddedViewManager.Tick();

            DataSourceManager.Tick();

            // TickCount is never reset, so this fires only once, and only if the option is already
            // on at the tenth tick.
            if (OptionManager.Options.RDMOSyncDataSources && TickCount == 10)
            {
                RDMOManager.SyncDataSources();
            }
        }
    }
}
