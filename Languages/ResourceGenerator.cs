using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Resources.Tools;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Build.BuildEngine;

namespace Languages {
	/// <summary>
	/// Generates several resource files and classes from a series of properties.
	/// </summary>
	[Serializable]
	public class ResourceGenerator : MarshalByRefObject {
		/// <summary>
		/// The extension for RESX files.
		/// </summary>
		public const string ResxExtension = ".resx";

		private string codeProvider = "csharp";
		private string codeExtension = ".cs";

		#region Public Methods

		/// <summary>
		/// Loads a resource config from an assembly.
		/// </summary>
		/// <param name="fileName">The assembly.</param>
		/// <returns>The config that was loaded.</returns>
		public ResourceGeneratorConfig LoadConfiguration(string fileName) {
			var config = new ResourceGeneratorConfig();

			if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
				var assembly = Assembly.LoadFrom(fileName);
				var attributes = Attribute.GetCustomAttributes(assembly);

				foreach (var attribute in attributes) {
					switch (attribute.GetType().Name) {
						case "AssemblyCompanyAttribute":
							config.Company = (attribute as AssemblyCompanyAttribute).Company;
							break;
						case "AssemblyDescriptionAttribute":
							config.Description = (attribute as AssemblyDescriptionAttribute).Description;
							break;
						case "AssemblyFileVersionAttribute":
							config.FileVersion = (attribute as AssemblyFileVersionAttribute).Version;
							break;
						case "GuidAttribute":
							config.Guid = (attribute as GuidAttribute).Value;
							break;
						case "NeutralResourcesLanguageAttribute":
							config.Language = (attribute as NeutralResourcesLanguageAttribute).CultureName;
							break;
						case "AssemblyProductAttribute":
							config.Product = (attribute as AssemblyProductAttribute).Product;
							break;
						case "AssemblyTitleAttribute":
							config.Title = (attribute as AssemblyTitleAttribute).Title;
							break;
						case "AssemblyVersionAttribute":
							config.Version = (attribute as AssemblyVersionAttribute).Version;
							break;
					}
				}

				var foundEnum = false;
				var types = assembly.GetExportedTypes();

				foreach (var type in types) {
					if (type.IsClass) {
						var property = type.GetProperty("Language");

						if (property != null && property.PropertyType.IsInterface) {
							var members = type.GetMember("GetLanguages");

							foreach (var member in members) {
								if (member.MemberType == MemberTypes.Method) {
									foundEnum = true;
									config.Class = type.Name;
									config.NameSpace = type.Namespace;
									config.Interface = property.PropertyType.Name;
									config.WPFSupport = type.GetInterface("INotifyPropertyChanged") != null;
									break;
								}
							}

							if (foundEnum)
								break;
						}
					}
				}

			}

			return config;
		}

