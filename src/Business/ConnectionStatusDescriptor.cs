/*
 * Extends StatusDescriptor for connection statuses, adding a behavior, a default message and small
 * and large images. The parameterless constructor leaves every property unset.
 */
using System;
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionStatusDescriptor : StatusDescriptor
    {
		/// <summary>
		/// ID and Name go to the base class. Enabled is not set here, so it stays false.
		/// </summary>
		public ConnectionStatusDescriptor(String id, String name, ConnectionStatusBehavior behavior, String defaultMessage, Image smallImage, Image largeImage)
			: base(id, name)
		{
            DefaultMessage = defaultMessage;
            Behavior = behavior;
		    SmallImage = smallImage;
		    LargeImage = largeImage;
		}
		public ConnectionStatusDescriptor()
		{
		}

	    public ConnectionStatusBehavior Behavior { get; set; }

		public String DefaultMessage { get; set; }

		public Image LargeImage { get; set; }

		public Image SmallImage { get; set; }
	}
}
