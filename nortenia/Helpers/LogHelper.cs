/*
 * Turns log calls into XML records written through System.Diagnostics.Trace, off the calling
 * thread. Each public Trace method captures the caller's stack at once and queues a ComputeLog job
 * on a Jober. The Jober's thread later merges the caller's values, message and exception with
 * process, request and machine details. It then keeps only the non-framework stack frames and
 * writes one single-line XML log element. The static constructor reads the application name and
 * the interface addresses once and starts the Jober, so first use of the class needs a
 * TraceLogConfigurationElement in configuration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Configuration;
using System.Reflection;
using System.ComponentModel;
using System.Web;
using System.ServiceModel;
using System.Data;
using System.ServiceModel.Channels;
using System.Globalization;
using System.Web.Routing;
using nortenia.Net;
using nortenia.Factories;
using nortenia.Factories.Facades;
using nortenia.Configuration;
using nortenia.Mvc.Helpers;

namespace nortenia.Helpers
{
    public static class LogHelper
    {
        static LogHelper()
        {
            // With no TraceLogConfigurationElement the static constructor throws, so the type
            // fails to initialize and every later call into LogHelper throws
            // TypeInitializationException.
            var localConfiguration = Factory.GetSection<TraceLogConfigurationElement>().FirstOrDefault();
            if (localConfiguration.IsNull())
                throw new Exception("aucun ConfigurationElement " + typeof(TraceLogConfigurationElement) + " definit dans le fichier de configuration.");

            _applicationName = localConfiguration.ApplicationName;
            // Built once and reused in every record: a localIp element with one ip child per entry
            // from Infos.GetInterfacesIP, holding its mask as an attribute and its address as
            // text.
            _localip = new XElement("localIp", Infos.GetInterfacesIP().Select(keyPair => new XElement("ip", new XAttribute("mask", keyPair.Mask), new XText(keyPair.Address.ToString()))));

            // Static field initializers run before this body, so Automate already exists here.
            // Started without autostop, the loop polls every 400 ms and nothing in this class
            // stops it; with no dispatcher, jobs run on the Jober's own thread.
            Automate.Start(false);
        }

        #region XElement Log
        private static readonly string _applicationName;
        private static readonly XElement _localip;
        /// <summary>
        /// Jobs go into the static queue shared by every Jober, and this instance's OnError is
        /// never set, so an exception thrown while building or writing a record is caught by the
        /// loop and dropped.
        /// </summary>
        private static Jober Automate = new Jober();

        public static void Trace<T>(T context, string message)
            where T : struct
        {
            // je souhaite éliminer les 0 appels qui traceLog correspond à la méthode GetTrace
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            // The stack is captured here, on the calling thread, because ComputeLog runs later on
            // the Jober's thread, whose stack would show only the loop; Skip(1) removes this
            // method's frame so stack[0] is the caller.
            Automate.Add(()
                => ComputeLog(message, null, null, context, lst));
        }
        public static void TraceInformation(string message)
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(message, null, null, ContextLog.Information, lst));
        }
        public static void TraceDebug(string message)
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(message, null, null, ContextLog.Debug, lst));
        }

        public static void TraceDebug(string message, object parameters)
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(message, null, parameters, ContextLog.Debug, lst));
        }
        public static void Trace<T>(T context, string message, Exception ex)
            where T: struct
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(message, ex, null, context, lst));
        }
        public static void Trace<T>(T context, string message, Exception ex, object parameters)
            where T: struct 
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(message, ex, parameters, context, lst));
        }
        /// <summary>
        /// With no message, no message entry is added; the record carries the exception text, the
        /// parameters and the context.
        /// </summary>
        public static void Trace<T>(T context, Exception ex, object parameters)
            where T: struct 
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(string.Empty, ex, parameters, context, lst));
        }
        public static void TraceError(Exception ex, object parameters)
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(string.Empty, ex, parameters, ContextLog.Error, lst));
        }
        public static void TraceError(Exception ex)
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(string.Empty, ex, null, ContextLog.Error, lst));
        }
        public static void Trace<T>(T context, string message, object parameters)
            where T: struct
        {
            var lst = new StackTrace().GetFrames().Skip(1).ToList();
            Automate.Add(()
                => ComputeLog(message, null, parameters, context, lst));
        }

        private static void ComputeLog<T>(string message, Exception ex, object parameters, T Context, List<StackFrame> stack)
            where T: struct
        {
            // The caller's object is read first; message and exception are added only if absent,
            // then processId, remote address and machine entries are appended.
            var lstparameters = GetParameters(message, ex, parameters);
            var xparameters = GetParametersAsXml(lstparameters);

            // A "ClassMethodName" key supplied by the caller, matched without regard to case,
            // takes precedence over the name read from the stack captured on the calling thread.
            var Mname = lstparameters.Where(p => p.Key.ToLower(CultureInfo.InvariantCulture) == "ClassMethodName".ToLower(CultureInfo.InvariantCulture)).Select(p => p.Value).FirstOrDefault() ?? (stack != null && stack.Count > 0 ? stack[0].GetMethod().DeclaringType.Name + "." + stack[0].GetMethod().Name : string.Empty);

            var xtrace = stack == null ? new XElement("notrace") : GetTrace(stack, 0);

            // dateCreated is taken when the job runs, not when Trace was called: the loop runs one
            // job per 400 ms pass, so the tenth queued record is written about 3.6 seconds after
            // the first.
            var xlog = new XDocument(
                    new XElement("log",
                        new XAttribute("context", Context.ToString()),
                        new XElement("dateCreated", DateTime.UtcNow),
                        new XElement("applicationName", _applicationName),
                        new XElement("parameters", xparameters),
                        _localip,
                        xtrace
                        ));

            // Only the exact name RuntimeMethodHandle._InvokeMethodFast leaves classMethodName
            // out; any other value, an empty one included, is written.
            if (Mname != "RuntimeMethodHandle._InvokeMethodFast")
                xlog.Elements().First().Add(new XElement("classMethodName", Mname));

            var messageLog = xlog.ToString(SaveOptions.DisableFormatting);

            // Dispatch keys on the context value's text: Error, Warning and Information reach the
            // matching trace level, and any other text, for example Debug, goes to WriteLine with
            // that text as the category.
            switch(Context.ToString())
            {
                case "Error":       System.Diagnostics.Trace.TraceError(messageLog); break;
                case "Warning":     System.Diagnostics.Trace.TraceWarning(messageLog); break;
                case "Information": System.Diagnostics.Trace.TraceInformation(messageLog); break;
                default:            System.Diagnostics.Trace.WriteLine(messageLog, Context.ToString()); break;
            }
        }

        private static XElement GetTrace(List<StackFrame> stack, int p)
        {
            // Frames whose method has no ReflectedType, or whose type name starts with System or
            // Microsoft, are dropped. For example, a controller called by System.Web.Mvc keeps
            // only the application's own frames. Each kept frame gives its type, its method
            // signature and its frame text as CDATA.
            var Xtrace = new XElement("stackTrace", stack
                .Where(keyPair => keyPair.GetMethod().ReflectedType != null && InStack(keyPair.GetMethod().ReflectedType))
                .Select(keyPair
                    => new XElement("trace",
                        new XElement("type", keyPair.GetMethod().ReflectedType.FullName)
                        , new XElement("method", keyPair.GetMethod())
                        , new XCData(keyPair.ToString()))));
            return Xtrace;
        }
        
        private static bool InStack(Type type)
        {
            var fullname = type.FullName;
            if (fullname.StartsWith("System") || fullname.StartsWith("Microsoft"))
                return false;
            return true;
        }

        public static string GetClassMethodName()
        {
            string Name = string.Empty;
            //methode optimisé
            var stackTrace = new StackTrace(false);
            // Frame 0 is this method, so frame 3 is three calls up: when A calls B, B calls C and
            // C calls this method, the name is A's type and method. A shorter stack gives null
            // here, and the result stays empty.
            var stackFrame = stackTrace.GetFrame(3);
            if (stackFrame != null)
            {
                var method = stackFrame.GetMethod();
                if (method != null)
                    Name = method.DeclaringType.Name + "." + method.Name;
            }
            return Name;
        }
        private static List<KeyValuePair<string,string>> GetParameters(string message, Exception ex, object parameters)
        {
            // Each value becomes text through its TypeDescriptor converter with the invariant
            // culture, so a double 1.5 gives 1.5 whatever the thread culture; a null value becomes
            // the text (null).
            var lst = CreateRouteValueDictionary(parameters, message, ex).Select(param => new { param, val = param.Value == null ? "(null)" : TypeDescriptor.GetConverter(param.Value).ConvertToString(null, CultureInfo.InvariantCulture, param.Value) })
                .Select(b => new { b.param.Key, b.val })
                .ToList();
            
            lst.Add(new { Key = "processId", val = Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture) });
            // The try covers the request and WCF lookups and machineName, so a throw in any of
            // them drops every entry after it, machineName included; processId is already in the
            // list by then.
            try
            {
                if (HttpContext.Current != null && HttpContext.Current.Request != null)
                {
                    string str = null;
                    if (HttpContext.Current.Request.Headers != null)
                        str = HttpContext.Current.Request.Headers["X-FORWARDED-FOR"];
                    // A non-empty X-FORWARDED-FOR header is preferred over UserHostAddress and is
                    // logged as it is.
                    lst.Add(new { Key = "remoteip", val = String.IsNullOrEmpty(str) ? HttpContext.Current.Request.UserHostAddress : str });
                }
                else if (OperationContext.Current != null && OperationContext.Current.IncomingMessageProperties != null)
                {
                    object value;
                    if (OperationContext.Current.IncomingMessageProperties.TryGetValue(RemoteEndpointMessageProperty.Name, out value))
                    {
                        var endpointProperty = value as RemoteEndpointMessageProperty;
                        if (endpointProperty != null)
                            lst.Add(new { Key = "remoteip", val = endpointProperty.Address });
                    }
                    if (OperationContext.Current.IncomingMessageProperties.TryGetValue("Via", out value))
                    {
                        var uri = value as Uri;
                        if (uri != null)
                            lst.Add(new { Key = "via", val = uri.ToString() });
                    }
                }
                lst.Add(new { Key = "machineName", val = Environment.MachineName });
            }
            catch (Exception) { }
            return lst.Select(b => new KeyValuePair<string, string>(b.Key, b.val)).ToList();
        }
        private static XElement GetParametersAsXml(IEnumerable<KeyValuePair<string,string>> parameters)
        {
            // Entries with a null or empty key are dropped and keys are trimmed, so the key " url
            // " is written as key="url"; the values become element text.
            var xparameters = new XElement("params", parameters.Where(keyPair => !string.IsNullOrEmpty(keyPair.Key)).Select(keyPair => new XElement("param", new XAttribute("key", keyPair.Key.Trim()), new XText(keyPair.Value ?? "(null)"))));
            return xparameters;
        }
        private static List<KeyValuePair<string, string>> GetParametersAsList(string parameters)
        {
            var doc = XDocument.Parse(parameters);
            return
            doc.Element("params")
                .Elements("param")
                .Where(element => element != null)
                .Select(element => new KeyValuePair<string, string>(element.Attribute("key").Value, element.Attribute("value").Value))
                .ToList();
        }

        private static RouteValueDictionary CreateRouteValueDictionary(object parameters, string message, Exception ex)
        {
            // The caller's object is converted first, so its own message or exception key wins:
            // new { message = "x" } passed with message "y" logs x.
            RouteValueDictionary _RouteValueDictionary = DictionaryHelper.CreateRouteValueDictionary(parameters);
            if (!string.IsNullOrEmpty(message))
                if (!_RouteValueDictionary.ContainsKey("message"))
                    _RouteValueDictionary.Add("message", message);
            if (!object.Equals(ex, null))
                if (!_RouteValueDictionary.ContainsKey("exception"))
                    _RouteValueDictionary.Add("exception", ex.ToString());
            return _RouteValueDictionary;
        }
        #endregion

    }
    
}
