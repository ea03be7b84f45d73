/*
 * Logs server errors from MVC actions, then applies the standard HandleErrorAttribute handling.
 * OnException passes over null contexts, child actions, exceptions whose HTTP code is not 500 and
 * types outside ExceptionType. It hands the rest to the abstract LogException. Only if the
 * exception is still unhandled and custom errors are on does it call OnDisplayException, which
 * runs the base handling and can force status 200. HandleErrorWithLogTraceAttribute logs by
 * queuing an error record with the request URL and referrer through LogHelper.
 */
using System;
using System.Web.Mvc;
using System.Web;

namespace nortenia.Mvc.Filters
{
    public abstract class HandleErrorWithLogBaseAttribute : HandleErrorAttribute
    {
        private bool _ForceOkStatusCode;
        public bool ForceOkStatusCode { get { return this._ForceOkStatusCode; } set { this._ForceOkStatusCode = value; } }

        /// <summary>
        /// Déclame l'execution de la méthode OnDisplayException, et permet de loggé l'erreur
        /// </summary>
        /// <param name="filterContext"></param>
        public override void OnException(ExceptionContext filterContext)
        {
            if (filterContext == null)
            {
                throw new ArgumentNullException("filterContext");
            }
            if (filterContext.IsChildAction)
            {
                return;
            }
            Exception ex = filterContext.Exception;
            // HttpException reports the code of an HttpException it wraps and 500 otherwise, so a
            // wrapped 404 is skipped while an ordinary exception goes on.
            if (new HttpException(null, ex).GetHttpCode() != 500)
            {
                return;
            }
            if (!ExceptionType.IsInstanceOfType(ex))
            {
                return;
            }
            LogException(filterContext);
            if (filterContext.ExceptionHandled || !filterContext.HttpContext.IsCustomErrorEnabled)
            {
                return;
            }
            OnDisplayException(filterContext);
        }


        public virtual void OnDisplayException(ExceptionContext filterContext)
        {
            base.OnException(filterContext);

            if (ForceOkStatusCode)
                filterContext.HttpContext.Response.StatusCode = 200;

        }

        public abstract void LogException( ExceptionContext context);
        

    }

    public class HandleErrorWithLogTraceAttribute:  HandleErrorWithLogBaseAttribute
    {
        /// <summary>
        /// Log avec trace en cours
        /// </summary>
        /// <param name="context"></param>
        public override void LogException(ExceptionContext context)
        {
            var url = context.RequestContext.HttpContext.Request.Url;
            var referrer = context.RequestContext.HttpContext.Request.UrlReferrer;

            nortenia.Helpers.LogHelper.Trace(nortenia.Helpers.ContextLog.Error, "Error ", context.Exception, new { url, referrer });
        }
        
    }

}
