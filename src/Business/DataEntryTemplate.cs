/*
 * Holds a login template: a named mapping with its group, image and addresses, plus HTML element
 * names and a login type that are set separately.
 */
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataEntryTemplate
    {
        public DataEntryTemplate(string name, string mapping, string url, DataEntryTemplateGroup groupType, Image image)
        {
            Group = groupType;
            Image = image;
            Mapping = mapping;
            Name = name;

            // The constructor takes one address and wraps it in a one-element array; the HTML
            // names and login type keep their defaults until assigned.
            Urls = new[] { url };
        }

        public DataEntryTemplateGroup Group { get; set; }

        public string HtmlPasswordNameOrID { get; set; }
        public string HtmlSubmitNameOrID { get; set; }

        public string HtmlUserNameOrID { get; set; }

        public Image Image { get; set; }

        public DataEntryLoginType LoginType { get; set; }

        public string Mapping { get; set; }

        public string Name { get; set; }

        public string[] Urls { get; set; }
    }
}
