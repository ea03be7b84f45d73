/*
 * Supplies the Italian strings for the ILanguage contract, with the same shape as the Dutch class.
 * Every string property passes its own name as the key to a shared ResourceManager, together with
 * the neutral "it" culture fixed at construction, so the thread's UI culture never changes the
 * result. The manager is created lazily from the "Languages.Italian" resources of this assembly.
 * IsDefault returns false, so this class becomes current only when it is set explicitly after
 * Current.GetLanguages has listed it. ToString gives the display name.
 */
namespace Languages {
    /// <summary>
    ///   A class of localized strings
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    public class Italian : Languages.ILanguage {
        
        /// <summary>
        /// Stays null until the first string is read. It then holds the single manager that all
        /// getters of this instance share.
        /// </summary>
        private global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Set by the constructor through Culture, so every string getter passes it to GetString
        /// and the lookup uses Italian rather than the calling thread's CurrentUICulture.
        /// </summary>
        private global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Activator.CreateInstance in Current.GetLanguages needs a public parameterless
        /// constructor; adding a parameter would silently drop Italian from the discovered list.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Italian() {
            // While resourceCulture is still null, reading Culture makes its getter create the
            // "it" culture and store it. This line writes back that same object, so the field is
            // set before any string getter runs.
            resourceCulture = Culture;
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Resources.ResourceManager ResourceManager {
            // The first string read on a new instance comes through here and creates the manager;
            // later reads reuse it.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name "Languages.Italian" has to match the embedded resource name.
                    // If no resources are found under it, GetString throws
                    // MissingManifestResourceException. An "it" satellite set is tried first, then
                    // the neutral resources in the main assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Languages.Italian", typeof(Italian).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Globalization.CultureInfo Culture {
            get {
                if (object.ReferenceEquals(resourceCulture, null)) {
                    // The constructor reads this property, which sets resourceCulture, so every
                    // string getter looks up the neutral "it" culture instead of the thread's UI
                    // culture.
                    resourceCulture = new global::System.Globalization.CultureInfo("it");
                }
                // ToString reads this value for the native name as well.
                return resourceCulture;
            }
        }
        
        /// <summary>
        /// Every getter below looks up the key that equals its own property name. A key missing
        /// both for "it" and in the neutral fallback gives null, not an exception.
        /// </summary>
        public string AddLanguageButton {
            get {
                return ResourceManager.GetString("AddLanguageButton", resourceCulture);
            }
        }
        
        public string AppIdLabel {
            get {
                return ResourceManager.GetString("AppIdLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal and the property name must stay identical, since nothing maps one to the
        /// other.
        /// </summary>
        public string AssemblyInfoPropertyDescription {
            get {
                return ResourceManager.GetString("AssemblyInfoPropertyDescription", resourceCulture);
            }
        }
        
        public string AssemblyInfoPropertyName {
            get {
                return ResourceManager.GetString("AssemblyInfoPropertyName", resourceCulture);
            }
        }
        
        public string AutoImportCheckBox {
            get {
                return ResourceManager.GetString("AutoImportCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is used as stored, with no formatting, trimming or validation in this
        /// getter.
        /// </summary>
        public string BingAppIdLink {
            get {
                return ResourceManager.GetString("BingAppIdLink", resourceCulture);
            }
        }
        
        public string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup uses resourceCulture, the same object Culture returns after construction.
        /// </summary>
        public string CanNotCreateWindow {
            get {
                return ResourceManager.GetString("CanNotCreateWindow", resourceCulture);
            }
        }
        
        public string ClassPropertyDescription {
            get {
                return ResourceManager.GetString("ClassPropertyDescription", resourceCulture);
            }
        }
        
        public string ClassPropertyName {
            get {
                return ResourceManager.GetString("ClassPropertyName", resourceCulture);
            }
        }
        
        public string CommentsColumn {
            get {
                return ResourceManager.GetString("CommentsColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Name and description entries are looked up separately, so one can resolve while its
        /// partner returns null.
        /// </summary>
        public string CompanyPropertyDescription {
            get {
                return ResourceManager.GetString("CompanyPropertyDescription", resourceCulture);
            }
        }
        
        public string CompanyPropertyName {
            get {
                return ResourceManager.GetString("CompanyPropertyName", resourceCulture);
            }
        }
        
        public string CompilePropertyDescription {
            get {
                return ResourceManager.GetString("CompilePropertyDescription", resourceCulture);
            }
        }
        
        public string CompilePropertyName {
            get {
                return ResourceManager.GetString("CompilePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "Description" differs from the keys ending in PropertyDescription listed further
        /// on.
        /// </summary>
        public string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public string DescriptionPropertyDescription {
            get {
                return ResourceManager.GetString("DescriptionPropertyDescription", resourceCulture);
            }
        }
        
        public string DescriptionPropertyName {
            get {
                return ResourceManager.GetString("DescriptionPropertyName", resourceCulture);
            }
        }
        
        public string FileNamePropertyDescription {
            get {
                return ResourceManager.GetString("FileNamePropertyDescription", resourceCulture);
            }
        }
        
        public string FileNamePropertyName {
            get {
                return ResourceManager.GetString("FileNamePropertyName", resourceCulture);
            }
        }
        
        public string FileVersionPropertyDescription {
            get {
                return ResourceManager.GetString("FileVersionPropertyDescription", resourceCulture);
            }
        }
        
        public string FileVersionPropertyName {
            get {
                return ResourceManager.GetString("FileVersionPropertyName", resourceCulture);
            }
        }
        
        public string FromLabel {
            get {
                return ResourceManager.GetString("FromLabel", resourceCulture);
            }
        }
        
        public string GenerateButton {
            get {
                return ResourceManager.GetString("GenerateButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read goes back to GetString. Strings are not cached here, only the resource sets
        /// held by the ResourceManager.
        /// </summary>
        public string GenerateMessage {
            get {
                return ResourceManager.GetString("GenerateMessage", resourceCulture);
            }
        }
        
        public string GuidPropertyDescription {
            get {
                return ResourceManager.GetString("GuidPropertyDescription", resourceCulture);
            }
        }
        
        public string GuidPropertyName {
            get {
                return ResourceManager.GetString("GuidPropertyName", resourceCulture);
            }
        }
        
        public string HidePropertiesButton {
            get {
                return ResourceManager.GetString("HidePropertiesButton", resourceCulture);
            }
        }
        
        public string ImportButton {
            get {
                return ResourceManager.GetString("ImportButton", resourceCulture);
            }
        }
        
        public string InitialDirectoryLabel {
            get {
                return ResourceManager.GetString("InitialDirectoryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read-only like every member. New Italian text is changed in the resources, not in this
        /// class.
        /// </summary>
        public string InstructionsLabel {
            get {
                return ResourceManager.GetString("InstructionsLabel", resourceCulture);
            }
        }
        
        public string InterfacePropertyDescription {
            get {
                return ResourceManager.GetString("InterfacePropertyDescription", resourceCulture);
            }
        }
        
        public string InterfacePropertyName {
            get {
                return ResourceManager.GetString("InterfacePropertyName", resourceCulture);
            }
        }
        
        public string LanguagePropertyDescription {
            get {
                return ResourceManager.GetString("LanguagePropertyDescription", resourceCulture);
            }
        }
        
        public string LanguagePropertyName {
            get {
                return ResourceManager.GetString("LanguagePropertyName", resourceCulture);
            }
        }
        
        public string MainClassPropertyDescription {
            get {
                return ResourceManager.GetString("MainClassPropertyDescription", resourceCulture);
            }
        }
        
        public string MainClassPropertyName {
            get {
                return ResourceManager.GetString("MainClassPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The culture is the neutral "it", so regional variants such as it-CH on the calling
        /// thread do not affect the lookup.
        /// </summary>
        public string NameColumn {
            get {
                return ResourceManager.GetString("NameColumn", resourceCulture);
            }
        }
        
        public string NameSpacePropertyDescription {
            get {
                return ResourceManager.GetString("NameSpacePropertyDescription", resourceCulture);
            }
        }
        
        public string NameSpacePropertyName {
            get {
                return ResourceManager.GetString("NameSpacePropertyName", resourceCulture);
            }
        }
        
        public string NativeNamePropertyDescription {
            get {
                return ResourceManager.GetString("NativeNamePropertyDescription", resourceCulture);
            }
        }
        
        public string NativeNamePropertyName {
            get {
                return ResourceManager.GetString("NativeNamePropertyName", resourceCulture);
            }
        }
        
        public string NullStringsCommentsMessage {
            get {
                return ResourceManager.GetString("NullStringsCommentsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key comparison in ResourceManager is case-sensitive by default, so "OKButton" must keep
        /// this exact casing in the resources.
        /// </summary>
        public string OKButton {
            get {
                return ResourceManager.GetString("OKButton", resourceCulture);
            }
        }
        
        public string OnlyResourcesOption {
            get {
                return ResourceManager.GetString("OnlyResourcesOption", resourceCulture);
            }
        }
        
        public string OptionsButton {
            get {
                return ResourceManager.GetString("OptionsButton", resourceCulture);
            }
        }
        
        public string OutputTypePropertyDescription {
            get {
                return ResourceManager.GetString("OutputTypePropertyDescription", resourceCulture);
            }
        }
        
        public string OutputTypePropertyName {
            get {
                return ResourceManager.GetString("OutputTypePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// An entry present only in the neutral resources is returned as is when no "it" value
        /// exists for it.
        /// </summary>
        public string PoweredByLabel {
            get {
                return ResourceManager.GetString("PoweredByLabel", resourceCulture);
            }
        }
        
        public string ProductPropertyDescription {
            get {
                return ResourceManager.GetString("ProductPropertyDescription", resourceCulture);
            }
        }
        
        public string ProductPropertyName {
            get {
                return ResourceManager.GetString("ProductPropertyName", resourceCulture);
            }
        }
        
        public string RemoveLanguageButton {
            get {
                return ResourceManager.GetString("RemoveLanguageButton", resourceCulture);
            }
        }
        
        public string RemoveRowsButton {
            get {
                return ResourceManager.GetString("RemoveRowsButton", resourceCulture);
            }
        }
        
        public string RestoreDefaultsButton {
            get {
                return ResourceManager.GetString("RestoreDefaultsButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Goes through the ResourceManager property, so on an instance with no earlier reads this
        /// call creates the manager.
        /// </summary>
        public string SelectFolderMessage {
            get {
                return ResourceManager.GetString("SelectFolderMessage", resourceCulture);
            }
        }
        
        public string SelectLanguageLink {
            get {
                return ResourceManager.GetString("SelectLanguageLink", resourceCulture);
            }
        }
        
        public string SelectRowsTranslateMessage {
            get {
                return ResourceManager.GetString("SelectRowsTranslateMessage", resourceCulture);
            }
        }
        
        public string ShowPropertiesButton {
            get {
                return ResourceManager.GetString("ShowPropertiesButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Title" is its own key, separate from the TitlePropertyName and TitlePropertyDescription
        /// entries below.
        /// </summary>
        public string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public string TitlePropertyDescription {
            get {
                return ResourceManager.GetString("TitlePropertyDescription", resourceCulture);
            }
        }
        
        public string TitlePropertyName {
            get {
                return ResourceManager.GetString("TitlePropertyName", resourceCulture);
            }
        }
        
        public string ToolsMenu {
            get {
                return ResourceManager.GetString("ToolsMenu", resourceCulture);
            }
        }
        
        public string TranslateButton {
            get {
                return ResourceManager.GetString("TranslateButton", resourceCulture);
            }
        }
        
        public string TranslatorSupportedCheckBox {
            get {
                return ResourceManager.GetString("TranslatorSupportedCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the resource file behind this class cannot be found at all, that failure appears here
        /// as an exception, not as a null string.
        /// </summary>
        public string TwoLanguagesTranslateMessage {
            get {
                return ResourceManager.GetString("TwoLanguagesTranslateMessage", resourceCulture);
            }
        }
        
        public string VersionPropertyDescription {
            get {
                return ResourceManager.GetString("VersionPropertyDescription", resourceCulture);
            }
        }
        
        public string VersionPropertyName {
            get {
                return ResourceManager.GetString("VersionPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spelling of this key follows the property exactly; changing only one of them makes
        /// the lookup miss.
        /// </summary>
        public string VisualStudioButtonActiveProject {
            get {
                return ResourceManager.GetString("VisualStudioButtonActiveProject", resourceCulture);
            }
        }
        
        public string VisualStudioButtonDialogPrompt {
            get {
                return ResourceManager.GetString("VisualStudioButtonDialogPrompt", resourceCulture);
            }
        }
        
        public string VSProjectPropertyDescription {
            get {
                return ResourceManager.GetString("VSProjectPropertyDescription", resourceCulture);
            }
        }
        
        public string VSProjectPropertyName {
            get {
                return ResourceManager.GetString("VSProjectPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// This returns Italian text whichever ILanguage Current.Language holds, because the
        /// culture is fixed per instance.
        /// </summary>
        public string WebSiteLabel {
            get {
                return ResourceManager.GetString("WebSiteLabel", resourceCulture);
            }
        }
        
        public string WPFSupportPropertyDescription {
            get {
                return ResourceManager.GetString("WPFSupportPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last string member. Any new ILanguage member needs a matching getter here
        /// and in Dutch.
        /// </summary>
        public string WPFSupportPropertyName {
            get {
                return ResourceManager.GetString("WPFSupportPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns false, so Current's Language getter skips Italian when it searches for a
        /// default. Only an explicit assignment through the setter makes it current.
        /// </summary>
        public bool IsDefault {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The native name of "it", for example "italiano".
        /// </summary>
        public override string ToString() {
            // Uses Culture, which after construction returns the stored resourceCulture without
            // creating another CultureInfo.
            return Culture.NativeName;
        }
    }
}
