namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A saved search: its name, description, criteria, export type and how sub-connections are
    /// treated.
    /// </summary>
    public class SearchItemParameters
    {
        public SearchItemParameters()
        {
            // Starts with an empty array, so Data is never null unless it is set to null.
            Data = new SearchItemData[] {};
        }

        /// <summary>
        /// The data arrary
        /// </summary>
        public SearchItemData[] Data { get; set; }

        /// <summary>
        /// The description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the type of export.
        /// </summary>
        public ConnectionExportType ExportType { get; set; }

        /// <summary>
        /// The name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The sub connection mode.
        /// </summary>
        public SearchItemSubConnectionMode SubConnectionMode { get; set; }
    }
}
