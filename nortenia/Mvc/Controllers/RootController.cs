/*
 * Base controllers: one exposes the thread culture and the signed-in user's Guid key, and the
 * generic one creates a DataContext T for each controller instance.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Data.Linq;
using System.Configuration;
using System.Globalization;
using System.Threading;

namespace nortenia.Mvc.Controllers
{
    /// <summary>
    /// Root Controller for Website build with "Framework ToolkitMvc".
    /// </summary>
    public class RootController: Controller
    {
        public static CultureInfo Culture { get { return Thread.CurrentThread.CurrentCulture; } }
        public static Guid IdUser
        {
            get
            {
                // Membership.GetUser() returns null when no user is signed in, so this throws on
                // anonymous requests.
                return (Guid)Membership.GetUser().ProviderUserKey;
            }
        }

    }

    public class RootController<T> : RootController where T : DataContext, new() /*T must be a DataContext*/
    {
        protected T Database;
        public RootController()
        {
            Database = Activator.CreateInstance<T>();
            // Uses the application's ConnectionString entry in place of T's own connection string.
            Database.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
        }
    }

}
