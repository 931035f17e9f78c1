namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Class used to fetch statistic of connections
	/// </summary>
	public class StatsConnection : BaseConnection
	{
		/// <summary>
		/// Plain counters; the shallow Clone below copies them by value.
		/// </summary>
		public int AttachmentCount { get; set; }

		public int AttachmentPrivateCount { get; set; }

		public int TodoOpenCount { get; set; }

		#region Methods
		public StatsConnection Clone()
		{
			StatsConnection obj = this.MemberwiseClone() as StatsConnection;
			return obj;
		}
		#endregion
	}
}
