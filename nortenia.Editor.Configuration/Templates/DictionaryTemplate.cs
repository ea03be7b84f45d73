/*
 * Registry mapping configuration element types to the template interfaces marked with
 * TemplateDesigner. Init must run first, since List is null until then. Get finds the template
 * type for an element type at a section, walking up parent sections. GetCustomDesignerAttribute
 * then reads the designer attribute from that template's property of the same name.
 */
using System;
using System.Collections.Generic;
using nortenia.Collections;
using System.Linq.Expressions;
using System.IO;
using nortenia.Configuration;
using System.Configuration;
using System.Reflection;
using nortenia.Configuration.Models;
using CustomDesignerAttribute = nortenia.Configuration.Models.CustomDesignerAttribute;
namespace nortenia.Editor.Configuration.Templates
{
    public class Template
    {
        public string Name { get; set; }
        public TableCollection<Path, string> Path;
        public Template()
        {
            var param = Expression.Parameter(typeof(Path), "c");
            // The hand-built expression is c => c.PathContext, so a template's paths are looked up
            // by their context string.
            Path = new TableCollection<Path, string>(Expression.Lambda<Func<Path, string>>(Expression.Property(param, typeof(Path).GetMethod("get_PathContext")), param));
        }

    }
    public class Path
    {
        public string PathContext { get; set; }
        public Type Type { get; set; }
        public Path(string pathContext, Type type)
        {
            this.PathContext = pathContext;
            this.Type = type;
        }
    }
    public static class DictionaryTemplate
    {
        public static TableCollection<Template, string> List;
        /// <summary>
        /// Returns null when no template or same-named property exists. Once an applicable
        /// attribute with a PathName is chosen it stays, while a path-less one is replaced by any
        /// later match. Path-less A followed by matching B gives B, and B followed by path-less C
        /// still gives B.
        /// </summary>
        public static CustomDesignerAttribute GetCustomDesignerAttribute(PropertyInfo propertyInfo, IElementSection section)
        {
            CustomDesignerAttribute val = null;
            var type = Get(propertyInfo.ReflectedType, section);
            if (type != null)
            {
                var prop = type.GetProperty(propertyInfo.Name);
                if (prop != null)
                {
                    var tabAttribut = Attribute.GetCustomAttributes(prop);
                    foreach (var attr in tabAttribut)
                    {
                        if (Helpers.TypeHelper.IsOfType(attr.GetType(), typeof(CustomDesignerAttribute))
                            && AttributIsForMe(section, attr))
                        {
                            if (val == null || string.IsNullOrEmpty(val.PathName))
                            {
                                val = (CustomDesignerAttribute)attr;
                            }
                        }
                    }
                }
            }
            return val;
        }
        /// <summary>
        /// Non-designer attributes apply everywhere; a designer attribute goes to the path-checking
        /// overload.
        /// </summary>
        public static bool AttributIsForMe(IElementSection section, Attribute attribute)
        {
            if (attribute is CustomDesignerAttribute)
            {
                return AttributIsForMe(section, attribute as CustomDesignerAttribute);
            }
            return true;
        }
        public static bool AttributIsForMe(IElementSection section, CustomDesignerTypeAttribute attribute)
        {
            if (String.IsNullOrEmpty(attribute.PathName))
            {
                return true;
            }
            else if (ComparePath(section, attribute.PathName))
            {
                return true;
            }
            return false;
        }
        public static bool AttributIsForMe(IElementSection section, CustomDesignerAttribute attribute)
        {
            if (String.IsNullOrEmpty(attribute.PathName))
            {
                return true;
            }
            else if (ComparePath(section, attribute.PathName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Compares case-insensitively with the section's path and then each ancestor's, so an
        /// attribute path also matches sections nested below it.
        /// </summary>
        static bool ComparePath(IElementSection section, string path)
        {
            if (path.ToLower() == section.Path.ToLower())
            {
                return true;
            }
            if (section.ParentItem != null)
            {
                return ComparePath(section.ParentItem, path);
            }
            return false;
        }
        /// <summary>
        /// The key is the assembly-qualified name, so a TemplateDesigner type string must equal it
        /// exactly. If the type or the path is missing, the lookup retries on the parent section,
        /// and it returns null past the root.
        /// </summary>
        public static Type Get(Type type, IElementSection section)
        {
            Template template = null;
            Path path = null;
            if (List.TryGet(type.AssemblyQualifiedName, out template) && template.Path.TryGet(section.Path, out path))
            {
                return path.Type;
            }
            if (section.ParentItem != null)
            {
                return Get(type, section.ParentItem);
            }
            return null;
        }

        public static void Init()
        {
            // Assigning a new table means a repeated Init rebuilds the registry from scratch.
            List = new TableCollection<Template, string>((c) => c.Name);
            List.GetIndex(c => c.Name);

            // Only this assembly is scanned; each TemplateDesigner type adds a template holding
            // one path entry that points at that type.
            foreach (var type in typeof(DictionaryTemplate).Assembly.GetTypes())
            {
                TemplateDesignerAttribute attribute = (TemplateDesignerAttribute)Attribute.GetCustomAttribute(type, typeof(TemplateDesignerAttribute));
                if (attribute != null)
                {
                    var template = List.Add(new Template() { Name = attribute.TypeName });
                    template.Path.Add(new Path(attribute.Path, type));
                }
            }
        }
    }
}
