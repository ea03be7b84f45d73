/*
 * Event data for configuration checks: the check's identity taken from its attributes, plus the
 * path, attribute name, data, exception and status of the latest result. After each handler call
 * the check reads Cancel back. Every setter is internal.
 */
using System;

namespace nortenia.CommonInteractive.Config
{
  public class CheckConfigEventArgs : System.EventArgs
  {
    public CheckConfigEventArgs()
    {
    }

    public string DisplayName { get; internal set; }
    public string Description { get; internal set; }
    public string Guid { get; internal set; }
    public ICheckConfig CheckObject { get; internal set; }
    public string Path { get; internal set; }
    public string AttributeName { get; internal set; }
    public Exception Exception { get; internal set; }
    public object Data { get; internal set; }
    public bool Cancel { get; internal set; }
    public Status Status { get; internal set; }
  }
}