		/// <summary>
		/// Generates the source code from the resources, classes, and languages.
		/// </summary>
		/// <param name="SelectedPath">The output path.</param>
		/// <param name="config">The config.</param>
		/// <param name="resourceLanguages">The languages.</param>
		public void Generate(string SelectedPath, ResourceGeneratorConfig config, ResourceLanguageCollection resourceLanguages) {
			if (string.IsNullOrEmpty(SelectedPath) || !Directory.Exists(SelectedPath))
				throw new DirectoryNotFoundException(SelectedPath);
			if (config == null)
				throw new ArgumentNullException("config");
			if (config.OutputType == ResourceGeneratorOutputType.CSharp || config.OutputType == ResourceGeneratorOutputType.VisualBasic) {
				if (string.IsNullOrEmpty(config.Interface))
					throw new ArgumentNullException("config.Interface");
				if (string.IsNullOrEmpty(config.NameSpace))
					throw new ArgumentNullException("config.NameSpace");
				if (config.MainClass && string.IsNullOrEmpty(config.Class))
					throw new ArgumentNullException("config.Class");
				if (config.WPFSupport && !config.MainClass)
					throw new ArgumentException("config.WPFSupport");
				if (config.VSProject && string.IsNullOrEmpty(config.Title))
					throw new ArgumentNullException("config.Title");
				if (string.IsNullOrEmpty(config.Language))
					throw new ArgumentNullException("config.Language");
			}
			if (resourceLanguages == null)
				throw new ArgumentNullException("resourceLanguages");
			if (resourceLanguages.Count < 1)
				throw new ArgumentException("resourceLanguages");

			SetProvider(config);

			var options = new CodeGeneratorOptions();
			var provider = CodeDomProvider.CreateProvider(codeProvider);
			var declaration = new CodeTypeDeclaration(config.Interface);
			declaration.TypeAttributes = TypeAttributes.Public | TypeAttributes.Interface;
			declaration.IsInterface = true;
			declaration.IsClass = false;
			var success = false;
			var found = false;
			var codeFiles = new List<string>();
			var resxFiles = new List<string>();
			var innoSetupMsgBuilder = new StringBuilder();

			if (config.OutputType == ResourceGeneratorOutputType.InnoSetup) {
				innoSetupMsgBuilder.AppendLine(";------------------------------------------------------------------------------");
				innoSetupMsgBuilder.AppendLine("; <auto-generated>");
				innoSetupMsgBuilder.AppendLine(";    This code was generated by a tool.");
				innoSetupMsgBuilder.AppendLine(";");
				innoSetupMsgBuilder.AppendLine(";    Changes to this file may cause incorrect behavior and will be lost if");
				innoSetupMsgBuilder.AppendLine(";    the code is regenerated.");
				innoSetupMsgBuilder.AppendLine("; </auto-generated>");
				innoSetupMsgBuilder.AppendLine(";------------------------------------------------------------------------------");
				innoSetupMsgBuilder.AppendLine();
				innoSetupMsgBuilder.AppendLine("[CustomMessages]");
			}

			Type baseType = null;
			CodeTypeMemberCollection wpfMembers = null;

			if (config.WPFSupport)
				wpfMembers = new CodeTypeMemberCollection();

			foreach (ResourceLanguage resourceLanguage in resourceLanguages) {
				#region Create Resx Files

				var culture = new CultureInfo(resourceLanguage.CultureName);
				var name = ValidateCultureEnglishName(culture.EnglishName);
				var resxPath = Path.Combine(SelectedPath, name + ResxExtension);
				resxFiles.Add(resxPath);

				using (var resxStream = new FileStream(resxPath, FileMode.Create, FileAccess.ReadWrite)) {
					using (var resourceWriter = new ResXResourceWriter(resxStream)) {
						foreach (Resource resource in resourceLanguage.Resources) {

							if (!string.IsNullOrEmpty(resource.PropertyName) && !string.IsNullOrEmpty(resource.Value)) {
								var node = new ResXDataNode(resource.PropertyName, resource.Value);
								node.Comment = resource.Comment;
								resourceWriter.AddResource(node);

								if (config.OutputType == ResourceGeneratorOutputType.InnoSetup) {
									innoSetupMsgBuilder.Append(culture.Name.Replace('-', '_'));
									innoSetupMsgBuilder.Append(".");
									innoSetupMsgBuilder.Append(resource.PropertyName);
									innoSetupMsgBuilder.Append("=");
									innoSetupMsgBuilder.Append(resource.Value);
									innoSetupMsgBuilder.Append(Environment.NewLine);
								}
							}
						}

						resourceWriter.Generate();
						resourceWriter.Close();
					}

					resxStream.Close();
				}

				#endregion

				if (config.OutputType == ResourceGeneratorOutputType.CSharp || config.OutputType == ResourceGeneratorOutputType.VisualBasic) {
					#region Create Class Files

					string[] unsupportedProperties;
					var unit = StronglyTypedResourceBuilder.Create(resxPath, name, config.NameSpace, provider, false, out unsupportedProperties);
					var property = new CodeMemberProperty();
					property.Attributes = MemberAttributes.Static | MemberAttributes.Public;
					property.Comments.Add(new CodeCommentStatement("<summary>", true));
					property.Comments.Add(new CodeCommentStatement(" Returns true if the current language is the default language.", true));
					property.Comments.Add(new CodeCommentStatement("</summary>", true));
					property.Name = "IsDefault";
					property.HasGet = true;
					property.HasSet = false;
					property.Type = new CodeTypeReference(typeof(bool));
					property.GetStatements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(culture.Name == config.Language)));
					unit.Namespaces[0].Types[0].Members.Add(property);

					foreach (CodeTypeMember member in unit.Namespaces[0].Types[0].Members) {
						var type = member.GetType();

						if (type == typeof(CodeConstructor))
							member.CustomAttributes.Clear();

						if (type == typeof(CodeMemberField)) {
							member.Attributes = MemberAttributes.Private;
						} else {
							member.Attributes = MemberAttributes.Final | MemberAttributes.Public;
						}

						if (type == typeof(CodeMemberProperty)) {
							var mbr = (member as CodeMemberProperty);

							if (string.Equals(member.Name, "Culture", StringComparison.Ordinal)) {
								mbr.HasSet = false;
								mbr.GetStatements.Clear();

								var fieldValue = new CodeFieldReferenceExpression(null, "resourceCulture");
								var methodReferenceExpression = new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(typeof(object)), "ReferenceEquals");
								var methodInvokeExpression = new CodeMethodInvokeExpression(methodReferenceExpression, fieldValue, new CodePrimitiveExpression(null));
								var typeReference = new CodeTypeReference(typeof(CultureInfo), CodeTypeReferenceOptions.GlobalReference);
								var objectCreateExpression = new CodeObjectCreateExpression(typeReference, new CodePrimitiveExpression(culture.Name));
								var statements = new CodeStatement[] { new CodeVariableDeclarationStatement(typeReference, "temp", objectCreateExpression), new CodeAssignStatement(fieldValue, new CodeVariableReferenceExpression("temp")) };
								mbr.GetStatements.Add(new CodeConditionStatement(methodInvokeExpression, statements));
								mbr.GetStatements.Add(new CodeMethodReturnStatement(fieldValue));
							}

							if (!success) {
								declaration.Members.Add(mbr);

								if (config.WPFSupport) {
									var wpfProperty = new CodeMemberProperty();
									wpfProperty.Attributes = MemberAttributes.Final | MemberAttributes.Public;
									wpfProperty.HasSet = false;
									wpfProperty.Name = mbr.Name;
									wpfProperty.Type = mbr.Type;
									var prop = new CodePropertyReferenceExpression(new CodePropertyReferenceExpression(null, "Language"), mbr.Name);
									wpfProperty.GetStatements.Add(new CodeMethodReturnStatement(prop));
									wpfMembers.Add(wpfProperty);
								}
							}

							mbr.ImplementationTypes.Add(declaration.Name);
						}
					}

