/*
 * Gives each thread one ResolveAssembly, created on the first request from the assemblies passed
 * then and started again on every request.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using nortenia.Extensions;

namespace nortenia.CommonInteractive.Config
{
  public static class AssemblyHelper
  {
    [ThreadStatic]
    static private ResolveAssembly _resolveAssembly;
    static public ResolveAssembly GetResolver(IEnumerable<Assembly> assemblies)
    {
      // The assemblies argument is used only when this thread has no resolver yet; later lists are
      // ignored.
      var result = _resolveAssembly ?? (_resolveAssembly = new ResolveAssembly(true, assemblies));
      result.Start();
      return result;
    }
  }
}
