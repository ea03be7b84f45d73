/*
 * Compares an already-loaded tree of ElementSection nodes against a
 * System.Configuration.Configuration and collects every difference in DiffListe, all during
 * construction. The first pass walks the tree and, for each present section, fetches the
 * configuration's section of the same name and compares their raw XML. The second pass walks the
 * configuration's declared groups and present sections and records any that no tree node matches
 * by name, passing null as the first argument to DiffItem.Create. On both sides, sections whose
 * ElementInformation.IsPresent is false are ignored.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml.Linq;

namespace nortenia.Editor.Configuration.Merge
{
    public class ConfigurationCompareHelper
    {
        /// <summary>
        /// Filled only by the constructor and the methods it calls; in each entry either the tree
        /// node or the configuration section may be null.
        /// </summary>
        public DiffListe DiffListe;

        public ConfigurationCompareHelper(ElementSection elementSection, System.Configuration.Configuration configuration)
        {

            DiffListe = new DiffListe();
            
                // Only section nodes and group nodes are visited, because CompareAllReadyLoaded
                // expects one of the two to be set.
                foreach (ElementSection item in elementSection.Items)
                {
                    if ((item.ConfigurationElement is ConfigurationSection) || (item.Group != null))
                    {
                        CompareAllReadyLoaded(item, configuration);
                    }
                }

                // Undeclared groups are skipped, and declared ones are searched recursively for
                // sections the tree lacks.
                foreach (string cgroupKey in configuration.SectionGroups.Keys)
                {
                    var cgroup = Datas.Lazy.GetObject(() => { return configuration.GetSectionGroup(cgroupKey); });
                    if (cgroup.IsDeclared == false)
                    {
                        continue;
                    }

                    CompareConfigurationGroup(cgroup, elementSection);
                }

                // Top-level sections that are absent from the file are skipped, so only sections
                // actually written there can be reported as missing from the tree.
                foreach (string sectionKey in configuration.Sections.Keys)
                {
                    var section = Datas.Lazy.GetObject(() => { return configuration.Sections[sectionKey];} );
                    if (section.ElementInformation.IsPresent == false)
                    {
                        continue;
                    }
                    if (CompareConfiguration(section,elementSection) == false)
                    {
                        DiffListe.Add(DiffItem.Create(null, section));
                    }
                }
            
        }

        /// <summary>
        /// Matches by name only and does not compare content: returns true as soon as any section
        /// or group node holds a present section with this SectionInformation.Name at any depth.
        /// </summary>
        private bool CompareConfiguration(ConfigurationSection section,ElementSection elementSection)
        {
            string name = section.SectionInformation.Name;
            foreach (ElementSection item in elementSection.Items)
            {
                if ((item.ConfigurationElement is ConfigurationSection) || (item.Group != null))
                {
                    var elem = FindElementSection(name, item);
                    if (elem != null)
                        return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Depth-first search that returns item itself when it matches, otherwise the direct child
        /// whose subtree holds the match, not the deepest node; callers only test for null. A
        /// non-present section or an undeclared group ends the search in that branch, children
        /// included.
        /// </summary>
        private ElementSection FindElementSection(string name,ElementSection item)
        {
            if (item.ConfigurationElement != null)
            {
                // Callers pass only nodes whose element is a ConfigurationSection or that carry a
                // group.
                var configurationSection = (item.ConfigurationElement as ConfigurationSection);
                if (configurationSection.ElementInformation.IsPresent == false)
                {
                    return null;
                }

                if (configurationSection.SectionInformation.Name == name)
                {
                    return item;
                }
            }
            else if((item.Group != null)&&(item.Group.IsDeclared == false))
            {
                return null;
            }



            foreach (ElementSection child in item.Items)
            {
                if ((child.ConfigurationElement is ConfigurationSection) || (child.Group != null))
                {
                    var elem = FindElementSection(name, child);
                    if (elem != null)
                        return child;
                }

            }


            return null;
        }

        /// <summary>
        /// Recurses into declared subgroups first, then checks each present section. A nested
        /// section is matched by name against the whole tree, not only against the node for this
        /// group.
        /// </summary>
        private void CompareConfigurationGroup(ConfigurationSectionGroup configurationSectionGroup,ElementSection elementSection)
        {
            foreach (string cgroupKey in configurationSectionGroup.SectionGroups.Keys)
            {
                var cgroup = Datas.Lazy.GetObject(() => { return configurationSectionGroup.SectionGroups[cgroupKey]; });
                if (cgroup.IsDeclared == false)
                {
                   continue;
                }

                CompareConfigurationGroup(cgroup, elementSection);
            }

            foreach (string sectionKey in configurationSectionGroup.Sections.Keys)
            {
                var section = Datas.Lazy.GetObject(() => { return configurationSectionGroup.Sections[sectionKey]; });
                if (section.ElementInformation.IsPresent == false)
                {
                    continue;
                }
                if (CompareConfiguration(section, elementSection) == false)
                {
                    DiffListe.Add(DiffItem.Create(null, section));
                }
            }
           
        }

        /// <summary>
        /// Also calls itself for group nodes, so sections at any depth under a declared group get
        /// compared.
        /// </summary>
        internal void CompareAllReadyLoaded(ElementSection elementSection, System.Configuration.Configuration configuration)
        {
            if (elementSection.ConfigurationElement is ConfigurationSection)
            {
                ConfigurationSection section = (elementSection.ConfigurationElement as ConfigurationSection);
                if (section.ElementInformation.IsPresent == true)
                {
                    string rawnew = string.Empty;
                    Datas.Lazy.Resolver.LastResolve.Clear();

                    ConfigurationSection sectionDefault = null;
                    try
                    {
                        // A null result, empty raw XML or any exception during the lookup each
                        // records a diff and stops; after an exception sectionDefault may still be
                        // null.
                        sectionDefault = Datas.Lazy.GetObject(() => { return configuration.GetSection(section.SectionInformation.Name); });
                        if (sectionDefault == null)
                        {
                            DiffListe.Add(DiffItem.Create(elementSection,sectionDefault));
                            return;
                        }
                        rawnew = sectionDefault.SectionInformation.GetRawXml();
                        if (string.IsNullOrEmpty(rawnew))
                        {
                            DiffListe.Add(DiffItem.Create(elementSection, sectionDefault));
                            return;
                        }

                    }
                    catch (Exception)
                    {
                        DiffListe.Add(DiffItem.Create(elementSection, sectionDefault));
                        return;
                    }

                    var oldXml = elementSection.RawXml;
                    // This sits outside the try, so malformed raw XML throws to the caller instead
                    // of being recorded as a diff.
                    var newXml = XElement.Parse(rawnew);

                    if (CompareXml(oldXml, newXml) == false)
                    {
                        DiffListe.Add(DiffItem.Create(elementSection,sectionDefault));
                    }
                }
            }
            else if(elementSection.Group.IsDeclared)
            {
                foreach (ElementSection item in elementSection.Items)
                {
                    if ((item.ConfigurationElement is ConfigurationSection) || (item.Group != null))
                    {
                        CompareAllReadyLoaded(item, configuration);
                    }
                }
            }
        }

        /// <summary>
        /// Exact string equality of the unindented serialization, so equivalent XML can still
        /// differ: &lt;a x="1" y="2"/&gt; and &lt;a y="2" x="1"/&gt; give different strings and
        /// return false.
        /// </summary>
        static bool CompareXml(XElement xml1,XElement xml2 )
        {

            string s = xml1.ToString(SaveOptions.DisableFormatting);
            string t = xml2.ToString(SaveOptions.DisableFormatting);
            return string.Equals(s, t);
        }
    }
}
