/*
 * Data shape of a credential group as exchanged with the service; GetDatabaseHierarchy returns one
 * as a tree through nested Children.
 */
using System;
using System.Collections.Generic;

namespace PassMan.Client.ServiceModels
{
    public class SCredentialGroup
    {
        public Guid Id;

        public string Name;

        public Guid ParentId;

        public string Notes;

        public DateTimeOffset Created;

        public DateTimeOffset Modified;

        public DateTimeOffset? Expires;

        public Dictionary<string, byte[]> CustomUserFields;

        public Dictionary<string, byte[]> CustomApplicationFields;

        public List<SCredentialGroup> Children;

        public List<SCredential> Credentials;

        /// <summary>
        /// Only the dictionaries are created here; Children and Credentials stay null on a freshly
        /// constructed group.
        /// </summary>
        public SCredentialGroup()
        {
            CustomUserFields = new Dictionary<string, byte[]>();
            CustomApplicationFields = new Dictionary<string, byte[]>();
        }
    }
}
