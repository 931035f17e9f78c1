using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Represents an attachment item.
	/// </summary>
	public class AttachmentItem
	{
		string description;

		/// <summary>
		/// Initializes a new instance of the <see cref="AttachmentItem"/> class.
		/// </summary>
		public AttachmentItem()
		{
			ID = Guid.NewGuid();
			HistoryID = string.Empty;
			GroupName = string.Empty;
			PrivateSubType = string.Empty;
			Title = string.Empty;
			Filename = string.Empty;
			Size = 0;
			Description = string.Empty;
			CreatedBy = string.Empty;
			CreationDateTime = DateTime.Now;
			Password = string.Empty;
			Document = new DocumentConnection();
		}

		/// <summary>
		/// Gets or sets the connection identifier.
		/// </summary>
		/// <value>
		/// The connection identifier.
		/// </value>
		public Guid ConnectionID
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the created by.
		/// </summary>
		/// <value>
		/// The created by.
		/// </value>
		[DefaultValue("")]
		public string CreatedBy
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the creation date time.
		/// </summary>
		public DateTime CreationDateTime
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		[DefaultValue("")]
		public string Description
		{
			get
			{
				return description;
			}

			set
			{
				description = StringUtils.ReplaceXmlLine(value);
			}
		}

		/// <summary>
		/// Gets or sets the display mode.
		/// </summary>
		[DefaultValue(ConnectionDisplayMode.External)]
		public ConnectionDisplayMode DisplayMode
		{
			get; set;
		}

		/// <summary>
		/// File connection that contains the file data.
		/// </summary>
		public DocumentConnection Document
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the filename.
		/// </summary>
		[DefaultValue("")]
		public string Filename
		{
			get; set;
		}

		/// <summary>
		/// Gets the size of the formatted file.
		/// </summary>
		/// <value>
		/// The size of the formatted file.
		/// </value>
		public string FormattedSize
		{
			get
			{
				return StringUtils.FormatByteToString(Size, false);
			}
		}

		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		[DefaultValue("")]
		public string GroupName
		{
			get; set;
		}

		[DefaultValue("")]
		public string HistoryID
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>
		/// The id.
		/// </value>
		public Guid ID
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is private.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is private; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool IsPrivate
		{
			get; set;
		}

		[XmlIgnore]
		public string Password
		{
			get
			{
				if (string.IsNullOrEmpty(SafePassword))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafePassword, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafePassword = string.Empty;
				else
					SafePassword = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Gets or sets the type of the sub.
		/// </summary>
		[DefaultValue("")]
		public string PrivateSubType
		{
			get; set;
		}

		[DefaultValue("")]
		public string SafePassword
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the security group.
		/// </summary>
		/// <value>
		/// The security group.
		/// </value>
		[XmlIgnore]
		public Guid SecurityGroup
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		[DefaultValue(0)]
		public int Size
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		[DefaultValue("")]
		public string Title
		{
			get; set;
		}

		static string Key()
		{
			return "{DEC5891B-0E61-4995-81FE-9F9F1AF000BF}";
		}
	}
}
