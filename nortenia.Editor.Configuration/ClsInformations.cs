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
        string _tostring;
        /// <summary>
        /// Holds the help text shown for the clicked property.
        /// </summary>
        public ClsInformations(
            string tostring)
        {
            this._tostring = tostring;
        }
        public string Information
        {
            get { return _tostring; }
        }
    }
}
