/*
 * Represents a custom action that can be run on a connection, made of display text, small and
 * large images, and two callbacks. Execute and IsEnabled pass the connection to the callbacks
 * supplied at construction and return false when no callback is attached.
 */
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class ConnectionCustomAction
	{
		#region Delegates

		public delegate bool ExecuteActionHandler(object sender, Connection connection);

		public delegate bool IsEnabledActionHandler(object sender, Connection connection);

		#endregion

		#region Constructors

		public ConnectionCustomAction(string text, Image smallImage, Image largeImage, ExecuteActionHandler onExecute, IsEnabledActionHandler onIsEnabled)
		{
			LargeImage = largeImage;
			SmallImage = smallImage;
			Text = text;

			// Adding a null handler leaves the event null, so Execute or IsEnabled then returns
			// false.
			OnExecute += onExecute;
			OnIsEnabled += onIsEnabled;
		}

		#endregion

		#region Events

		public event ExecuteActionHandler OnExecute;

		public event IsEnabledActionHandler OnIsEnabled;

		#endregion

		#region Properties

		public Image LargeImage { get; set; }

		public Image SmallImage { get; set; }

		public string Text { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// The handler is copied to a local so that a subscriber removed between the null check and
		/// the call cannot cause a null call. With several subscribers, the result of the last one
		/// is returned.
		/// </summary>
		public bool Execute(Connection connection)
		{
			ExecuteActionHandler handler = OnExecute;
			return handler != null && handler(this, connection);
		}

		public bool IsEnabled(Connection connection)
		{
			IsEnabledActionHandler handler = OnIsEnabled;
			return handler != null && handler(this, connection);
		}

		#endregion
	}
}
