/*
 * Data shape of a credential as exchanged with the service; PassManClient serializes and
 * deserializes its public fields as JSON.
 */
using System;
using System.Collections.Generic;

namespace PassMan.Client.ServiceModels
{
    public class SCredential
    {
        public Guid Id;

        public string Name;

        public string Username;

        public string Password;

        public string Url;

        public string Notes;

        public Guid GroupId;

        public DateTimeOffset Created;

        public DateTimeOffset Modified;

        /// <summary>
        /// Nullable, unlike Created and Modified, so it can be left unset.
        /// </summary>
        public DateTimeOffset? Expires;

        public Dictionary<string, byte[]> CustomUserFields;

        public Dictionary<string, byte[]> CustomApplicationFields;

        /// <summary>
        /// These access flags travel with the data; nothing in this class checks or enforces them.
        /// </summary>
        public bool HasAddEntriesAccess;

        public bool HasAddSubfoldersAccess;

        public bool HasDeleteEntriesAccess;

        public bool HasDeleteSubfoldersAccess;

        public bool HasModifyEntriesAccess;

        public bool HasModifySubfoldersAccess;

        public bool HasMoveEntriesAccess;

        public bool HasMoveSubfoldersAccess;

        public bool HasViewEntryPasswordAccess;

        public bool HasViewEntryContentsAccess;

        public bool HasViewEntryNamesAccess;

        public bool HasViewSubfoldersAccess;

        /// <summary>
        /// Starts both custom field dictionaries empty, so a new credential can be filled without
        /// null checks.
        /// </summary>
        public SCredential()
        {
            CustomUserFields = new Dictionary<string, byte[]>();
            CustomApplicationFields = new Dictionary<string, byte[]>();
        }
    }
}