					success = true;
					#endregion

					#region Update C# files and Compile

					var toStringMethod = new CodeMemberMethod();
					toStringMethod.Attributes = MemberAttributes.Public | MemberAttributes.Override;
					toStringMethod.Comments.Add(new CodeCommentStatement("<summary>", true));
					toStringMethod.Comments.Add(new CodeCommentStatement(" Returns a System.String that represents the current System.Object.", true));
					toStringMethod.Comments.Add(new CodeCommentStatement("</summary>", true));
					toStringMethod.Name = "ToString";
					toStringMethod.ReturnType = new CodeTypeReference(typeof(string));
					var cultureProperty = new CodePropertyReferenceExpression(null, "Culture");
					var propExpr = new CodePropertyReferenceExpression(cultureProperty, config.NativeName ? "NativeName" : "EnglishName");
					var returnStatement = new CodeMethodReturnStatement(propExpr);
					toStringMethod.Statements.Add(returnStatement);
					unit.Namespaces[0].Types[0].Members.Add(toStringMethod);

					if (config.OutputType == ResourceGeneratorOutputType.CSharp) {
						unit.Namespaces[0].Types[0].BaseTypes.Add(declaration.Name);
					} else {
						if (!found) {
							var temp = Path.GetTempFileName();

							using (var sw = new StreamWriter(temp)) {
								provider.GenerateCodeFromType(declaration, sw, options);
								sw.Close();
							}

							var dll = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".dll";
							var parameters = new CompilerParameters(new[] { "System.dll" }, dll);
							parameters.WarningLevel = 4;
							parameters.TreatWarningsAsErrors = true;
							provider.CompileAssemblyFromFile(parameters, new[] { temp });
							File.Delete(temp);
							var baseAssembly = Assembly.ReflectionOnlyLoadFrom(dll);
							baseType = baseAssembly.GetType(declaration.Name, true);
							found = true;
						}

						unit.Namespaces[0].Types[0].BaseTypes.Add(baseType);
					}

					var classPath = Path.Combine(SelectedPath, name + codeExtension);
					codeFiles.Add(classPath);

					using (var sw = new StreamWriter(classPath)) {
						provider.GenerateCodeFromCompileUnit(unit, sw, options);
						sw.Close();
					}

