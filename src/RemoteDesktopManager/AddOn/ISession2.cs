/*
 * Extends ISession with an entry's descriptive, audit and display fields, the add-on's own data,
 * and a read by property name that pairs with ISession.SetProperty.
 */
using System;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The entry with its descriptive fields, its add-on data and read access by property name.
    /// </summary>
    public interface ISession2 : ISession
    {
        ISessionAddOnData AddOnData { get; }

        string ConnectionSubType { get; set; }

        string ConnectionTypeName { get; }

        string CreatedBy { get; set; }

        /// <summary>
        /// The creation and update times are nullable, so an entry may have neither.
        /// </summary>
        DateTime? CreationDateTime { get; set; }

        string CredentialConnectionID { get; set; }

        string CustomStatus { get; set; }

        string Description { get; set; }

        string DescriptionRtf { get; set; }

        string DescriptionUrl { get; set; }

        bool Encrypt { get; set; }

        bool IncludeInFavorite { get; set; }

        bool OpenEmbedded { get; set; }

        bool ShowInTrayIcon { get; set; }

        int SortPriority { get; set; }

        string Status { get; set; }

        object Tag { get; set; }

        DateTime? UpdateDateTime { get; set; }

        string UpdatedBy { get; set; }

        /// <summary>
        /// This is the read counterpart of SetProperty; it returns object, so callers must cast the
        /// result.
        /// </summary>
        object GetProperty(string containerName, string propertyName);
    }
}
