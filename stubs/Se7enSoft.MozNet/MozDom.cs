// Stand-in for the MozNet (XULRunner) browser control: the page document and its nodes.
using System.Collections.Generic;

namespace Se7enSoft.MozNet
{
    public class MozDomNode
    {
        private readonly List<MozDomNode> childNodes = new List<MozDomNode>();

        public IEnumerable<MozDomNode> ChildNodes
        {
            get { return this.childNodes; }
        }
    }

    public class MozDomElement : MozDomNode
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> styles = new Dictionary<string, string>();

        public void Click()
        {
        }

        public string GetAttribute(string name)
        {
            string value;
            return this.attributes.TryGetValue(name, out value) ? value : string.Empty;
        }

        public void SetAttribute(string name, string value)
        {
            this.attributes[name] = value;
        }

        public void SetStyle(string name, string value)
        {
            this.styles[name] = value;
        }
    }

    public class MozWebDocument : MozDomNode
    {
        /// <summary>
        /// This always gives null in this stub, unlike a browser DOM, which returns the element
        /// that has that id.
        /// </summary>
        public MozDomElement GetElementById(string id)
        {
            return null;
        }
    }
}
