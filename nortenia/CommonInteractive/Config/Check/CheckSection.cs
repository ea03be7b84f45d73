/*
 * Checks that every section of a .NET configuration file can be loaded. The file is opened as a
 * mapped exe configuration. While a started ResolveAssembly built from Assemblies is alive, each
 * top-level section is fetched, then section groups are walked recursively, nested groups before
 * their sections. Each fetch raises a success or exception event, and each failure is logged and
 * added to Errors, which alone decides the result of Check.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nortenia.CommonInteractive.Config.Check
{
  [DisplayName("Check Sections")]
  [Description("check every sections is Readable")]
  [Guid("0E6D4D6C-B7AF-464E-A72A-CE1352B7D305")]
  public class CheckSection : CheckConfig
  {
    public override bool Check(string filename)
    {
      var config = GetConfiguration(filename);
      CheckSections(config);
      // Errors is not reset here, so a later Check on the same instance still fails if an earlier
      // one did.
      return Errors == 0;
    }

    public void CheckSections(Configuration config)
    {
      // Sections are fetched only while this resolver is alive; it is disposed when the block
      // ends.
      using (var mgr = new ResolveAssembly(true, Assemblies))
      {
        mgr.Start();
        CheckSections(config.Sections, config);
        CheckGroups(config.SectionGroups, config);
      }
    }

    public bool CheckSections(ConfigurationSectionCollection sections, object parent)
    {
      // After a handler cancels, the method returns true without checking anything.
      if (Cancel)
        return true;
      bool found = true;
      foreach (string sectionName in sections.Keys)
      {
        try
        {
          // Getting a section creates its handler object, so an unloadable or invalid section
          // throws here.
          var section = sections.Get(sectionName);
          Event(string.Empty, sectionName, null, section, Status.Successfull);
        }
        catch (Exception ex)
        {
          // The parent configuration or group is passed as data, because the section itself could
          // not be obtained.
          Event(string.Empty, sectionName, ex, parent, Status.Exception);
          found = false;
          Log.WriteLine("Section : " + sectionName);
          Log.WriteLine(ex.Message);
          Log.WriteLine(string.Empty);
          Errors++;
        }
      }
      return found;
    }

    private bool CheckGroups(ConfigurationSectionGroupCollection groups, object parent)
    {
      if (Cancel)
        return true;
      bool found = true;
      foreach (string key in groups.Keys)
      {
        try
        {
          var group = groups.Get(key);

          // The nested calls catch per-item failures themselves and their return values are
          // discarded, so only Errors records them. This catch sees failures of the group itself.
          CheckGroups(group.SectionGroups, group);
          CheckSections(group.Sections, group);
        }
        catch (Exception ex)
        {
          Event(string.Empty, key, ex, parent, Status.Exception);
          found = false;
          Log.WriteLine("Section : " + key);
          Log.WriteLine(ex.Message);
          Log.WriteLine(string.Empty);
          Errors++;
        }
      }
      return found;
    }
  }
}
