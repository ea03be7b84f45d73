/*
 * Has the same members as IGenerate, except that GenerateSection returns the section as an
 * XElement.
 */
using System;
using System.Xml.Linq;

namespace nortenia.CommonInteractive.Config
{
	public interface ITemplateGenerate : IBase
    {
        void Load(String filename);
        String DefaultName { get; set; }
        XElement GenerateSection();
    }
}
