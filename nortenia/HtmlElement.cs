using System.Xml.Linq;
using System.Linq;

namespace nortenia
{
    /// <summary>
    /// Represents the classe HtmlElement that derives from the XElement class.
    /// </summary>
    public abstract class HtmlElement : XElement
    {
        /// <summary>
        /// The tag name is converted to an XName, so it must be a valid XML name.
        /// </summary>
        public HtmlElement(string balise) : base(balise) { }
    }
}
