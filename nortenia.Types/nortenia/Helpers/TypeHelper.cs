/*
 * A static constructor fills a table of GAC assemblies grouped by simple name. CheckReferences
 * walks an assembly's reference tree lazily and yields the full names of references found neither
 * in that table nor as a .dll in ClsGetTypes.Directories. LoadAssembly loads a whole reference
 * tree through the current AppDomain. The remaining methods test type compatibility and read
 * display attributes.
 */
namespace nortenia.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Types;

    using Types.LazyLoading;

    using AssemblyName = System.Reflection.AssemblyName;

    /// <summary>
    /// aide objet type
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// Runs once before the class is first used; an exception from the GAC scan surfaces as a
        /// TypeInitializationException on every later use of the class.
        /// </summary>
        static TypeHelper(){
            Gac = new AssemblyDescriptionCollection();
            foreach (var description in new GlobalAssemblyCash().Assemblies())
                Gac.Add(new Types.AssemblyName { Name = description.Name }).Add(description);
        }


        private static AssemblyDescriptionCollection Gac;
        
        /// <summary>
        /// Static and never cleared, so an assembly handled once by LoadAssembly is skipped for the
        /// rest of the process.
        /// </summary>
        static HashSet<string> loaded = new HashSet<string>();

        /// <summary>
        /// afin de vérifier les dll manquante 
        /// </summary>
        public static IEnumerable<string> CheckReferences(this Assembly ass)
        {
            // Each call starts its own visited list; the results are produced lazily, so nothing
            // is checked until the caller enumerates them.
            return CheckReferences(ass, new List<string>());
        }

        private static IEnumerable<string> CheckReferences(Assembly ass, List<string> list)
        {
            // Records every assembly visited within the call, so shared or circular references
            // are only walked once.
            list.Add(ass.FullName);
            AssemblyName[] assemblies = ass.GetReferencedAssemblies();
            foreach (var reference in assemblies)
            {
                // References known to the GAC table by simple name are skipped without being
                // loaded.
                if (Gac.ContainsAssembly(reference.FullName))
                {
                    continue;
                }

                // A reference with no matching .dll in the search directories is reported, and its
                // own references are not walked.
                if (!VerifyFile(ClsGetTypes.Directories, reference))
                {
                    yield return reference.FullName;
                    continue;
                }

                Assembly referencedAssembly;
                // A full name with a comma is loaded by identity; otherwise it is read as a file
                // path.
                if (reference.FullName.Contains(","))
                {
                    referencedAssembly = Assembly.Load(reference.FullName);
                }
                else
                {
                    referencedAssembly = Assembly.LoadFile(reference.FullName);
                }

                if (list.Contains(referencedAssembly.FullName))
                {
                    continue;
                }

                foreach (var s in CheckReferences(referencedAssembly, list))
                {
                    yield return s;
                }
            }
        }

        /// <summary>
        /// Returns true when any directory, searched recursively, holds a file named after the
        /// simple name plus ".dll", e.g. "Foo.dll" for reference "Foo"; a null list returns false.
        /// </summary>
        private static bool VerifyFile(IEnumerable<DirectoryInfo> dirs, AssemblyName item)
        {
            if (dirs == null)
            {
                return false;
            }

            foreach (var dir in dirs)
            {
                if (dir.GetFiles(item.Name + ".dll", SearchOption.AllDirectories).Count() >0)
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Loads the whole reference tree recursively; each assembly is visited once, across calls
        /// as well, so a circular reference ends.
        /// </summary>
        public static void LoadAssembly(this Assembly ass)
        {
            // HashSet.Add returns false for a name already recorded, which ends the recursion.
            if (!loaded.Add(ass.FullName))
                return;

            AssemblyName[] assemblies = ass.GetReferencedAssemblies();
            foreach (var reference in assemblies)
            {
                // Each reference is loaded into the current domain by full name; a load failure
                // propagates and stops the walk.
                LoadAssembly(AppDomain.CurrentDomain.Load(reference.FullName));
            }
        }

        public static bool IsOfType(this Type type, Type searchtype)
        {
            if (type == null || searchtype == null)
            {
                return false;
            }

            // For a class the type must be equal or derived; for an interface it must be or
            // implement it, closed generic ones included, or match it by full name ignoring case.
            if (searchtype.IsClass)
            {
                // For example, a class derived from Control matches Control; the equality test is
                // needed because IsSubclassOf excludes the type itself.
                return type == searchtype || type.IsSubclassOf(searchtype);
            }

            return searchtype.IsInterface && (searchtype.IsAssignableFrom(type) || type.GetInterface(searchtype.FullName, true) != null);
        }

        /// <summary>
        /// True as soon as any listed type matches; an empty list gives false.
        /// </summary>
        public static bool IsOfType(this Type type, params Type[] searchtypes)
        {
            foreach (var searchtype in searchtypes)
            {
                if (IsOfType(type, searchtype))
                {
                    return true;
                }
            }

            return false;
        }

        public static T GetAttribute<T>(this Type type) where T : Attribute
        {
            // Returns null when the attribute is absent; GetCustomAttribute throws if the
            // attribute is applied more than once.
            return (T)Attribute.GetCustomAttribute(type, typeof(T));
        }

        public static string DisplayName(this Type type)
        {
            var attribute =  type.GetAttribute<DisplayNameAttribute>();
            // A type without DisplayNameAttribute yields an empty string, not null.
            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute.DisplayName;
        }

        public static string Description(this Type type)
        {
            var attribute = type.GetAttribute<DescriptionAttribute>();
            // A type without DescriptionAttribute yields an empty string, not null.
            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute.Description;
        }
    }
}
