/*
 * Base for configuration checks. At construction it fills one shared CheckConfigEventArgs with the
 * concrete type's DisplayName, Description and Guid attributes, and reuses that same object for
 * every event. Subclasses implement Check, call Event for each result and increment Errors. Event
 * copies the handler's Cancel answer into Cancel, which subclasses poll to stop.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nortenia.CommonInteractive.Config
{
  public abstract class CheckConfig : Config, ICheckConfig
  {

    public CheckConfig()
    {
      ArgsEvent.CheckObject = this;

      var type = this.GetType();
      var name = type.Name;
      var assemblyQualifiedName = string.Empty;

      // GetType reads the derived class, and inherit is false, so only attributes declared
      // directly on it are used.
      foreach (DisplayNameAttribute attr in type.GetCustomAttributes(typeof(DisplayNameAttribute), false))
        ArgsEvent.DisplayName = attr.DisplayName;

      foreach (DescriptionAttribute attr in type.GetCustomAttributes(typeof(DescriptionAttribute), false))
        ArgsEvent.Description = attr.Description;

      foreach (GuidAttribute attr in type.GetCustomAttributes(typeof(GuidAttribute), false))
        ArgsEvent.Guid = attr.Value;

    }
    int _errors;
    public int Errors
    {
      get
      {
        return _errors;
      }
      protected set
      {
        _errors = value;
      }
    }
    public abstract bool Check(string filename);

    /// <summary>
    /// The same instance is overwritten on every Event call, so a handler that keeps a reference
    /// sees later results.
    /// </summary>
    protected CheckConfigEventArgs ArgsEvent = new CheckConfigEventArgs();

    public event EventHandler<CheckConfigEventArgs> Events;

    protected void Event(string path, string attributeName, Exception ex, object data, Status status)
    {
      // With no handler, nothing is set and Cancel keeps its value.
      if (Events != default(EventHandler<CheckConfigEventArgs>))
      {
        ArgsEvent.Path = path;
        ArgsEvent.AttributeName = attributeName;
        ArgsEvent.Exception = ex;
        ArgsEvent.Data = data;
        ArgsEvent.Status = status;

        Events(this, ArgsEvent);
        Cancel = ArgsEvent.Cancel;
      }
    }

    bool _cancel;
    protected bool Cancel { get { return _cancel; } set { _cancel = value; } }
  }
}
