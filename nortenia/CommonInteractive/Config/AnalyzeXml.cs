/*
 * Walks an XElement tree depth-first, applying an optional element test to each element and an
 * optional attribute test to each attribute. The result is true only if every test called returned
 * true. The public entry stores both tests in fields that the recursive overloads read, so each
 * call replaces the previous tests. Once Cancel is set, every overload returns true without
 * descending further.
 */
using nortenia.CommonInteractive.CodeParser;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace nortenia.CommonInteractive.Config
{
  public class AnalyzeXml
  {
    public bool Cancel { get; set; }

    public bool Visit(XElement xml, Func<XAttribute, bool> testAttribute = default(Func<XAttribute, bool>), Func<XElement, bool> testElement = default(Func<XElement, bool>))
    {
      _testAttribute = testAttribute;
      _testElement = testElement;
      return Visit(xml);
    }

    Func<XAttribute, bool> _testAttribute;
    Func<XElement, bool> _testElement;

    bool Visit(XElement xml)
    {
      if (Cancel)
        return true;
      var found = true;
      if (_testElement != default(Func<XElement, bool>))
        found = _testElement(xml) && found;

      // Each test result is put before `&& found`, so a failure does not short-circuit the rest of
      // the walk. Child elements are visited before this element's own attributes.
      found = Visit(xml.Elements()) && found;
      found = Visit(xml.Attributes()) && found;

      return found;
    }

    public bool Visit(IEnumerable<XAttribute> attributes)
    {
      if (Cancel)
        return true;
      var found = true;
      foreach (var item in attributes)
      {
        if (_testAttribute != default(Func<XAttribute, bool>))
          found = _testAttribute(item) && found;
      }
      return found;
    }

    public bool Visit(IEnumerable<XElement> xmls)
    {
      if (Cancel)
        return true;

      bool found = true;
      foreach (var item in xmls)
      {
        found = Visit(item) && found;
      }
      return found;
    }
  }
}
