/*
 * Gives data entry add-ons the shared parts of IDataEntryAddOn. The version is read from the
 * assembly of the concrete subclass, and the export methods default to returning nothing useful. A
 * subclass must supply the ID, name, description, images and CreateEditor. Unless a subclass
 * overrides them, ExportToHtml returns an empty string, ExportToXml hands the XML back unchanged,
 * and both CSV methods return empty arrays.
 */
using System;
using System.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The base of data entry add-ons; the exports give nothing unless overridden.
    /// </summary>
    public abstract class BaseDataEntryAddOn2 : IDataEntryAddOn
    {
        #region Properties

        public abstract string AddOnDescription { get; }

        public abstract Guid AddOnID { get; }

        public virtual string AddOnVersion
        {
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public abstract Image LargeImage { get; }

        public abstract string Name { get; }

        public abstract Image SmallImage { get; }

        #endregion

        #region Methods

        public abstract IDataEntryEditorUserControl CreateEditor();

        public virtual string ExportToHtml(string xml, string htmlStyleName, string password)
        {
            return string.Empty;
        }

        public virtual string ExportToXml(string xml)
        {
            return xml;
        }

        public virtual string[] GetCsvColumnns(string xml)
        {
            return new string[0];
        }

        public virtual string[] GetCsvValues(string xml)
        {
            return new string[0];
        }

        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
