/*
 * Records one jump command with a newly generated ID, a data source ID, a parent connection, and
 * optional local and server UTC times. IsJump has no setter and becomes true only after
 * LocalDateTimeUtc is given a non-null value. The ShouldSerialize methods keep either time out of
 * the XML while it is null.
 */
using System;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Class associated to jump command
	/// </summary>
	public class JumpCommand : BaseConnection
	{
		private System.DateTime? localDateTimeUtc;
		private bool isJump;
		
		#region Constructor
		public JumpCommand()
		{
			this.ID = Guid.NewGuid();
			this.DataSourceID = string.Empty;
		}
		#endregion

		#region Properties

		[DefaultValue("")]
		public string DataSourceID { get; set; }
		public Guid ID { get; set; }
		public bool IsJump
		{
			get { return this.isJump; }
		}
		[DefaultValue(null)]
		public DateTime? LocalDateTimeUtc
		{
			get
			{
				return this.localDateTimeUtc;
			}
			set
			{
				// A null assignment is ignored, so once the time is set, neither it nor IsJump can
				// be reset.
				if (value == null) return;
				this.isJump = true;
				this.localDateTimeUtc = value;
			}
		}
		public bool LogIsSupported { get; set; }
		public Connection ParentConnection { get; set; }
		[DefaultValue(null)]
		public DateTime? ServerDateTimeUtc { get; set; }
		#endregion

		#region Methods
		public JumpCommand Clone()
		{
			JumpCommand obj = this.MemberwiseClone() as JumpCommand;
			return obj;
		}

		public bool ShouldSerializeLocalDateTimeUtc()
		{
			return (this.LocalDateTimeUtc != null);
		}

		public bool ShouldSerializeServerDateTimeUtc()
		{
			return (this.ServerDateTimeUtc != null);
		}
		#endregion
	}
}
