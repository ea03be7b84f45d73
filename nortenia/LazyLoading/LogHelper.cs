/*
 * Builds a structured XML log entry for each call and writes it through System.Diagnostics.Trace.
 * Every public Trace method captures the caller's stack right away and hands a closure over
 * ComputeLog to the shared Automate object, which the static constructor starts. ComputeLog
 * flattens the message, exception and caller-supplied parameters into string pairs and adds
 * process, client address and machine details. It then wraps them with the context, UTC time,
 * application name, local IP list and filtered stack frames, and routes the text to the Trace
 * method matching the context name.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using nortenia.Configuration;
using nortenia.Factories;
using System.Web;
using nortenia.Mvc.Helpers;
using nortenia.Net;
using System.Xml.Linq;
using System.Web.Routing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.SessionState;
using System.Web.Security;
using System.Globalization;

namespace nortenia.LazyLoading
{
	public static class LogHelper
	{

		#region private Members

		private static readonly string _applicationName;
		private static readonly XElement _localip;
		/// <summary>
		/// Shared by every Trace overload; each log call adds one delegate to it.
		/// </summary>
		private static Factories.Jober Automate = new Factories.Jober();

		#endregion

		#region Constructeur

		/// <summary>
		/// Runs once before first use: reads the application name and snapshots the local interface
		/// addresses, which every later entry reuses.
		/// </summary>
		static LogHelper()
		{
			var section = Factories.Facades.Factory.GetSection<TraceLogConfigurationElement>().FirstOrDefault();

			// An exception thrown here surfaces as a TypeInitializationException on any later use
			// of LogHelper, so a missing configuration section disables all logging.
			if (section == null) throw new Exception("aucun ConfigurationElement " + typeof(TraceLogConfigurationElement) + " definit dans le fichier de configuration.");

			_applicationName = section.ApplicationName;
			// Each interface becomes an ip element carrying its mask as an attribute and its
			// address as text, all under one localIp element.
			_localip = new XElement("localIp",
				Net.Infos.GetInterfacesIP().Select(keyPair => new XElement("ip", new XAttribute("mask", keyPair.Mask), new XText(keyPair.Address.ToString()))));

			Automate.Start(false);
		}

		#endregion

		#region Methodes Statics Publics

		public static void Trace<T>(T context, string message) where T : struct
		{
			// Frames are taken here, on the calling thread, because the delegate given to Automate
			// only carries the captured list.
			var frames = new StackTrace().GetFrames();
			// Skip(1) drops the frame of this Trace method, so lst[0] is the method that called
			// it; the same pattern appears in every overload.
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog<T>(message, null, null, context, lst));
		}

		public static void TraceInformation(string message)
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();
			Automate.Add(() => ComputeLog(message, null, null, ContextLog.Information, lst));
		}

		public static void TraceDebug(string message) { }
		public static void TraceDebug(string message, object parameters) { }

		public static void Trace<T>(T context, string message, Exception ex) where T : struct
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog<T>(message, ex, null, context, lst));
		}

		public static void Trace<T>(T context, string message, Exception ex, object parameters) where T : struct
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog<T>(message, ex, parameters, context, lst));
		}

		public static void Trace<T>(T context, Exception ex, object parameters) where T : struct
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog<T>(String.Empty, ex, parameters, context, lst));
		}

		public static void TraceError(Exception ex, object parameters)
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog(String.Empty, ex, parameters, ContextLog.Error, lst));
		}

		public static void TraceError(Exception ex)
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog(String.Empty, ex, null, ContextLog.Error, lst));
		}

		public static void Trace<T>(T context, string message, object parameters) where T : struct
		{
			var frames = new StackTrace().GetFrames();
			var lst = frames.Skip(1).ToList();

			Automate.Add(() => ComputeLog<T>(message, null, parameters, context, lst));
		}

		#endregion

		#region Methodes Statics Privées

		/// <summary>
		/// Does the real work for every overload; T is the context, normally a ContextLog value,
		/// and its ToString() name drives both the context attribute and the choice of Trace
		/// method.
		/// </summary>
		private static void ComputeLog<T>(string message, Exception ex, object parameters, T Context, List<StackFrame> stack) where T : struct
		{
			var lstParams = GetParameters(message, ex, parameters);
			var xparam = GetParametersAsXml(lstParams);

			// A "ClassMethodName" key in the caller's parameters, matched case-insensitively,
			// overrides the name of the caller, the first frame of the stack captured on the
			// calling thread.
			var classMethodName = lstParams.Where(p => p.Key.ToLower(CultureInfo.InvariantCulture) == "ClassMethodName".ToLower(CultureInfo.InvariantCulture)).Select(p => p.Value).FirstOrDefault() ?? (stack != null && stack.Count > 0 ? stack[0].GetMethod().DeclaringType.Name + "." + stack[0].GetMethod().Name : String.Empty);
			XElement xtrace;
			// Every public overload passes a list, so the notrace element only appears when a
			// caller passes null directly.
			if (stack != null)
				xtrace = GetTrace(stack, 0);
			else
				xtrace = new XElement("notrace");
			var xrequest = new XDocument(
				new XElement("log",
					new XAttribute("context", Context.ToString()),
					new XElement("dateCreated", DateTime.UtcNow),
					new XElement("applicationName", _applicationName),
					new XElement("parameters", xparam),
					_localip,
					xtrace
				)
			);
			// When the caller name comes from a reflection invocation frame it carries no
			// information, so the classMethodName element is omitted.
			if (classMethodName != @"RuntimeMethodHandle._InvokeMethodFast")
				xrequest.Elements().First().Add(new XElement("classMethodName", classMethodName));
			var text = xrequest.ToString(SaveOptions.DisableFormatting);
			// Matching is by name, so ContextLog.Warning goes to TraceWarning while Verbose and
			// Debug fall to WriteLine with their name as the category.
			switch (Context.ToString())
			{
				case "Error": System.Diagnostics.Trace.TraceError(text); break;
				case "Warning": System.Diagnostics.Trace.TraceWarning(text); break;
				case "Information": System.Diagnostics.Trace.TraceInformation(text); break;
				default: System.Diagnostics.Trace.WriteLine(text, Context.ToString()); break;
			}
		}

		/// <summary>
		/// Keeps only frames whose reflected type is known and outside framework namespaces; each
		/// kept frame gives its type full name, method signature and the frame's own text as CDATA.
		/// The p argument is not read.
		/// </summary>
		private static XElement GetTrace(List<StackFrame> stack, int p)
		{
			var stackTrace = new XElement("stackTrace",
				stack.Where(keyPair => keyPair.GetMethod().ReflectedType != null && InStack(keyPair.GetMethod().ReflectedType))
				.Select(keyPair => new XElement("trace", new XElement("type", keyPair.GetMethod().ReflectedType.FullName), new XElement("method", keyPair.GetMethod()), new XCData(keyPair.ToString())))
			);
			return stackTrace;
		}

		private static bool InStack(Type type)
		{
			var n = type.FullName;
			// A plain prefix test: a type named "SystemTools.X" or "Microsoft.Web.Y" is filtered
			// out just as "System.String" is.
			return !(n.StartsWith("System") || n.StartsWith("Microsoft"));
		}

		#endregion

		#region Methodes Privées

		/// <summary>
		/// Gets the class method name.
		/// </summary>
		/// <returns>Name of the class method.</returns>
		public static string GetClassMethodName()
		{
			// Frame 0 is this method, so frame 3 is three calls above it; if the stack is
			// shallower, GetFrame returns null and an empty string is returned.
			var classMethodName = String.Empty;

			var trace = new StackTrace(false);
			var fr = trace.GetFrame(3);
			if (fr != null)
			{
				MethodBase mi = fr.GetMethod();
				if (mi != null)
				{
					classMethodName = mi.DeclaringType.Name + "." + mi.Name;
				}
			}

			return classMethodName;
		}

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="ex">The ex.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>List of parameters.</returns>
		private static List<KeyValuePair<string, string>> GetParameters(string message, Exception ex, object parameters)
		{
			// Each value is turned into a string by its TypeDescriptor converter with the
			// invariant culture, so 1.5 becomes "1.5" on any machine; null values become "(null)".
			var parameterList = CreateRouteValueDictionary(parameters, message, ex)
				.Select(param => new { param, val = param.Value == null ? "(null)" : TypeDescriptor.GetConverter(param.Value).ConvertToString(null, CultureInfo.InvariantCulture, param.Value)})
				.Select(b => new KeyValuePair<string, string>(b.param.Key, b.val))
				.ToList();

			// Added after the caller's entries, so a caller key named processId appears twice
			// rather than being replaced.
			parameterList.Add(new KeyValuePair<string, string>("processId", Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture)));
			try
			{
				//On essaie de récupérer l'ip du client 
				if (HttpContext.Current != null && HttpContext.Current.Request != null)
				{
					//proxy
					string result = null;
					// A forwarded-for header from a proxy takes priority; only when it is absent
					// or empty is the direct UserHostAddress recorded.
					if (HttpContext.Current.Request.Headers != null)
						result = HttpContext.Current.Request.Headers["X-FORWARDED-FOR"];

					parameterList.Add(new KeyValuePair<string, string>("remoteip", String.IsNullOrEmpty(result) ? HttpContext.Current.Request.UserHostAddress : result));
				}
				else if (OperationContext.Current != null && OperationContext.Current.IncomingMessageProperties != null)
				{
					// WCF - Url Encoded request -i.e. HTTP request, HTTP SOAP1.2 request as opposed to HTTP SOAP1.1 request( i.e. basicHttpBinding)
					object remoteAddress;
					if (OperationContext.Current.IncomingMessageProperties
						.TryGetValue(
							"System.ServiceModel.Channels.RemoteEndpointMessageProperty",
							out remoteAddress))
					{
						var httpProp = remoteAddress as RemoteEndpointMessageProperty;
						if (httpProp != null)
						{
							parameterList.Add(new KeyValuePair<string, string>("remoteip", httpProp.Address));
						}
					}

					// WCF - SOAP Request : "Soap 1.1 with UserName Security Token in a Proxy as received")
					if (OperationContext.Current.IncomingMessageProperties.TryGetValue(
						"Via", out remoteAddress))
					{
						var proxyUrl = remoteAddress as Uri;
						if (proxyUrl != null)
						{
							parameterList.Add(new KeyValuePair<string, string>("via", proxyUrl.ToString()));
						}
					}
				}

				// Because this sits inside the try, any exception while reading the HTTP or WCF
				// context also drops the machineName entry, though processId is already in the
				// list.
				parameterList.Add(new KeyValuePair<string, string>("machineName", Environment.MachineName));
			}
			catch (Exception) { } //Si jamais il y a une erreur on renvoi pas d'ip
			return parameterList;
		}

		private static XElement GetParametersAsXml(IEnumerable<KeyValuePair<string, string>> parameters)
		{
			// Entries with a null or empty key are dropped and keys are trimmed, so " id " is
			// written as key="id".
			var parametersElement = new XElement("params", parameters
				.Where(keyPair => !String.IsNullOrEmpty(keyPair.Key))
				.Select(keyPair => new XElement("param", new XAttribute("key", keyPair.Key.Trim()), new XText(keyPair.Value ?? "(null)"))));
			return parametersElement;
		}

		private static List<KeyValuePair<string, string>> GetParametersAsList(string parameters)
		{
			var xparameterList = XDocument.Parse(parameters);
			var parameterList = xparameterList.Element("params").Elements("param")
				.Where(element => element != null)
				.Select(element => new KeyValuePair<string, string>(element.Attribute("key").Value, element.Attribute("value").Value))
				.ToList();
			return parameterList;
		}

		private static RouteValueDictionary CreateRouteValueDictionary(object parameters, string message, Exception ex)
		{
			RouteValueDictionary Result = DictionaryHelper.CreateRouteValueDictionary(parameters);
			// The message and exception are added only when the parameters lack those keys;
			// RouteValueDictionary compares keys case-insensitively, so a caller entry named
			// "Message" keeps priority over the message argument.
			if (!String.IsNullOrEmpty(message))
			{
				if (!Result.ContainsKey("message"))
					Result.Add("message", message);
			}
			// The exception is stored via ToString(), so its type, message, inner exceptions and
			// stack text all land in one parameter.
			if (!Equals(ex, null))
			{
				if (!Result.ContainsKey("exception"))
					Result.Add("exception", ex.ToString());
			}
			return Result;
		}

		#endregion
	}
}
