/*
 * Defines the contract for one interface language: a resource manager and culture to look text up
 * with, a read-only string for each piece of user interface text, and a flag that marks a default
 * language. Every member is get-only, so callers only read text, and how each string is produced
 * is left to the implementing type.
 */
using System.Resources;
using System.Globalization;



namespace Languages {
    /// <summary>
    /// Implementers must supply every member below, so adding a caption means adding a property
    /// here and to each implementer, or the build fails.
    /// </summary>
    public interface ILanguage
	
	{
		
		/// <summary>
		/// EditorBrowsableState.Advanced hides this member from IntelliSense unless advanced
		/// members are shown, but it stays callable. Nothing here ties the string properties to
		/// this manager.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		global::System.Resources.ResourceManager ResourceManager { get;}
		/// <summary>
		/// Built when the object is created, from a fixed culture name: "en" for English, "fr" for
		/// French. Every string is looked up in this culture.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		global::System.Globalization.CultureInfo Culture {get;}

		/// <summary>
		/// Each property is one caption, label, column header, message, or property-grid name or
		/// description, named after where it appears. The names carry no culture, so each
		/// implementer returns its own text for the same name.
		/// </summary>
		string AddLanguageButton { get; }
		string AppIdLabel { get; }
		string AssemblyInfoPropertyDescription { get; }
		string AssemblyInfoPropertyName { get; }
		string AutoImportCheckBox { get; }
		string BingAppIdLink { get; }
		string CancelButton { get; }
		string CanNotCreateWindow { get; }
		string ClassPropertyDescription { get; }
		string ClassPropertyName { get; }
		string CommentsColumn { get; }
		string CompanyPropertyDescription { get; }
		string CompanyPropertyName { get; }
		string CompilePropertyDescription { get; }
		string CompilePropertyName { get; }
		string Description { get; }
		string DescriptionPropertyDescription { get; }
		string DescriptionPropertyName { get; }
		string FileNamePropertyDescription { get; }
		string FileNamePropertyName { get; }
		string FileVersionPropertyDescription { get; }
		string FileVersionPropertyName { get; }
		string FromLabel { get; }
		string GenerateButton { get; }
		string GenerateMessage { get; }
		string GuidPropertyDescription { get; }
		string GuidPropertyName { get; }
		string HidePropertiesButton { get; }
		string ImportButton { get; }
		string InitialDirectoryLabel { get; }
		string InstructionsLabel { get; }
		string InterfacePropertyDescription { get; }
		string InterfacePropertyName { get; }
		string LanguagePropertyDescription { get; }
		string LanguagePropertyName { get; }
		string MainClassPropertyDescription { get; }
		string MainClassPropertyName { get; }
		string NameColumn { get; }
		string NameSpacePropertyDescription { get; }
		string NameSpacePropertyName { get; }
		string NativeNamePropertyDescription { get; }
		string NativeNamePropertyName { get; }
		string NullStringsCommentsMessage { get; }
		string OKButton { get; }
		string OnlyResourcesOption { get; }
		string OptionsButton { get; }
		string OutputTypePropertyDescription { get; }
		string OutputTypePropertyName { get; }
		string PoweredByLabel { get; }
		string ProductPropertyDescription { get; }
		string ProductPropertyName { get; }
		string RemoveLanguageButton { get; }
		string RemoveRowsButton { get; }
		string RestoreDefaultsButton { get; }
		string SelectFolderMessage { get; }
		string SelectLanguageLink { get; }
		string SelectRowsTranslateMessage { get; }
		string ShowPropertiesButton { get; }
		string Title { get; }
		string TitlePropertyDescription { get; }
		string TitlePropertyName { get; }
		string ToolsMenu { get; }
		string TranslateButton { get; }
		string TranslatorSupportedCheckBox { get; }
		string TwoLanguagesTranslateMessage { get; }
		string VersionPropertyDescription { get; }
		string VersionPropertyName { get; }
		string VisualStudioButtonActiveProject { get; }
		string VisualStudioButtonDialogPrompt { get; }
		string VSProjectPropertyDescription { get; }
		string VSProjectPropertyName { get; }
		string WebSiteLabel { get; }
		string WPFSupportPropertyDescription { get; }
		string WPFSupportPropertyName { get; }
		/// <summary>
		/// The interface does not stop several implementers, or none, from returning true, so
		/// callers choosing the default must handle both cases.
		/// </summary>
		bool IsDefault { get; }
     
	}

    

}
