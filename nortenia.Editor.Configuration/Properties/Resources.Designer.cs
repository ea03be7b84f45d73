namespace nortenia.Editor.Configuration.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Obtient l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("nortenia.Editor.Configuration.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Add a application setting.
        /// </summary>
        internal static string AddAApplicationSettingsItem {
            get {
                return ResourceManager.GetString("AddAApplicationSettingsItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Add a connection String.
        /// </summary>
        internal static string AddAConnectionStringItem {
            get {
                return ResourceManager.GetString("AddAConnectionStringItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Add ....
        /// </summary>
        internal static string AddAItem {
            get {
                return ResourceManager.GetString("AddAItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to remove this item ?.
        /// </summary>
        internal static string AreYouSureYouWantRemoveThisItem {
            get {
                return ResourceManager.GetString("AreYouSureYouWantRemoveThisItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Are you sure you want to remove this Section ?.
        /// </summary>
        internal static string AreYouSureYouWantRemoveThisSection {
            get {
                return ResourceManager.GetString("AreYouSureYouWantRemoveThisSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Close.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Doit contenir au moins un charactère
        ///.
        /// </summary>
        internal static string DoitContenirAuMoinsCharactere {
            get {
                return ResourceManager.GetString("DoitContenirAuMoinsCharactere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Doit etre compris entre 0.0 et 1.0.
        /// </summary>
        internal static string DoitetreComprisEntre0Et1 {
            get {
                return ResourceManager.GetString("DoitetreComprisEntre0Et1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Doit etre inférieur a 0.
        /// </summary>
        internal static string DoitetreInferieura0 {
            get {
                return ResourceManager.GetString("DoitetreInferieura0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Doit etre supérieur a 0.
        /// </summary>
        internal static string DoitetreSuperieura0 {
            get {
                return ResourceManager.GetString("DoitetreSuperieura0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Don&apos;t must be between 0.0 and 1.0.
        /// </summary>
        internal static string DonTMustBeBetween0And1 {
            get {
                return ResourceManager.GetString("DonTMustBeBetween0And1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Don&apos;t must contains.
        /// </summary>
        internal static string DonTMustContains {
            get {
                return ResourceManager.GetString("DonTMustContains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous sauvegarder vos modifications ?.
        /// </summary>
        internal static string DoYouWantSaveYourModifications {
            get {
                return ResourceManager.GetString("DoYouWantSaveYourModifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Edit....
        /// </summary>
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error in the command RecordMouvment.
        /// </summary>
        internal static string ErrorInTheCommandRecordMouvment {
            get {
                return ResourceManager.GetString("ErrorInTheCommandRecordMouvment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error on event ChangeNotification.
        /// </summary>
        internal static string ErrorOnEventChangeNotification {
            get {
                return ResourceManager.GetString("ErrorOnEventChangeNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error on set value.
        /// </summary>
        internal static string ErrorOnSetValue {
            get {
                return ResourceManager.GetString("ErrorOnSetValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File not found.
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Must be between 0.0 and 1.0.
        /// </summary>
        internal static string MustBeBetween0And1 {
            get {
                return ResourceManager.GetString("MustBeBetween0And1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Peut contenir jusqu&apos;à {0} charactère(s)
        ///.
        /// </summary>
        internal static string PeutContenirJusquA0Charactere1 {
            get {
                return ResourceManager.GetString("PeutContenirJusquA0Charactere1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove item.
        /// </summary>
        internal static string RemoveItem {
            get {
                return ResourceManager.GetString("RemoveItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remove section.
        /// </summary>
        internal static string RemoveSection {
            get {
                return ResourceManager.GetString("RemoveSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Save.
        /// </summary>
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Soumis a la validation d&apos;une expression réguliere.
        /// </summary>
        internal static string SoumisaLaValidationDUneExpressionReguliere {
            get {
                return ResourceManager.GetString("SoumisaLaValidationDUneExpressionReguliere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The element {0} cant be showed. A library is probably missing.
        ///
        ///{1}.
        /// </summary>
        internal static string TheElementSectionCanTBeShowedALibraryIsProbablyMissing {
            get {
                return ResourceManager.GetString("TheElementSectionCanTBeShowedALibraryIsProbablyMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le chemin {0} existe.
        /// </summary>
        internal static string ThePathExist0 {
            get {
                return ResourceManager.GetString("ThePathExist0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur de {0}.{1} ne peut pas être lu.
        /// </summary>
        internal static string TheValueOf01CanTBeRead {
            get {
                return ResourceManager.GetString("TheValueOf01CanTBeRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur de {0}.{1} a été remise a 0 car invalide.
        /// </summary>
        internal static string TheValueOf01HasBeenResetedBecauseNotValide {
            get {
                return ResourceManager.GetString("TheValueOf01HasBeenResetedBecauseNotValide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This key allready exists.
        /// </summary>
        internal static string ThisKeyAllreadyExists {
            get {
                return ResourceManager.GetString("ThisKeyAllreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à This type is managed.
        /// </summary>
        internal static string ThisTypeIsManaged {
            get {
                return ResourceManager.GetString("ThisTypeIsManaged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Write the key name.
        /// </summary>
        internal static string WriteTheKeyName {
            get {
                return ResourceManager.GetString("WriteTheKeyName", resourceCulture);
            }
        }
    }
}
