/*
 * Holds one side of a merge comparison. That side is either an editor ElementSection or a raw
 * ConfigurationSection, together with its XML text rendered with duplicate namespaces omitted.
 */
using System.Configuration;
using System.Xml.Linq;
using nortenia.Editor.Configuration;
namespace nortenia.Editor.Configuration.Merge
{
    public class Diff
    {
        string _text;
        public ElementSection ElementSection { get; set; }
        public ConfigurationSection Section { get; set; }
        public Enumside Side { get; set; }

        public string Text
        {
            get
            {
                return _text;
            }
        }

        /// <summary>
        /// Only sets the side; the public constructors add the source and its text.
        /// </summary>
        Diff(Enumside side)
        {
            this.Side = side;
        }
        public Diff(ElementSection elementSection, Enumside side)
            : this(side)
        {
            // A null source leaves Text null.
            if (elementSection != null)
            {
                ElementSection = elementSection;
                _text = elementSection.RawXml.ToString(  SaveOptions.OmitDuplicateNamespaces);
            }
        }

        public Diff(ConfigurationSection section, Enumside side)
            : this(side)
        {
            if (section != null)
            {
                this.Section = section;
                _text = section.SectionInformation.GetRawXml();
                // Empty raw XML is kept as it is, because XElement.Parse throws on an empty
                // string.
                if (!string.IsNullOrEmpty(_text))
                {
                    // Parsing and printing again gives this side the same layout as text rendered
                    // from an XElement.
                    _text = XElement.Parse(_text).ToString(SaveOptions.OmitDuplicateNamespaces);
                }
            }
        }
    }
}
