namespace Languages {
    using System;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Korean: ILanguage {
        
        private global::System.Resources.ResourceManager resourceMan;
        
        private global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Korean() {
            resourceCulture = Culture;
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Languages.Korean", typeof(Korean).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public global::System.Globalization.CultureInfo Culture {
            get {
                if (object.ReferenceEquals(resourceCulture, null)) {
                    resourceCulture = new global::System.Globalization.CultureInfo("ko");
                }
                return resourceCulture;
            }
        }
        
        /// <summary>
        ///   查找类似 Add Language 的本地化字符串。
        /// </summary>
        public string AddLanguageButton {
            get {
                return ResourceManager.GetString("AddLanguageButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;a id=&quot;ApplicationIdLink&quot; href=&quot;http://www.bing.com/developers/appids.aspx&quot; target=&quot;_blank&quot;&gt;(get an app ID)&lt;/a&gt;:  的本地化字符串。
        /// </summary>
        public string AppIdLabel {
            get {
                return ResourceManager.GetString("AppIdLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 A JSON object containing the strings in the current language. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string AssemblyInfoPropertyDescription {
            get {
                return ResourceManager.GetString("AssemblyInfoPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 AssemblyInfo 的本地化字符串。
        /// </summary>
        public string AssemblyInfoPropertyName {
            get {
                return ResourceManager.GetString("AssemblyInfoPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Auto-import translated strings to project 的本地化字符串。
        /// </summary>
        public string AutoImportCheckBox {
            get {
                return ResourceManager.GetString("AutoImportCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 http://www.bing.com/developers/appids.aspx 的本地化字符串。
        /// </summary>
        public string BingAppIdLink {
            get {
                return ResourceManager.GetString("BingAppIdLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Cancel 的本地化字符串。
        /// </summary>
        public string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 无法创建窗口 的本地化字符串。
        /// </summary>
        public string CanNotCreateWindow {
            get {
                return ResourceManager.GetString("CanNotCreateWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The name of the Loc class. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string ClassPropertyDescription {
            get {
                return ResourceManager.GetString("ClassPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Class 的本地化字符串。
        /// </summary>
        public string ClassPropertyName {
            get {
                return ResourceManager.GetString("ClassPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Comments 的本地化字符串。
        /// </summary>
        public string CommentsColumn {
            get {
                return ResourceManager.GetString("CommentsColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The company name.  The AssemblyInfo.cs files will be updated by the generator. 的本地化字符串。
        /// </summary>
        public string CompanyPropertyDescription {
            get {
                return ResourceManager.GetString("CompanyPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Company 的本地化字符串。
        /// </summary>
        public string CompanyPropertyName {
            get {
                return ResourceManager.GetString("CompanyPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 True: Compile a .cs file into [Loc].cs.  False: Create Loc.[Language].resx instead. 的本地化字符串。
        /// </summary>
        public string CompilePropertyDescription {
            get {
                return ResourceManager.GetString("CompilePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Compile 的本地化字符串。
        /// </summary>
        public string CompilePropertyName {
            get {
                return ResourceManager.GetString("CompilePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 Description 的本地化字符串。
        /// </summary>
        public string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The description of the assembly. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string DescriptionPropertyDescription {
            get {
                return ResourceManager.GetString("DescriptionPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Description 的本地化字符串。
        /// </summary>
        public string DescriptionPropertyName {
            get {
                return ResourceManager.GetString("DescriptionPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The Loc file name.  For example: Loc.cs or Loc.xaml or Loc.resx. 的本地化字符串。
        /// </summary>
        public string FileNamePropertyDescription {
            get {
                return ResourceManager.GetString("FileNamePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 File Name 的本地化字符串。
        /// </summary>
        public string FileNamePropertyName {
            get {
                return ResourceManager.GetString("FileNamePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The version for the compiled Loc class.  The AssemblyInfo.cs files will be updated by the generator. 的本地化字符串。
        /// </summary>
        public string FileVersionPropertyDescription {
            get {
                return ResourceManager.GetString("FileVersionPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 File Version 的本地化字符串。
        /// </summary>
        public string FileVersionPropertyName {
            get {
                return ResourceManager.GetString("FileVersionPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;strong&gt;from:&lt;/strong&gt; 的本地化字符串。
        /// </summary>
        public string FromLabel {
            get {
                return ResourceManager.GetString("FromLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Generate 的本地化字符串。
        /// </summary>
        public string GenerateButton {
            get {
                return ResourceManager.GetString("GenerateButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 A DLL ... has been generated 的本地化字符串。
        /// </summary>
        public string GenerateMessage {
            get {
                return ResourceManager.GetString("GenerateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The GUID of the AssemblyInfo.  The AssemblyInfo.cs files will be updated by the generator. 的本地化字符串。
        /// </summary>
        public string GuidPropertyDescription {
            get {
                return ResourceManager.GetString("GuidPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Guid 的本地化字符串。
        /// </summary>
        public string GuidPropertyName {
            get {
                return ResourceManager.GetString("GuidPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Hide Properties 的本地化字符串。
        /// </summary>
        public string HidePropertiesButton {
            get {
                return ResourceManager.GetString("HidePropertiesButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Import 的本地化字符串。
        /// </summary>
        public string ImportButton {
            get {
                return ResourceManager.GetString("ImportButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;strong&gt;initial directory:&lt;/strong&gt; 的本地化字符串。
        /// </summary>
        public string InitialDirectoryLabel {
            get {
                return ResourceManager.GetString("InitialDirectoryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Right-click a LocBaml.dll DLL in the VS solutions pane and choose Loc Tool. 的本地化字符串。
        /// </summary>
        public string InstructionsLabel {
            get {
                return ResourceManager.GetString("InstructionsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The interface for the compiled Loc class. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string InterfacePropertyDescription {
            get {
                return ResourceManager.GetString("InterfacePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Interface 的本地化字符串。
        /// </summary>
        public string InterfacePropertyName {
            get {
                return ResourceManager.GetString("InterfacePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select a language to generate the Loc class for. 的本地化字符串。
        /// </summary>
        public string LanguagePropertyDescription {
            get {
                return ResourceManager.GetString("LanguagePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Language 的本地化字符串。
        /// </summary>
        public string LanguagePropertyName {
            get {
                return ResourceManager.GetString("LanguagePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The default class for getting localized strings.  Your code should create an instance of this class and call the GetString method. 的本地化字符串。
        /// </summary>
        public string MainClassPropertyDescription {
            get {
                return ResourceManager.GetString("MainClassPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Main Class 的本地化字符串。
        /// </summary>
        public string MainClassPropertyName {
            get {
                return ResourceManager.GetString("MainClassPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Name 的本地化字符串。
        /// </summary>
        public string NameColumn {
            get {
                return ResourceManager.GetString("NameColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The namespace for the Loc class. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string NameSpacePropertyDescription {
            get {
                return ResourceManager.GetString("NameSpacePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Name Space 的本地化字符串。
        /// </summary>
        public string NameSpacePropertyName {
            get {
                return ResourceManager.GetString("NameSpacePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 An identifier for the culture. For example: zh-Hans-CN. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string NativeNamePropertyDescription {
            get {
                return ResourceManager.GetString("NativeNamePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Culture ID 的本地化字符串。
        /// </summary>
        public string NativeNamePropertyName {
            get {
                return ResourceManager.GetString("NativeNamePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Null strings are not translated since the strings in {0} are null. 的本地化字符串。
        /// </summary>
        public string NullStringsCommentsMessage {
            get {
                return ResourceManager.GetString("NullStringsCommentsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 OK 的本地化字符串。
        /// </summary>
        public string OKButton {
            get {
                return ResourceManager.GetString("OKButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Localizable resources 的本地化字符串。
        /// </summary>
        public string OnlyResourcesOption {
            get {
                return ResourceManager.GetString("OnlyResourcesOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Options 的本地化字符串。
        /// </summary>
        public string OptionsButton {
            get {
                return ResourceManager.GetString("OptionsButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Localization methods should NOT overwrite users&apos; .baml.cs files.  The Loc Tool has no effect. 的本地化字符串。
        /// </summary>
        public string OutputTypePropertyDescription {
            get {
                return ResourceManager.GetString("OutputTypePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Output Type 的本地化字符串。
        /// </summary>
        public string OutputTypePropertyName {
            get {
                return ResourceManager.GetString("OutputTypePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;strong&gt;Powered by:&lt;/strong&gt; 的本地化字符串。
        /// </summary>
        public string PoweredByLabel {
            get {
                return ResourceManager.GetString("PoweredByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The product name.  The AssemblyInfo.cs files will be updated by the generator. 的本地化字符串。
        /// </summary>
        public string ProductPropertyDescription {
            get {
                return ResourceManager.GetString("ProductPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Product 的本地化字符串。
        /// </summary>
        public string ProductPropertyName {
            get {
                return ResourceManager.GetString("ProductPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Remove Language 的本地化字符串。
        /// </summary>
        public string RemoveLanguageButton {
            get {
                return ResourceManager.GetString("RemoveLanguageButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Remove Selected Rows 的本地化字符串。
        /// </summary>
        public string RemoveRowsButton {
            get {
                return ResourceManager.GetString("RemoveRowsButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Restore Defaults 的本地化字符串。
        /// </summary>
        public string RestoreDefaultsButton {
            get {
                return ResourceManager.GetString("RestoreDefaultsButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select the folder containing the Loc Strings .cs files. 的本地化字符串。
        /// </summary>
        public string SelectFolderMessage {
            get {
                return ResourceManager.GetString("SelectFolderMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;a href=&quot;#&quot;&gt;select language...&lt;/a&gt; 的本地化字符串。
        /// </summary>
        public string SelectLanguageLink {
            get {
                return ResourceManager.GetString("SelectLanguageLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Please select one or more rows to translate. 的本地化字符串。
        /// </summary>
        public string SelectRowsTranslateMessage {
            get {
                return ResourceManager.GetString("SelectRowsTranslateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Show Properties 的本地化字符串。
        /// </summary>
        public string ShowPropertiesButton {
            get {
                return ResourceManager.GetString("ShowPropertiesButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Microsoft WPF Localization Tool 的本地化字符串。
        /// </summary>
        public string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The title of the assembly. This property is read-only and cannot be modified in the Properties HTML Page. 的本地化字符串。
        /// </summary>
        public string TitlePropertyDescription {
            get {
                return ResourceManager.GetString("TitlePropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Title 的本地化字符串。
        /// </summary>
        public string TitlePropertyName {
            get {
                return ResourceManager.GetString("TitlePropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Tools 的本地化字符串。
        /// </summary>
        public string ToolsMenu {
            get {
                return ResourceManager.GetString("ToolsMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Translate 的本地化字符串。
        /// </summary>
        public string TranslateButton {
            get {
                return ResourceManager.GetString("TranslateButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select only if this language is supported by the Bing translator. 的本地化字符串。
        /// </summary>
        public string TranslatorSupportedCheckBox {
            get {
                return ResourceManager.GetString("TranslatorSupportedCheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select from and to languages. 的本地化字符串。
        /// </summary>
        public string TwoLanguagesTranslateMessage {
            get {
                return ResourceManager.GetString("TwoLanguagesTranslateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The version for the compiled Loc class.  The AssemblyInfo.cs files will be updated by the generator. 的本地化字符串。
        /// </summary>
        public string VersionPropertyDescription {
            get {
                return ResourceManager.GetString("VersionPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Version 的本地化字符串。
        /// </summary>
        public string VersionPropertyName {
            get {
                return ResourceManager.GetString("VersionPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Active Project 的本地化字符串。
        /// </summary>
        public string VisualStudioButtonActiveProject {
            get {
                return ResourceManager.GetString("VisualStudioButtonActiveProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Copy Loc.cs and AssemblyInfo.cs to folder: 的本地化字符串。
        /// </summary>
        public string VisualStudioButtonDialogPrompt {
            get {
                return ResourceManager.GetString("VisualStudioButtonDialogPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Visual Studio project with AssemblyInfo and Loc classes.  User exceptions if no project specified. 的本地化字符串。
        /// </summary>
        public string VSProjectPropertyDescription {
            get {
                return ResourceManager.GetString("VSProjectPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 VS Project 的本地化字符串。
        /// </summary>
        public string VSProjectPropertyName {
            get {
                return ResourceManager.GetString("VSProjectPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 &lt;strong&gt;web site:&lt;/strong&gt; 的本地化字符串。
        /// </summary>
        public string WebSiteLabel {
            get {
                return ResourceManager.GetString("WebSiteLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 True: Create a *.g.cs and *.xaml.cs pair (WPF apps only).  False: Create a backup *.resx. 的本地化字符串。
        /// </summary>
        public string WPFSupportPropertyDescription {
            get {
                return ResourceManager.GetString("WPFSupportPropertyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 WPF Support 的本地化字符串。
        /// </summary>
        public string WPFSupportPropertyName {
            get {
                return ResourceManager.GetString("WPFSupportPropertyName", resourceCulture);
            }
        }

        public bool IsDefault
        {
            get
            {
                return false;
            }
        }

        public override string ToString()
        {
            return Culture.NativeName;
        }
    }
}
