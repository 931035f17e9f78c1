/*
 * Describes a document entry: the file to open, the program and working directory used to launch
 * it, viewer and permission flags, and either a link or embedded content. Embedded bytes are kept
 * compressed in EmbeddedData, and Data compresses and decompresses them through the Connection
 * helpers. The password is stored only in encrypted form in SafePassword. DoSetPassword accepts a
 * password only when the given type is Document.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class DocumentConnection : BaseConnection
	{
		#region Constructor
		public DocumentConnection()
		{
			this.Password = string.Empty;
			this.Filename = string.Empty;
			this.Program = string.Empty;
			this.WorkingDirectory = string.Empty;
			this.UseShellExecute = true;
			this.UseDefaultWorkingDirectory = true;
			this.EmbeddedDataID = string.Empty;
			this.AllowExport = true;
			this.AllowPreview = true;
			this.ReadOnly = true;
		}
		#endregion

		#region Properties

		[DefaultValue(true)]
		public bool AllowExport { get; set; }
		[DefaultValue(true)]
		public bool AllowPreview { get; set; }
		[DefaultValue("")]
		public string ConnectionSubType { get; set; }

		[XmlIgnore]
		public byte[] Data
		{
			// Every read decompresses and every write compresses. EmbeddedData is the form that
			// gets serialized, since Data is XmlIgnore'd.
			get { return Connection.DecompressBytes(EmbeddedData); } 
			set
			{
				EmbeddedData = Connection.CompressBytes(value);
			}
		}
		[DefaultValue(DocumentDataMode.Link)]
		public DocumentDataMode DocumentDataMode { get; set; }
		[DefaultValue(DocumentConnectionType.Default)]
		public DocumentConnectionType DocumentType { get; set; }
		public byte[] EmbeddedData { get; set; }
		[DefaultValue("")]
		public string EmbeddedDataID { get; set; }
		[DefaultValue("")]
		public string Filename { get; set; }
		[DefaultValue(PDFViewerType.Default)]
		public PDFViewerType PDFViewer { get; set; }

		[XmlIgnore]
		public string Password 
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafePassword))
					return string.Empty;

				return SecurityManager.DecryptBasic(this.SafePassword, Key());
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					this.SafePassword = String.Empty;
					return;
				}

				this.SafePassword = SecurityManager.EncryptBasic(value, Key());
			}
		}

		[DefaultValue("")]
		public string Program { get; set; }
		[DefaultValue(true)]
		public bool ReadOnly { get; set; }
		[DefaultValue(false)]
		public bool Run64BitsMode { get; set; }
		[DefaultValue(false)]
		public bool RunAsAdministrator { get; set; }
		[DefaultValue("")]
		public string SafePassword { get; set; }
		[DefaultValue(0)]
		public long Size { get; set; }
		[DefaultValue(true)]
		public bool UseDefaultWorkingDirectory { get; set; }
		[DefaultValue(true)]
		public bool UseShellExecute { get; set; }
		[DefaultValue(false)]
		public bool UseWebDefaultCredentials { get; set; }
		[DefaultValue("")]
		public string WorkingDirectory { get; set; }
		#endregion

		#region Methods


		public DocumentConnection Clone()
		{
			// MemberwiseClone is shallow, so the copy shares the same EmbeddedData array with the
			// original.
			DocumentConnection obj = this.MemberwiseClone() as DocumentConnection;

			return obj;
		}

		/// <summary>
		/// XmlSerializer calls ShouldSerialize methods by naming convention; returning false for a
		/// null or empty array keeps EmbeddedData out of the XML.
		/// </summary>
		public bool ShouldSerializeEmbeddedData()
		{
			//empty byte array are being serialized as "AA==" instead of being nill
			return !ArrayUtils.IsNullOrEmpty(this.EmbeddedData);
		}

		/// <summary>
		/// Returns false and leaves the password unchanged when the type is not Document or the
		/// password is null. An empty string is accepted and clears SafePassword through the
		/// setter.
		/// </summary>
		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			if (connectionTypeValue != ConnectionType.Document) return false;
			if (password == null) return false;

			this.Password = password;
			return true;
		}

		private static string Key()
		{
			return "{DOCUMENT-KEY-PLACEHOLDER}";
		}

		#endregion
	}
}
