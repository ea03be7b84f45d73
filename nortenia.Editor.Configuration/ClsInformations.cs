using System.CodeDom.Compiler;
namespace nortenia.Editor.Configuration
{
    /// <summary>
    /// Classe permettant d'avoir un wrap de couche implementant les informations à donner à la propriété cliquée.
    /// 
    /// Par exemple pour expliquer à l'utilisateur à quoi sert la propriété où son clic à eu lieu.
    /// </summary>
    public class ClsInformations
    {
        string _information;
        /// <summary>
        /// Holds the help text shown for the clicked property.
        /// </summary>
        public ClsInformations(
            string information)
        {
            this._information = information;
        }
        public string Information
        {
            get { return _information; }
        }
    }
}
