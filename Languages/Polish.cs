namespace Languages {
    using System;



    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // StronglyTypedResourceBuilder class generated automatically by the
    // tool: System.Resources.Tools.StronglyTypedResourceBuilder.
    // Class should not be directly modified. No modifications should be made to this class.
    //
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Polish : ILanguage {

        /// <summary>
        /// Created on first use of the ResourceManager property at the end of this class, then
        /// reused for every later lookup on this instance.
        /// </summary>
        private global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Set by the constructor through the Culture property. The string getters pass this field
        /// directly, so they resolve against "pl" from the first read.
        /// </summary>
        private global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Only the culture is set here; the manager is created on first use.
        /// </summary>
        public Polish() {
            resourceCulture = Culture;
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Add Language &gt;&gt;.
        /// </summary>
        public string AddLanguageButton {
            get {
                // Passes the resourceCulture field, which the constructor has already set, so the
                // text is looked up in Polish. GetString returns null if the key exists in no
                // culture along the fallback chain.
                return ResourceManager.GetString("AddLanguageButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bing&apos;s Application Id:.
        /// </summary>
        public string AppIdLabel {
            get {
                // The key must match the .resx entry name exactly. A mismatch is only seen at run
                // time as a null caption.
                return ResourceManager.GetString("AppIdLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type true if you&apos;d like to include AssemblyInfo class to your project, otherwise false.
        /// </summary>
        public string AssemblyInfoPropertyDescription {
            get {
                return ResourceManager.GetString("AssemblyInfoPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to AssemblyInfo.
        /// </summary>
        public string AssemblyInfoPropertyName {
            get {
                return ResourceManager.GetString("AssemblyInfoPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import automatically by checking the file name. (e.g.: Sample.fr.resx).
        /// </summary>
        public string AutoImportCheckBox {
            get {
                // The example file name in this text has a culture code between the base name and
                // ".resx". Translators should keep that shape so the hint stays correct.
                return ResourceManager.GetString("AutoImportCheckBox", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to How can I get a Bing API Application Id?.
        /// </summary>
        public string BingAppIdLink {
            get {
                return ResourceManager.GetString("BingAppIdLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Cancel.
        /// </summary>
        public string CancelButton {
            get {
                // An '&' in the text marks the keyboard mnemonic when it is used as a Windows
                // Forms caption. The Polish translation should keep one '&' before a letter that
                // is unique on its form.
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Can not create window..
        /// </summary>
        public string CanNotCreateWindow {
            get {
                return ResourceManager.GetString("CanNotCreateWindow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the name (with namespace) of the main class of resources..
        /// </summary>
        public string ClassPropertyDescription {
            get {
                return ResourceManager.GetString("ClassPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Class.
        /// </summary>
        public string ClassPropertyName {
            get {
                return ResourceManager.GetString("ClassPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comments.
        /// </summary>
        public string CommentsColumn {
            get {
                return ResourceManager.GetString("CommentsColumn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the name of the company for the assembly..
        /// </summary>
        public string CompanyPropertyDescription {
            get {
                return ResourceManager.GetString("CompanyPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        public string CompanyPropertyName {
            get {
                return ResourceManager.GetString("CompanyPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type true if you&apos;d like to include compiled files to your project, otherwise false.
        /// </summary>
        public string CompilePropertyDescription {
            get {
                return ResourceManager.GetString("CompilePropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Compile.
        /// </summary>
        public string CompilePropertyName {
            get {
                return ResourceManager.GetString("CompilePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Sample Description&gt;.
        /// </summary>
        public string Description {
            get {
                // The neutral text wraps this value in angle brackets, as it does for Title, so it
                // reads as a placeholder sample value.
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type in the description for the assembly.
        /// </summary>
        public string DescriptionPropertyDescription {
            get {
                return ResourceManager.GetString("DescriptionPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public string DescriptionPropertyName {
            get {
                return ResourceManager.GetString("DescriptionPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type in the file name of the assembly when compiled with no extension. (e.g.: Sample).
        /// </summary>
        public string FileNamePropertyDescription {
            get {
                return ResourceManager.GetString("FileNamePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FileName.
        /// </summary>
        public string FileNamePropertyName {
            get {
                return ResourceManager.GetString("FileNamePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type in the informational version for the assembly..
        /// </summary>
        public string FileVersionPropertyDescription {
            get {
                return ResourceManager.GetString("FileVersionPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FileVersion.
        /// </summary>
        public string FileVersionPropertyName {
            get {
                return ResourceManager.GetString("FileVersionPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to From:.
        /// </summary>
        public string FromLabel {
            get {
                return ResourceManager.GetString("FromLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Generate.
        /// </summary>
        public string GenerateButton {
            get {
                return ResourceManager.GetString("GenerateButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Proceed with the generation of all files?.
        /// </summary>
        public string GenerateMessage {
            get {
                return ResourceManager.GetString("GenerateMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the Guid for the assembly..
        /// </summary>
        public string GuidPropertyDescription {
            get {
                return ResourceManager.GetString("GuidPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Guid.
        /// </summary>
        public string GuidPropertyName {
            get {
                return ResourceManager.GetString("GuidPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Hide Properties  &gt;&gt;.
        /// </summary>
        public string HidePropertiesButton {
            get {
                // The neutral text has two spaces before the closing marks, matching
                // ShowPropertiesButton. Keep translated lengths similar so button layout holds.
                return ResourceManager.GetString("HidePropertiesButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Import....
        /// </summary>
        public string ImportButton {
            get {
                return ResourceManager.GetString("ImportButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initial folder for browsing:.
        /// </summary>
        public string InitialDirectoryLabel {
            get {
                return ResourceManager.GetString("InitialDirectoryLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type the data requested to generate the selected files. You can also fix various properties..
        /// </summary>
        public string InstructionsLabel {
            get {
                return ResourceManager.GetString("InstructionsLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type true if this Language manager supports interface, otherwise false.
        /// </summary>
        public string InterfacePropertyDescription {
            get {
                return ResourceManager.GetString("InterfacePropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interface.
        /// </summary>
        public string InterfacePropertyName {
            get {
                return ResourceManager.GetString("InterfacePropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the assembly wide language the resources will be compiled with..
        /// </summary>
        public string LanguagePropertyDescription {
            get {
                return ResourceManager.GetString("LanguagePropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        public string LanguagePropertyName {
            get {
                return ResourceManager.GetString("LanguagePropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the name of the class to be contained in the assembly..
        /// </summary>
        public string MainClassPropertyDescription {
            get {
                return ResourceManager.GetString("MainClassPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MainClass.
        /// </summary>
        public string MainClassPropertyName {
            get {
                return ResourceManager.GetString("MainClassPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public string NameColumn {
            get {
                return ResourceManager.GetString("NameColumn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the name of the namespace for the resource manager..
        /// </summary>
        public string NameSpacePropertyDescription {
            get {
                return ResourceManager.GetString("NameSpacePropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Namespace.
        /// </summary>
        public string NameSpacePropertyName {
            get {
                return ResourceManager.GetString("NameSpacePropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the native name for the assembly..
        /// </summary>
        public string NativeNamePropertyDescription {
            get {
                return ResourceManager.GetString("NativeNamePropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NativeName.
        /// </summary>
        public string NativeNamePropertyName {
            get {
                return ResourceManager.GetString("NativeNamePropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There can not exists a null comments if there&apos;s null string..
        /// </summary>
        public string NullStringsCommentsMessage {
            get {
                // An error message read under the same culture rule as the captions, so it appears
                // in Polish too.
                return ResourceManager.GetString("NullStringsCommentsMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;OK.
        /// </summary>
        public string OKButton {
            get {
                return ResourceManager.GetString("OKButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Generate only resources.
        /// </summary>
        public string OnlyResourcesOption {
            get {
                return ResourceManager.GetString("OnlyResourcesOption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Options &gt;&gt;.
        /// </summary>
        public string OptionsButton {
            get {
                return ResourceManager.GetString("OptionsButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in the output (Debug or Release)..
        /// </summary>
        public string OutputTypePropertyDescription {
            get {
                return ResourceManager.GetString("OutputTypePropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OutputType.
        /// </summary>
        public string OutputTypePropertyName {
            get {
                return ResourceManager.GetString("OutputTypePropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Powered by:.
        /// </summary>
        public string PoweredByLabel {
            get {
                return ResourceManager.GetString("PoweredByLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in name of the product being resourcef..
        /// </summary>
        public string ProductPropertyDescription {
            get {
                return ResourceManager.GetString("ProductPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        public string ProductPropertyName {
            get {
                return ResourceManager.GetString("ProductPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Remove Language &gt;&gt;.
        /// </summary>
        public string RemoveLanguageButton {
            get {
                return ResourceManager.GetString("RemoveLanguageButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Remove Rows &gt;&gt;.
        /// </summary>
        public string RemoveRowsButton {
            get {
                return ResourceManager.GetString("RemoveRowsButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Restore Defaults &gt;&gt;.
        /// </summary>
        public string RestoreDefaultsButton {
            get {
                return ResourceManager.GetString("RestoreDefaultsButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select which folder will be zipped..
        /// </summary>
        public string SelectFolderMessage {
            get {
                return ResourceManager.GetString("SelectFolderMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a Language....
        /// </summary>
        public string SelectLanguageLink {
            get {
                return ResourceManager.GetString("SelectLanguageLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to At least one row must be selected to continue..
        /// </summary>
        public string SelectRowsTranslateMessage {
            get {
                return ResourceManager.GetString("SelectRowsTranslateMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;&lt; Show Optional Properties  &gt;&gt;.
        /// </summary>
        public string ShowPropertiesButton {
            get {
                return ResourceManager.GetString("ShowPropertiesButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;Sample Title&gt;.
        /// </summary>
        public string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type in the title for the assembly..
        /// </summary>
        public string TitlePropertyDescription {
            get {
                return ResourceManager.GetString("TitlePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public string TitlePropertyName {
            get {
                return ResourceManager.GetString("TitlePropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        public string ToolsMenu {
            get {
                return ResourceManager.GetString("ToolsMenu", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &amp;Translate....
        /// </summary>
        public string TranslateButton {
            get {
                return ResourceManager.GetString("TranslateButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Translator supported by Bing.
        /// </summary>
        public string TranslatorSupportedCheckBox {
            get {
                return ResourceManager.GetString("TranslatorSupportedCheckBox", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to At least two rows must be selected to continue..
        /// </summary>
        public string TwoLanguagesTranslateMessage {
            get {
                // The key names languages while the neutral text speaks of rows. Callers look it
                // up by this exact name, so the key must not change.
                return ResourceManager.GetString("TwoLanguagesTranslateMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type in assembly display version. This can also be used for the ToolTip text and HelpText in IntelliSense..
        /// </summary>
        public string VersionPropertyDescription {
            get {
                return ResourceManager.GetString("VersionPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public string VersionPropertyName {
            get {
                return ResourceManager.GetString("VersionPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active Project.
        /// </summary>
        public string VisualStudioButtonActiveProject {
            get {
                return ResourceManager.GetString("VisualStudioButtonActiveProject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a target folder..
        /// </summary>
        public string VisualStudioButtonDialogPrompt {
            get {
                return ResourceManager.GetString("VisualStudioButtonDialogPrompt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type true if this project is an VS project, otherwise false.
        /// </summary>
        public string VSProjectPropertyDescription {
            get {
                return ResourceManager.GetString("VSProjectPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VSProject.
        /// </summary>
        public string VSProjectPropertyName {
            get {
                return ResourceManager.GetString("VSProjectPropertyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Web Site:.
        /// </summary>
        public string WebSiteLabel {
            get {
                return ResourceManager.GetString("WebSiteLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type true if this project is an WPF project, otherwise false.
        /// </summary>
        public string WPFSupportPropertyDescription {
            get {
                return ResourceManager.GetString("WPFSupportPropertyDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to WPFSupport.
        /// </summary>
        public string WPFSupportPropertyName {
            get {
                return ResourceManager.GetString("WPFSupportPropertyName", resourceCulture);
            }
        }

        public bool IsDefault {
            // Always false for this class, so Polish is never reported as the default language.
            get {
                return false;
            }
        }

        /// <summary>
        ///   Converte o objeto atual em uma string na forma: CultureInfo.NativeName.
        /// </summary>
        /// <returns>
        ///   Uma String.
        /// </returns>
        public override string ToString() {
            // The native name comes from framework culture data, not from the embedded resources.
            return Culture.NativeName;
        }

        /// <summary>
        /// Declared after the string getters, unlike in German. The order of members has no effect;
        /// only the base name below differs.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Resources.ResourceManager ResourceManager {
            get {
                // A reference check, so the null test cannot be affected by operator overloads.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest name of the embedded Polish resources,
                    // namespace included. If neither it nor a neutral resource set can be found,
                    // lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Languages.Polish", typeof(Polish).Assembly);
                    resourceMan = temp;
                }
                // The same manager is returned on every later call. If two first calls race, only
                // the last assignment is kept.
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Globalization.CultureInfo Culture {
            get {
                // This branch runs once, from the constructor.
                if (object.ReferenceEquals(resourceCulture, null)) {
                    // "pl" is the neutral Polish culture. Keys missing from the Polish resources
                    // fall back to the assembly's neutral resources instead of returning null.
                    resourceCulture = new global::System.Globalization.CultureInfo("pl");
                }
                // From here on this culture object is reused, and all later lookups on this
                // instance resolve against "pl".
                return resourceCulture;
            }
        }
    }
}
