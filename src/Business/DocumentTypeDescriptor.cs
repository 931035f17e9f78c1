/*
 * Supplies the behaviour shared by document types: a typed view of the stored type value and a
 * type ID built by the document type manager. It also gives defaults that derived types override
 * for filter, embedding, editors and connectors, and it matches files and type values.
 * IsDocumentFile works only from the Filter string, so a type with no filter claims no file. The
 * static converter turns a stored value in any accepted form into the enum.
 */
using System.Drawing;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of document types: the file filter they open and how they are shown.
    /// </summary>
    public abstract class DocumentTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<DocumentConnectionType, FreBaseDocumentTypeSettings>
    {
        #region Constructors

        protected DocumentTypeDescriptor(string name, DocumentConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public DocumentConnectionType ConnectionType
        {
            get { return (DocumentConnectionType)this.TypeValue; }
        }

        /// <summary>
        /// Built by DocumentTypeManager from the typed value and the sub type.
        /// </summary>
        public override string TypeID
        {
            get { return Managers.DocumentTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        /// <summary>
        /// Open-file dialog filter, e.g. "PDF files (*.pdf)|*.pdf".
        /// </summary>
        public virtual string Filter
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The defaults allow no embedded view and allow external opening; derived types override
        /// either one.
        /// </summary>
        public virtual bool SupportEmbedded
        {
            get { return false; }
        }

        public virtual bool SupportExternal
        {
            get { return true; }
        }

        public virtual Frames.DocumentSettings.FreBaseAttachmentTypeSettings CreateAttachmentEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        /// <summary>
        /// Returns null by default, so a type opens nothing unless it overrides this.
        /// </summary>
        public virtual BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return null;
        }

        /// <summary>
        /// True when the file's extension is one of the patterns of the filter.
        /// </summary>
        public virtual bool IsDocumentFile(string file)
        {
            string extension = Path.GetExtension(file);
            // A file without an extension, or a type with an empty filter, never counts as a
            // document.
            if (string.IsNullOrEmpty(extension) || string.IsNullOrEmpty(this.Filter))
            {
                return false;
            }

            string[] parts = this.Filter.Split('|');
            // The filter alternates labels and pattern lists, so odd indices hold the patterns.
            // For example, "Images|*.png;*.JPG" gives "*.png;*.JPG", and for "a.jpg" the extension
            // ".jpg" matches ".JPG" because case is ignored.
            for (int i = 1; i < parts.Length; i += 2)
            {
                foreach (string pattern in parts[i].Split(';'))
                {
                    if (string.Equals(Path.GetExtension(pattern.Trim()), extension, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Methods

        public virtual FreBaseDocumentTypeSettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public virtual bool IsOfType(DocumentConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // An empty own sub type matches any requested sub type; otherwise the two must match,
            // with case ignored.
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // Values that are not DocumentConnectionType, such as a boxed int, are rejected rather
            // than converted.
            return connectionType is DocumentConnectionType && this.IsOfType((DocumentConnectionType)connectionType, connectionSubType);
        }

        /// <summary>
        /// Converts a stored type value (the enum itself, its number or its name) to DocumentConnectionType.
        /// </summary>
        public static DocumentConnectionType ToConnectionDocumentType(object value)
        {
            if (value is DocumentConnectionType)
            {
                return (DocumentConnectionType)value;
            }

            // Any int is cast, including one with no named enum member.
            if (value is int)
            {
                return (DocumentConnectionType)(int)value;
            }

            DocumentConnectionType result;
            // TryParse ignores case and also accepts a numeric string such as "2". Null or
            // unparsable input falls through to the enum's default value.
            if (value != null && System.Enum.TryParse(value.ToString(), true, out result))
            {
                return result;
            }

            return default(DocumentConnectionType);
        }

        #endregion
    }
}
