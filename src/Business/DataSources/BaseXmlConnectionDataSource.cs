/*
 * Adds XML storage with optional compression and master key encryption on top of the base data
 * source. WriteXml serializes connections, optionally gzips them behind the CompressToken prefix,
 * encrypts with the master key or the saved master key password, and then applies
 * SecondPassEncrypt; ReadXml undoes these steps in reverse. Unprotect can ask the user for the key
 * in a dialog and keeps the entered key in MasterKey for later reads and writes. Lock moves the
 * key aside into UnlockString, and Unlock restores it only when the key entered again matches.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    
    using System.ComponentModel;
    using System.Security;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.RemoteDesktopManager.Managers;
    using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
    using Daldevel.Utils;
    using System;

    public abstract class BaseXmlConnectionDataSource : BaseConnectionDataSource
    {
        /// <summary>
        /// Marks content that was compressed, so ReadXml can tell it apart from plain XML or
        /// encrypted text.
        /// </summary>
        public const string CompressToken = "<?comp";

        protected BaseXmlConnectionDataSource()
        {
            this.PromptForMasterKeyPassword = true;
        }

        #region Properties

        public bool CompressContent { get; set; }

        [XmlIgnore]
        public SecureString MasterKey { get; set; }

        [XmlIgnore]
        public virtual string MasterKeyPassword
        {
            // The serialized form is the encrypted SafeMasterKeyPassword; this property decrypts
            // on read and encrypts on write with Key(), and an empty value maps to empty both
            // ways.
            get { return string.IsNullOrEmpty(this.SafeMasterKeyPassword) ? string.Empty : SecurityManager.DecryptBasic(this.SafeMasterKeyPassword, Key()); }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeMasterKeyPassword = string.Empty;
                }
                else
                {
                    this.SafeMasterKeyPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        /// <summary>
        /// When set, Unprotect decrypts with this key instead of MasterKey or the saved password.
        /// </summary>
        [XmlIgnore]
        public SecureString OldMasterKey { get; set; }

        [DefaultValue(true)]
        public bool PromptForMasterKeyPassword { get; set; }

        public string SafeMasterKeyPassword { get; set; }

        /// <summary>
        /// Holds the master key while locked; Unlock compares the entered key against it.
        /// </summary>
        protected SecureString UnlockString { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The password is copied through the property, so it is decrypted and encrypted again
        /// rather than copied as stored; MasterKey itself is not copied.
        /// </summary>
        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            var fileSource = dataSource as BaseXmlConnectionDataSource;
            if (fileSource == null) { return; }

            fileSource.PromptForMasterKeyPassword = this.PromptForMasterKeyPassword;
            fileSource.MasterKeyPassword = this.MasterKeyPassword;
        }

        public override void DisableDataSourcePassword()
        {
            base.DisableDataSourcePassword();
            this.PromptForMasterKeyPassword = true;
            this.SafeMasterKeyPassword = string.Empty;
        }

        public override void Lock()
        {
            base.Lock();
            // Does nothing when already locked, when no key is loaded, or when the lock manager
            // can lock with the Windows password; otherwise MasterKey stays empty while locked.
            if (this.IsLocked || this.MasterKey.IsNullOrEmpty()) { return; }

            if (LockManager.CanLockWithWindowsPassword) { return; }

            this.UnlockString = this.MasterKey;
            this.MasterKey = null;

            this.IsLocked = true;
        }

        public virtual bool ShouldCompressContent()
        {
            return this.CompressContent;
        }

        public override bool Unlock()
        {
            // Returns true without prompting when not locked or when nothing was stored; a
            // cancelled dialog or a wrong key returns false and leaves the source locked.
            if (!this.IsLocked || this.UnlockString.IsNullOrEmpty()) { return true; }

            using (var frm = new FrmXmlDataSourceMasterKey())
            {
                frm.Image = this.ImageLarge;
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK) { return false; }

                if (this.UnlockString.AreEqual(frm.MasterKey))
                {
                    this.UnlockString = null;
                    this.MasterKey = frm.MasterKey;
                    this.IsLocked = false;
                    return true;
                }

                UIManager.ShowErrorMessage(Properties.MsgResources.TheEnteredMasterkeyIsInvalid, false);
                return false;
            }
        }

        protected virtual string Compress(string value)
        {
            if (string.IsNullOrEmpty(value)) { return value; }
            return CompressionUtils.CompressStringBase64(value, CompressionUtilsMode.GZip);
        }

        protected virtual string Decompress(string value)
        {
            if (string.IsNullOrEmpty(value)) { return value; }
            return CompressionUtils.DecompressBase64AsString(value, CompressionUtilsMode.GZip);
        }

        protected virtual bool IsCompressed(string content)
        {
            if (string.IsNullOrEmpty(content)) { return false; }
            return content.StartsWith(CompressToken);
        }

        protected Connection[] ReadXml(string content)
        {
            if (string.IsNullOrEmpty(content)) { return new Connection[0]; }

            // Steps run in reverse of WriteXml: second-pass decryption, then decryption unless the
            // text already starts with CompressToken, then removing the token and gunzipping.
            content = this.SecondPassDecrypt(content);

            // Text that begins with the token was written without encryption, so it skips
            // Unprotect.
            if (!this.IsCompressed(content)) { content = this.Unprotect(content); }

            if (this.IsCompressed(content))
            {
                content = this.Decompress(content.Remove(0, CompressToken.Length));
            }

            return (Connection[])SerializationManager.LoadObjectFromString(content, typeof(Connection[]), false, null);
        }

        protected virtual string SecondPassDecrypt(string value)
        {
            return value;
        }

        protected virtual string SecondPassEncrypt(string value)
        {
            return value;
        }

        protected string WriteXml(Connection[] connections)
        {
            var content = SerializationManager.SaveObjectToString(connections);
            // Compression is kept only when it changes the text; the token is added before
            // encryption, so ReadXml finds it again after decrypting.
            if (this.CompressContent)
            {
                var compressed = this.Compress(content);
                if (content != compressed)
                {
                    content = CompressToken + compressed;
                }
            }

            var protectedContent = this.Protect(content);

            return this.SecondPassEncrypt(protectedContent);
        }

        /// <summary>
        /// One fixed key serves both the MasterKeyPassword getter and setter, so stored values can
        /// be read back.
        /// </summary>
        private static string Key()
        {
            return "<MASTER_KEY_PASSWORD_KEY>";
        }

        private string Protect(string plainText)
        {
            // MasterKey takes priority over the saved password; with neither, the text is returned
            // unencrypted, which Unprotect later passes through as XML. Protect and Unprotect pass
            // the same salt, so either one can read what the other writes.
            return !this.MasterKey.IsNullOrEmpty()
                       ? SecurityManager.EncryptWithSalt(plainText, this.MasterKey.FromSecureString(), Guid.Empty.ToString())
                       : !string.IsNullOrEmpty(this.MasterKeyPassword)
                             ? SecurityManager.EncryptWithSalt(plainText, this.MasterKeyPassword, Guid.Empty.ToString())
                             : plainText;
        }

        private string Unprotect(string content)
        {
            if (string.IsNullOrEmpty(content)) { return content; }

            // Text that already looks like XML, has a space after its first character, or starts
            // with CompressToken is not treated as encrypted and is returned unchanged.
            if (content.IsXml()) { return content; }

            if (content.IndexOf(" ", StringComparison.Ordinal) > 0) { return content; }

            if (this.IsCompressed(content)) { return content; }

            // Up to four attempts: a wrong key typed into the dialog shows an error and loops,
            // while a wrong saved password or a cancelled dialog ends at once; after four failures
            // the read ends as a user cancel.
            for (var i = 0; i < 4; i++)
            {
                try
                {
                    string unprotectedContent;

                    if (!this.OldMasterKey.IsNullOrEmpty()) { return SecurityManager.DecryptWithSalt(content, this.OldMasterKey.FromSecureString(), Guid.Empty.ToString()); }

                    // A saved password is promoted to MasterKey so later reads and writes use it
                    // without prompting.
                    if (this.MasterKey.IsNullOrEmpty() && !string.IsNullOrEmpty(this.MasterKeyPassword))
                    {
                        this.MasterKey = this.MasterKeyPassword.ToSecureString();
                    }

                    if (this.MasterKey.IsNullOrEmpty())
                    {
                        using (var frm = new FrmXmlDataSourceMasterKey())
                        {
                            frm.Image = this.ImageLarge;
                            UIManager.HideWaitProgress();
                            if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                            {
                                throw new UserCancelConnectionException();
                            }

                            // Decryption runs before the key is stored, so a wrong entry throws
                            // while MasterKey is still empty and the next attempt prompts again.
                            unprotectedContent = SecurityManager.DecryptWithSalt(content, frm.MasterKey.FromSecureString(), Guid.Empty.ToString());
                            this.MasterKey = frm.MasterKey;
                        }
                    }
                    else
                    {
                        unprotectedContent = SecurityManager.DecryptWithSalt(content, this.MasterKey.FromSecureString(), Guid.Empty.ToString());
                    }

                    return unprotectedContent;
                }
                catch (Exception exception)
                {
                    // A cancel is rethrown unchanged so the caller can tell it apart from a bad
                    // key.
                    if (exception is UserCancelConnectionException) { throw; }
                    LogManager.LogDebugError(exception);
                    if (!string.IsNullOrEmpty(this.MasterKeyPassword))
                    {
                        throw new Exception(Properties.MsgResources.TheSavedDataSourceMasterKeyIsIinvalidPleaseVerify + "\r\n\r\n" + exception.Message);
                    }

                    UIManager.ShowErrorMessage(Properties.MsgResources.TheEnteredMasterkeyIsInvalid + "\r\n\r\n" + exception.Message, false);
                }
            }

            throw new UserCancelConnectionException();
        }

        #endregion Methods
    }
}