					#endregion
				}

				innoSetupMsgBuilder.Append(Environment.NewLine);
			}

			if (success) {
				#region Create Interface File
				CreateInterface(config, codeFiles, SelectedPath, declaration, provider, options);
				#endregion

				if (config.MainClass) {
					#region Create Main File
					CreateMainClass(config, codeFiles, SelectedPath, provider, options, wpfMembers);
					#endregion
				}

				if (config.AssemblyInfo) {
					#region Create Assembly File
					CreateAssemblyInfo(config, codeFiles, SelectedPath, provider, options);
					#endregion
				}

				if (config.VSProject) {
					#region Create Project Files
					CreateProject(config, codeFiles, resxFiles, SelectedPath);
					#endregion
				}

				if (config.Compile) {
					var dll = Path.Combine(SelectedPath, config.FileName);
					var parameters = new CompilerParameters(new[] { "System.dll" }, dll);
					parameters.WarningLevel = 4;
					parameters.TreatWarningsAsErrors = true;
					// Each class's ResourceManager looks up <NameSpace>.<name>.resources, so every
					// .resx is embedded in compiled form under that name.
					var resourcesPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
					Directory.CreateDirectory(resourcesPath);
					foreach (var resxFile in resxFiles) {
						var resourcesFile = Path.Combine(resourcesPath, config.NameSpace + "." + Path.GetFileNameWithoutExtension(resxFile) + ".resources");
						using (var reader = new ResXResourceReader(resxFile))
						using (var writer = new ResourceWriter(resourcesFile))
							foreach (DictionaryEntry entry in reader)
								writer.AddResource((string)entry.Key, entry.Value);
						parameters.EmbeddedResources.Add(resourcesFile);
					}
					provider.CompileAssemblyFromFile(parameters, codeFiles.ToArray());
					Directory.Delete(resourcesPath, true);
				}
			}

			if (config.OutputType == ResourceGeneratorOutputType.InnoSetup) {
				#region Create Inno Setup Messages File
				CreateInnoMessagesFile(innoSetupMsgBuilder, SelectedPath);
				#endregion
			}

		}
		#endregion

		#region Code Generators

		/// <summary>
		/// Creates the interface file.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <param name="codeFiles">The code files list.</param>
		/// <param name="basePath">The base path.</param>
		/// <param name="declaration">The interface declaration.</param>
		/// <param name="provider">The code provider.</param>
		/// <param name="options">The code options.</param>
		void CreateInterface(ResourceGeneratorConfig config, List<string> codeFiles, string basePath, CodeTypeDeclaration declaration, CodeDomProvider provider, CodeGeneratorOptions options) {
			var unit = new CodeCompileUnit();
			unit.Namespaces.Add(new CodeNamespace(config.NameSpace));
			unit.Namespaces[0].Types.Add(declaration);
			var classPath = Path.Combine(basePath, config.Interface + codeExtension);
			codeFiles.Add(classPath);

			using (var sw = new StreamWriter(classPath)) {
				provider.GenerateCodeFromCompileUnit(unit, sw, options);
				sw.Close();
			}
		}

		/// <summary>
		/// Creates the main class file.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <param name="codeFiles">The code files list.</param>
		/// <param name="basePath">The base path.</param>
		/// <param name="provider">The code provider.</param>
		/// <param name="options">The code options.</param>
		/// <param name="wpfMembers">The list of WPF members.</param>
		void CreateMainClass(ResourceGeneratorConfig config, List<string> codeFiles, string basePath, CodeDomProvider provider, CodeGeneratorOptions options, CodeTypeMemberCollection wpfMembers) {
			var classPath = Path.Combine(basePath, config.Class + codeExtension);
			codeFiles.Add(classPath);

			var unit = new CodeCompileUnit();
			unit.Namespaces.Add(new CodeNamespace(config.NameSpace));
			var declaration = new CodeTypeDeclaration();

			if (config.WPFSupport) {
				declaration.BaseTypes.Add(typeof(INotifyPropertyChanged));
				var reference = new CodeMemberEvent();
				reference.Attributes = MemberAttributes.Public;
				reference.ImplementationTypes.Add(typeof(INotifyPropertyChanged));
				reference.Name = "PropertyChanged";
				reference.Type = new CodeTypeReference(typeof(PropertyChangedEventHandler));
				declaration.Members.Add(reference);
			}

			declaration.Attributes = MemberAttributes.Public;
			declaration.TypeAttributes = TypeAttributes.Public;
			declaration.Name = config.Class;
			var field = new CodeMemberField(config.Interface, "_Language");
			field.Attributes |= MemberAttributes.Private;

			if (!config.WPFSupport)
				field.Attributes |= MemberAttributes.Static;

			declaration.Members.Add(field);

			if (!config.WPFSupport) {
				var constructor = new CodeConstructor();
				constructor.Attributes = MemberAttributes.Private;
				declaration.Members.Add(constructor);
			}

			var typeReference = new CodeTypeReference(config.Interface);
			var language = new CodeMemberProperty();
			language.Name = "Language";
			language.Comments.Add(new CodeCommentStatement("<summary>", true));
			language.Comments.Add(new CodeCommentStatement(" Call GetLanguages() to retrieve a list of possible languages that can be used to set this property.", true));
			language.Comments.Add(new CodeCommentStatement(" The default value is the default language.", true));
			language.Comments.Add(new CodeCommentStatement("</summary>", true));
			language.Attributes = MemberAttributes.Final | MemberAttributes.Public;

			if (!config.WPFSupport)
				language.Attributes |= MemberAttributes.Static;

			language.Type = typeReference;
			language.HasSet = true;
			var languageField = new CodeFieldReferenceExpression(null, "_Language");
			var condition = new CodeBinaryOperatorExpression();
			condition.Left = languageField;
			condition.Right = new CodePrimitiveExpression(null);
			condition.Operator = CodeBinaryOperatorType.IdentityEquality;
			CodeTypeReference listType;
			if (config.OutputType == ResourceGeneratorOutputType.CSharp) {
				listType = new CodeTypeReference("System.Collections.Generic.List<" + config.Interface + ">");
			} else {
				listType = new CodeTypeReference("System.Collections.Generic.List(Of " + config.Interface + ")");
			}
			var getLanguages = new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(declaration.Name), "GetLanguages");
			var loop = new CodeIterationStatement();
			loop.InitStatement = new CodeVariableDeclarationStatement(typeof(int), "i", new CodePrimitiveExpression(0));
			var i = new CodeVariableReferenceExpression("i");
			var loopTest = new CodeBinaryOperatorExpression();
			loopTest.Left = i;
			loopTest.Right = new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("list"), "Count");
			loopTest.Operator = CodeBinaryOperatorType.LessThan;
			loop.TestExpression = loopTest;
			var loopIncrement = new CodeBinaryOperatorExpression();
			loopIncrement.Left = i;
			loopIncrement.Right = new CodePrimitiveExpression(1);
			loopIncrement.Operator = CodeBinaryOperatorType.Add;
			loop.IncrementStatement = new CodeAssignStatement(i, loopIncrement);
			var indexer = new CodeIndexerExpression();
			indexer.TargetObject = new CodeVariableReferenceExpression("list");
			indexer.Indices.Add(i);
			var returnLanguage = new CodeMethodReturnStatement(languageField);
			var statements = new CodeStatement[] { new CodeAssignStatement(languageField, indexer), returnLanguage };
			loop.Statements.Add(new CodeConditionStatement(new CodePropertyReferenceExpression(indexer, "IsDefault"), statements));
			statements = new CodeStatement[] { new CodeVariableDeclarationStatement(listType, "list", new CodeMethodInvokeExpression(getLanguages)), loop };
			language.GetStatements.Add(new CodeConditionStatement(condition, statements));
			language.GetStatements.Add(returnLanguage);
			language.SetStatements.Add(new CodeAssignStatement(languageField, new CodeVariableReferenceExpression("value")));

			if (config.WPFSupport) {
				var method = new CodeMemberMethod();
				method.Name = "OnPropertyChanged";
				method.Attributes = MemberAttributes.Family;
				method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(PropertyChangedEventArgs), "e"));
				var hasHandlers = new CodeBinaryOperatorExpression();
				hasHandlers.Left = new CodeEventReferenceExpression(new CodeThisReferenceExpression(), "PropertyChanged");
				hasHandlers.Right = new CodePrimitiveExpression(null);
				hasHandlers.Operator = CodeBinaryOperatorType.IdentityInequality;
				var invokeMethod = new CodeDelegateInvokeExpression(hasHandlers.Left, new CodeThisReferenceExpression(), new CodeVariableReferenceExpression("e"));
				method.Statements.Add(new CodeConditionStatement(hasHandlers, new CodeExpressionStatement(invokeMethod)));
				loop = new CodeIterationStatement();
				loop.InitStatement = new CodeVariableDeclarationStatement(typeof(int), "i", new CodePrimitiveExpression(0));
				i = new CodeVariableReferenceExpression("i");
				loopTest = new CodeBinaryOperatorExpression();
				loopTest.Left = i;
				loopTest.Right = new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("properties"), "Length");
				loopTest.Operator = CodeBinaryOperatorType.LessThan;
				loop.TestExpression = loopTest;
				loopIncrement = new CodeBinaryOperatorExpression();
				loopIncrement.Left = i;
				loopIncrement.Right = new CodePrimitiveExpression(1);
				loopIncrement.Operator = CodeBinaryOperatorType.Add;
				loop.IncrementStatement = new CodeAssignStatement(i, loopIncrement);
				indexer = new CodeIndexerExpression();
				indexer.TargetObject = new CodeVariableReferenceExpression("properties");
				indexer.Indices.Add(i);
				var onPropertyChanged = new CodeMethodReferenceExpression(null, "OnPropertyChanged");
				var createEventArgs = new CodeObjectCreateExpression(typeof(PropertyChangedEventArgs), new CodePropertyReferenceExpression(indexer, "Name"));
				language.SetStatements.Add(new CodeVariableDeclarationStatement(typeof(Type), "t", new CodeTypeOfExpression(declaration.Name)));
				var typeVariable = new CodeVariableReferenceExpression("t");
				var getProperties = new CodeMethodReferenceExpression(typeVariable, "GetProperties");
				language.SetStatements.Add(new CodeVariableDeclarationStatement(typeof(PropertyInfo[]), "properties", new CodeMethodInvokeExpression(getProperties)));
				loop.Statements.Add(new CodeVariableDeclarationStatement(typeof(PropertyChangedEventArgs), "e", createEventArgs));
				loop.Statements.Add(new CodeMethodInvokeExpression(onPropertyChanged, new CodeVariableReferenceExpression("e")));
				language.SetStatements.Add(loop);
				declaration.Members.Add(method);
			}

			declaration.Members.Add(language);

			if (wpfMembers != null) {
				foreach (CodeTypeMember member in wpfMembers) {
					declaration.Members.Add(member);
				}
			}

			var getLanguagesMethod = new CodeMemberMethod();
			getLanguagesMethod.Attributes = MemberAttributes.Final | MemberAttributes.Public | MemberAttributes.Static;
			getLanguagesMethod.Comments.Add(new CodeCommentStatement("<summary>", true));
			getLanguagesMethod.Comments.Add(new CodeCommentStatement(" Gets a list of available languages defined in this assembly.", true));
			getLanguagesMethod.Comments.Add(new CodeCommentStatement("</summary>", true));
			getLanguagesMethod.Name = "GetLanguages";
			getLanguagesMethod.ReturnType = listType;
			getLanguagesMethod.Statements.Add(new CodeVariableDeclarationStatement(listType, "items", new CodeObjectCreateExpression(listType)));
			var items = new CodeVariableReferenceExpression("items");
			var exportedTypes = new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Assembly)), "GetExecutingAssembly"), "GetExportedTypes");
			getLanguagesMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(System.Type[]), "exportedTypes", exportedTypes));
			loop = new CodeIterationStatement();
			loop.InitStatement = new CodeVariableDeclarationStatement(typeof(int), "i", new CodePrimitiveExpression(0));
			i = new CodeVariableReferenceExpression("i");
			loopTest = new CodeBinaryOperatorExpression();
			loopTest.Left = i;
			loopTest.Right = new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("exportedTypes"), "Length");
			loopTest.Operator = CodeBinaryOperatorType.LessThan;
			loop.TestExpression = loopTest;
			loopIncrement = new CodeBinaryOperatorExpression();
			loopIncrement.Left = i;
			loopIncrement.Right = new CodePrimitiveExpression(1);
			loopIncrement.Operator = CodeBinaryOperatorType.Add;
			loop.IncrementStatement = new CodeAssignStatement(i, loopIncrement);
			indexer = new CodeIndexerExpression();
			indexer.TargetObject = new CodeVariableReferenceExpression("exportedTypes");
			indexer.Indices.Add(i);
			condition = new CodeBinaryOperatorExpression();
			condition.Left = new CodeMethodInvokeExpression(indexer, "GetInterface", new CodePrimitiveExpression(config.Interface));
			condition.Right = new CodePrimitiveExpression(null);
			condition.Operator = CodeBinaryOperatorType.IdentityInequality;
			var tryCatch = new CodeTryCatchFinallyStatement();
			tryCatch.CatchClauses.Add(new CodeCatchClause());
			var create = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Activator)), "CreateInstance", indexer);
			tryCatch.TryStatements.Add(new CodeVariableDeclarationStatement(typeof(object), "obj", create));
			var obj = new CodeVariableReferenceExpression("obj");
			tryCatch.TryStatements.Add(new CodeVariableDeclarationStatement(typeReference, "interfaceReference", new CodeCastExpression(typeReference, obj)));
			var valueStatement = new CodeBinaryOperatorExpression();
			valueStatement.Left = new CodeVariableReferenceExpression("interfaceReference");
			valueStatement.Right = new CodePrimitiveExpression(null);
			valueStatement.Operator = CodeBinaryOperatorType.IdentityInequality;
			var addStatement = new CodeMethodInvokeExpression(items, "Add", new CodeVariableReferenceExpression("interfaceReference"));
			var list = new CodeStatement[] { new CodeExpressionStatement(addStatement) };
			tryCatch.TryStatements.Add(new CodeConditionStatement(valueStatement, list));
			loop.Statements.Add(new CodeConditionStatement(new CodePropertyReferenceExpression(indexer, "IsClass"), new CodeStatement[] { new CodeConditionStatement(condition, new CodeStatement[] { tryCatch }) }));
			getLanguagesMethod.Statements.Add(loop);
			getLanguagesMethod.Statements.Add(new CodeMethodReturnStatement(items));
			declaration.Members.Add(getLanguagesMethod);
			unit.Namespaces[0].Types.Add(declaration);

			using (var sw = new StreamWriter(classPath)) {
				provider.GenerateCodeFromCompileUnit(unit, sw, options);
				sw.Close();
			}
		}

		/// <summary>
		/// Creates the assembly info file.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <param name="codeFiles">The code files list.</param>
		/// <param name="basePath">The base path.</param>
		/// <param name="provider">They code provider.</param>
		/// <param name="options">The code options.</param>
		void CreateAssemblyInfo(ResourceGeneratorConfig config, List<string> codeFiles, string basePath, CodeDomProvider provider, CodeGeneratorOptions options) {
			var unit = new CodeCompileUnit();
			AddAssemblyAttribute(unit, typeof(AssemblyTitleAttribute), config.Title);
			AddAssemblyAttribute(unit, typeof(AssemblyCompanyAttribute), config.Company);
			AddAssemblyAttribute(unit, typeof(AssemblyDescriptionAttribute), config.Description);
			AddAssemblyAttribute(unit, typeof(AssemblyProductAttribute), config.Product);
			AddAssemblyAttribute(unit, typeof(AssemblyCopyrightAttribute), "Copyright © " + config.Company + " " + DateTime.Today.Year.ToString(CultureInfo.InvariantCulture));
			AddAssemblyAttribute(unit, typeof(AssemblyTrademarkAttribute), config.Company + " ® All Rights Reserved.");
			AddAssemblyAttribute(unit, typeof(AssemblyVersionAttribute), config.Version);
			AddAssemblyAttribute(unit, typeof(AssemblyFileVersionAttribute), config.FileVersion);
			AddAssemblyAttribute(unit, typeof(GuidAttribute), config.Guid);
			AddAssemblyAttribute(unit, typeof(NeutralResourcesLanguageAttribute), config.Language);
			AddAssemblyAttribute(unit, typeof(ComVisibleAttribute), false);
			AddAssemblyAttribute(unit, typeof(CLSCompliantAttribute), true);
			var assemblyPath = Path.Combine(basePath, "AssemblyInfo" + codeExtension);
			codeFiles.Add(assemblyPath);

			using (var sw = new StreamWriter(assemblyPath)) {
				provider.GenerateCodeFromCompileUnit(unit, sw, options);
				sw.Close();
			}
		}

		/// <summary>
		/// Creates the project file.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <param name="codeFiles">The code files list.</param>
		/// <param name="resxFiles">The RESX files list.</param>
		/// <param name="basePath">The base path.</param>
		void CreateProject(ResourceGeneratorConfig config, List<string> codeFiles, List<string> resxFiles, string basePath) {
			var engine = new Engine();
			var project = new Project(engine);
			project.DefaultTargets = "Build";

			var globalGroup = project.AddNewPropertyGroup(false);
			globalGroup.AddNewProperty("AssemblyName", Path.GetFileNameWithoutExtension(config.FileName));

			if (config.OutputType == ResourceGeneratorOutputType.CSharp)
				globalGroup.AddNewProperty("RootNamespace", config.NameSpace);

			globalGroup.AddNewProperty("OutputType", "Library");

			var debugGroup = project.AddNewPropertyGroup(false);
			debugGroup.Condition = " '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' ";
			debugGroup.AddNewProperty("OutputPath", @"bin\Debug\");
			debugGroup.AddNewProperty("TreatWarningsAsErrors", "true");
			debugGroup.AddNewProperty("CheckForOverflowUnderflow", "true");
			debugGroup.AddNewProperty("DebugType", "full");
			debugGroup.AddNewProperty("WarningLevel", "4");

			var releaseGroup = project.AddNewPropertyGroup(false);
			releaseGroup.Condition = " '$(Configuration)|$(Platform)' == 'Release|AnyCPU' ";
			releaseGroup.AddNewProperty("OutputPath", @"bin\Release\");
			releaseGroup.AddNewProperty("TreatWarningsAsErrors", "true");
			releaseGroup.AddNewProperty("Optimize", "true");
			releaseGroup.AddNewProperty("DebugType", "pdbonly");
			releaseGroup.AddNewProperty("WarningLevel", "4");

			project.AddNewItem("Reference", "System");

			foreach (var codeFile in codeFiles) {
				project.AddNewItem("Compile", Path.GetFileName(codeFile));
			}

			foreach (var resxFile in resxFiles) {
				BuildItem bi = project.AddNewItem("EmbeddedResource", Path.GetFileName(resxFile));
				bi.SetMetadata("DependentUpon", Path.GetFileNameWithoutExtension(resxFile) + codeExtension);
			}

			if (config.OutputType == ResourceGeneratorOutputType.CSharp) {
				project.AddNewImport(@"$(MSBuildBinPath)\Microsoft.CSharp.targets", string.Empty);
				project.Save(Path.Combine(basePath, config.Title + ".csproj"));
			} else {
				project.AddNewImport(@"$(MSBuildBinPath)\Microsoft.VisualBasic.targets", string.Empty);
				project.Save(Path.Combine(basePath, config.Title + ".vbproj"));
			}
		}

		/// <summary>
		/// Creates the Inno Setup Messages file.
		/// </summary>
		/// <param name="sb">The builder.</param>
		/// <param name="basePath">The base path.</param>
		static void CreateInnoMessagesFile(StringBuilder sb, string basePath) {
			var path = Path.Combine(basePath, "CustomMessages.iss");
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Adds an attribute to the assembly.
		/// </summary>
		/// <param name="unit">The unit.</param>
		/// <param name="attribute">The attribute.</param>
		/// <param name="value">The value.</param>
		static void AddAssemblyAttribute(CodeCompileUnit unit, Type attribute, object value) {
			var attr = new CodeAttributeDeclaration(new CodeTypeReference(attribute));
			attr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(value)));
			unit.AssemblyCustomAttributes.Add(attr);
		}

		/// <summary>
		/// Sets the code provider by config type.
		/// </summary>
		/// <param name="config">The config.</param>
		void SetProvider(ResourceGeneratorConfig config) {
			if (config.OutputType == ResourceGeneratorOutputType.VisualBasic) {
				codeProvider = "vb";
				codeExtension = ".vb";
			} else {
				codeProvider = "csharp";
				codeExtension = ".cs";
			}
		}

		#endregion

		#region Validation Methods

		/// <summary>
		/// Validates the english name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The validated name.</returns>
		internal static string ValidateCultureEnglishName(string name) {
			if (!string.IsNullOrEmpty(name)) {
				name = name.Replace(' ', '_');
				name = name.Replace('(', '_');
				name = name.Replace(')', '_');
			}

			return name;
		}

		#endregion

	}
}
