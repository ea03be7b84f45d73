using System.Linq;
using System.Configuration;

namespace ToolkitMvc
{
    /// <summary>
    /// (It is strongly recommended to directly use the DataContext generated .). With the Data class,  it is easy to access to DataContext directly from anywhere  whithout using the DataContext generated.
    /// </summary>
    public class Datas
    {
        /// <summary>
        /// Read once when the type is first used; a missing "ConnectionString" entry throws during
        /// type initialization.
        /// </summary>
        private static string _connexion= ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

        public static string ConnectionString { get { return _connexion; }  }
    }
}
