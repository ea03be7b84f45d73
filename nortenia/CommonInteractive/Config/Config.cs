/*
 * Shared base for configuration tools. It loads a file either as an XElement, with DTDs
 * prohibited, or as a mapped exe Configuration. It also searches the Assemblies repository for
 * types. GetTypes(Type) narrows the repository to assemblies that reference the searched type's
 * assembly by simple name, then yields their types that implement the interface or derive from the
 * class. GetPath builds the slash-separated element path used in log messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Configuration;
using CommandLine;
using CommandLine.Attributes;
using CommonInteractive.Commands.Models;

namespace nortenia.CommonInteractive.Config
{
	public abstract class Config
	{
		public const string Initializer = "Initializer";
		public const string Wizard = "Wizard";

		public Config()
		{
			Assemblies = new AssemblyRepository();
		}
		public IOutput Log { get; set; }

		public static XElement GetXElement(string filename)
		{
			FileInfo fi = null;
			if (File.Exists(filename))
				fi = new FileInfo(filename);

			// With DTDs prohibited and no resolver, a document containing a DTD throws rather than
			// being processed, and no external resources are fetched.
			var settings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			XElement root;
			using (var reader = XmlReader.Create(filename, settings))
				root = XElement.Load(reader);

			return root;
		}

		public static Configuration GetConfiguration(string filename)
		{
			FileInfo fi = null;
			if (File.Exists(filename))
				fi = new FileInfo(filename);

			var exeMap = new ExeConfigurationFileMap() { ExeConfigFilename = fi.FullName };
			var conf = ConfigurationManager.OpenMappedExeConfiguration(exeMap, ConfigurationUserLevel.None);
			return conf;
		}
		public IScriptDescriptor ScriptDescriptor { get; set; }
		public IEnumerable<Assembly> Assemblies { get; set; }

		public IEnumerable<Type> GetTypes(Type search)
		{
			string fullName = search.Assembly.FullName;

			var assemblyName = search.Assembly.GetName();
			var rep = Assemblies as AssemblyRepository;

			// Only assemblies referencing the searched assembly are scanned, so the searched
			// assembly's own types are not returned unless it references itself.
			var assemblies = rep.SelectOnlyWithReference(assemblyName, false);

			foreach (var ass in assemblies)
			{
				foreach (var type in GetTypes(ass))
				{

					if (search.IsInterface)
					{
						// Matches by full interface name, case-sensitively, including interfaces
						// the type gets from its base types.
						if (type.GetInterface(search.FullName, false) != null)
						{
							yield return type;
						}
					}
					else
						if (type.IsSubclassOf(search))
						{
							yield return type;
						}
				}
			}
		}

		public Type[] GetTypes(Assembly ass)
		{
			Type[] types = null;
			try
			{
				types = ass.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				// Repeated loader messages are logged once each. The types that did load are still
				// returned, with the null entries removed.
				var msgs = e.LoaderExceptions.Select(c => c.Message).Distinct();

				foreach (var item in msgs)
					Log.WriteLine(string.Format("Can't be parsed type from the {0} assembly because : {1}", ass.FullName, item));

				types = e.Types.Where(c => c != null).ToArray();
			}
			return types;
		}

		public static IGenerate Create(Type mytype)
		{
			// Needs a public parameterless constructor, and returns null when the created object
			// does not implement IGenerate.
			return Activator.CreateInstance(mytype) as IGenerate;
		}
		public string GetPath(XElement element)
		{
			// Built from local names, so namespaces are dropped. For example, add under
			// connectionStrings under configuration gives "configuration/connectionStrings/add".
			var path = element.Name.LocalName;
			if (element.Parent != null)
				path = GetPath(element.Parent) + "/" + path;
			return path;
		}
	}
}
