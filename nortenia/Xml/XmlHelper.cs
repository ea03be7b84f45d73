using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Collections;

namespace nortenia.Xml
{
    /// <summary>
    /// Provides methods to find and fix corrupt Xml and convert Xml to an XElement
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// Parse a string of Xml into an XElement
        /// </summary>
        /// <param name="txt">The string containing the Xml</param>
        /// <param name="node">If successfull, node will be set to
        /// the correct XML node, else null</param>
        /// <returns>If successfull returns true, else false</returns>
        public static bool ConvertXml(string txt, out XElement node)
        {
            // Parses the text as given first, so well-formed XML never goes through the repair
            // pass.
            try
            {
                node = XElement.Parse(txt);
                return true;
            }

            catch (Exception)
            {

                // The repair is tried once; if the repaired text still fails to parse, node is
                // null and the result is false.
                txt = FixXml.Fix(txt);
                try
                {
                    node = XElement.Parse(txt);
                    return true;
                }
                catch (Exception) { }
            }
            node = null;
            return false;
        }
    }

    /// <summary>
    /// Walks the markup with a stack of open tags and rewrites the text in place to balance
    /// unmatched or stray closing tags.
    /// </summary>
    internal class FixXml
    {
        private Stack<string> _stack = new Stack<string>();

        public static string Fix(string txt)
        {

            FixXml fix = new FixXml();

            // Counts repairs made; the value is only incremented here.
            int error = 0;

            // Search the first '<'
            int index = -1;

            // Increase after the last '>' 
            int last = 0;

            try
            {
                // The loop ends when the next '<' search gives 0 or a negative value, or when an
                // exception aborts the scan.
                while (index != 0)
                {
                    // Search the first '<'
                    if (index == -1)
                    {
                        index = txt.IndexOf('<', last);
                    }

                    // Search the '>' after the last char '<'
                    last = txt.IndexOf('>', index);

                    // Get the markup
                    string markup = txt.Substring(index, last - index + 1);

                    // Is its a comment
                    if (markup.StartsWith("<!--"))
                    {
                        // Comments and CDATA push last past their terminator so '<' and '>' inside
                        // them are not treated as tags.
                        last = txt.IndexOf("-->", index);
                    }

                    // Is its a CDATA section
                    else if (markup.StartsWith("<![CDATA["))
                    {
                        last = txt.IndexOf("]]>", index);
                    }
                    // Is its a self-close like <br /> ?
                    else if (!markup.Replace(" ", "").EndsWith("/>"))
                    {

                        // Is it a close like </br> ?
                        if (markup.Replace(" ", "").StartsWith("</"))
                        {

                            // Get the tagname ( remove all extra chars )
                            string tag = markup.Substring(2);
                            // Keeps only the name characters (word characters, ':', '.' and '-') so
                            // "</ a >" compares as "a", and names such as "x:a" or "my-item" are kept.
                            tag = Regex.Replace(tag, @"[^\w:.-]", "");

                            // Peek the last tagname ( remove extra chars )
                            string peek = fix._stack.Peek().Substring(1);
                            // The stack holds the whole opening markup, so the name is cut at the
                            // first whitespace, '/' or '>'; for "<a href='x'>" this gives "a".
                            peek = Regex.Split(peek, @"[\s//>]").FirstOrDefault();

                            // Is it the same ?
                            if (tag == peek)
                            {
                                // Remove it from the stack
                                fix._stack.Pop();
                            }
                            else
                            {
                                // Get the markup name
                                string name = markup.Substring(2).ToLower();

                                // Is it a self close that is not closed?
                                if (name.StartsWith("br") || name.StartsWith("hr"))
                                {
                                    // An unmatched </br> or </hr> is rewritten as a self-closing
                                    // <br /> in place, so the text shifts but scanning goes on
                                    // from last.
                                    string before = txt.Substring(0, index);
                                    markup = "<" + tag + " />";
                                    string after = txt.Substring(last + 1);
                                    txt = before + markup + after;
                                    error++;
                                }
                                else
                                {
                                    // Search if the closing tag was not open
                                    int depth = Search(fix._stack, markup);

                                    // Not found
                                    if (depth == -1)
                                    {
                                        // A closing tag with no matching open tag anywhere on the
                                        // stack becomes an empty self-closed element of the same
                                        // name.
                                        string before = txt.Substring(0, index);
                                        markup = "<" + tag + " />";
                                        string after = txt.Substring(last + 1);
                                        txt = before + markup + after;
                                        error++;
                                    }
                                    // Something is open
                                    else
                                    {
                                        // Close the tag
                                        string replace = fix._stack.Pop();
                                        // Builds the closing tag for the innermost open element
                                        // and inserts it before the mismatched closing tag.
                                        var match = Regex.Match(replace, @"<[\w:.-]*");
                                        replace = "</" + match.Value.Substring(1) + ">";
                                        string before = txt.Substring(0, index);
                                        string after = txt.Substring(last + 1);

                                        // Add the markup
                                        txt = before + replace + markup + after;

                                        // Clear the stack
                                        fix._stack.Clear();

                                        // Get la new index
                                        index = -1;
                                        // Because text before index changed and the stack is
                                        // cleared, the scan restarts from the beginning of the
                                        // text.
                                        last = 0;
                                        error++;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Add to the stack
                            fix._stack.Push(markup);
                        }
                    }

                    // index is -1 only after a restart; otherwise the next tag is searched after
                    // the current one.
                    if (index != -1)
                    {
                        index = txt.IndexOf('<', last);
                        // An index of 0 stops the loop as well, since the while condition would
                        // otherwise restart at 0.
                        if (index >= txt.Length || index <= 0) break;
                    }
                }
            }
            catch (Exception) { }


            // Any exception, such as an unmatched '<' or a Peek on an empty stack, returns the
            // text as repaired up to that point.
            return txt;

        }

        /// <summary>
        /// Search in the stack
        /// </summary>
        private static int Search(Stack<string> stack, string balise)
        {
            // Skips "</" and the spaces after it and takes the tag name; the result is the depth
            // from the top of the stack, 0 being the innermost open tag, or -1 if the name is not
            // open.
            var match = Regex.Match(balise.Substring(2).TrimStart(), @"[\w:.-]*");
            string tag = match.Value;

            int index = 0;

            foreach (string s in stack)
            {
                match = Regex.Match(s, @"<[\w:.-]*");
                string name = match.Value.Substring(1);
                if (tag == name)
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
