/*
 * Looks up an ASP.NET resource string for a key within a context and culture. The key is
 * normalised and joined to the context as "context, key". That expression is parsed by
 * ResourceExpressionBuilder against the application root. The lookup then goes to global resources
 * when parsing yields a class key, and to local resources otherwise.
 */
using System;
using System.Globalization;
using System.Web.Compilation;

namespace nortenia.Helpers
{
    internal static class ResourceExtensions
    {
        public static string Trad(this string keyString, string context, CultureInfo culture)
        {
            // Keys are matched case-insensitively and without surrounding spaces, so " Title "
            // becomes "title".
            string key = keyString.ToLower().Trim();
            // With context "Common" and key "title", the expression is "Common, title", which
            // parses to ClassKey "Common" and ResourceKey "title".
            string expression = context + ", " + key;
            string path = "~/";
            ResourceExpressionFields fields = ResourceExtensions.GetResourceFields(expression, path);
            if (!string.IsNullOrEmpty(fields.ClassKey))
                return ResourceExtensions.GetGlobalResource(fields, culture);
            return ResourceExtensions.GetLocalResource(path, fields, culture);
        }

        private static string GetLocalResource(
          string path,
          ResourceExpressionFields fields,
          CultureInfo culture)
        {
            try
            {
                return (string)System.Web.HttpContext.GetLocalResourceObject(path, fields.ResourceKey, culture);
            }
            catch (Exception)
            {
                // On any exception the same lookup runs once more, and a second exception
                // propagates to the caller.
                return (string)System.Web.HttpContext.GetLocalResourceObject(path, fields.ResourceKey, culture);
            }
        }

        private static string GetGlobalResource(ResourceExpressionFields fields, CultureInfo culture)
        {
            try
            {
                return (string)System.Web.HttpContext.GetGlobalResourceObject(fields.ClassKey, fields.ResourceKey, culture);
            }
            catch (Exception)
            {
                // On any exception the same lookup runs once more, and a second exception
                // propagates to the caller.
                return (string)System.Web.HttpContext.GetGlobalResourceObject(fields.ClassKey, fields.ResourceKey, culture);
            }
        }

        private static ResourceExpressionFields GetResourceFields(
          string expression,
          string virtualPath)
        {
            ExpressionBuilderContext context = new ExpressionBuilderContext(virtualPath);
            return (ResourceExpressionFields)new ResourceExpressionBuilder().ParseExpression(expression, typeof(string), context);
        }
    }
}
