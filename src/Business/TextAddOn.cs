/*
 * Defines the built-in Text entry as a session add-on with a fixed ID, name, images and the
 * Documents category. It supplies an editor for the note and an embedded viewer to show it.
 * IsAddOn recognizes one of its entries by the AddOn connection type and a sub type that parses to
 * the same GUID.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.AddOn.TextAddOn;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The built-in text entry type: a formatted note kept in the entry and shown in a tab.
    /// </summary>
    public class TextAddOn : BaseSessionAddOn3
    {
        #region Constants

        /// <summary>
        /// Both AddOnID and IsAddOn parse this string, so changing it stops existing entries whose
        /// sub type holds the old value from matching.
        /// </summary>
        public const string ADDON_ID = "{6C1DB2D9-2B0B-4E4B-9C1E-4E6E2A3B7C51}";

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "Text AddOn"; }
        }

        public override Guid AddOnID
        {
            // Parses the constant on each call; Guid is a value type, so every result compares
            // equal to the others.
            get { return new Guid(ADDON_ID); }
        }

        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get { return SessionAddOnConnectionCategory.Documents; }
        }

        public override Image LargeImage
        {
            get { return Resources.DocumentTextLarge; }
        }

        public override string Name
        {
            get { return "Text"; }
        }

        public override Image SmallImage
        {
            get { return Resources.DocumentTextSmall; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True for an entry of this add-on (its sub type is the add-on's ID).
        /// </summary>
        public static bool IsAddOn(Connection connection)
        {
            Guid id;
            // Guid.TryParse accepts the ID with or without braces, so either spelling of the sub
            // type matches. A null or unparseable sub type gives false instead of throwing.
            return connection != null && connection.ConnectionType == ConnectionType.AddOn
                && Guid.TryParse(connection.ConnectionSubType, out id) && id == new Guid(ADDON_ID);
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FreTextConnectionSettings();
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            // The parameters are not used here; the viewer takes its parameter string through its
            // own Setup method.
            return new TextAddOnViewer();
        }

        #endregion
    }
}
