using System;
using System.Configuration;
using System.ComponentModel;

namespace nortenia.Configuration
{
    /// <summary>
    /// Configuration des chaines de connexion disponibles par défaut pour le modèle de l'entité.
    /// </summary>
    public class ConnexionStrings : ConfigurationElement
    {
        /// <summary>
        /// définit la chaine de connexion globale
        /// </summary>
        [ConfigurationProperty("global", IsRequired = false, IsKey = false)]
        [Description("setting the global connexion String Database")]
        [DisplayName("global Connexion String")]
        [CustomDesigner(CustomDesigner.ConnexionString)]
        public string globalConnexion
        {
            // Reads the "global" attribute; returns null when the attribute is absent because it
            // is not required.
            get { return (string)base["global"]; }
            set { base["global"] = value; }
        }
    }
}
