/*
 * Table of per-file editor settings keyed by each entry's Filename, plus a search-directory list
 * created on construction.
 */
using nortenia.Collections;

namespace nortenia.Editor.Configuration.ConfigurationProperties
{   
  public  class ConfigurationsPropertiesCollection : nortenia.Collections.TableCollection<ConfigurationsPropertiesSettings, string>
    {
       public ConfigurationsPropertiesCollection() : base(c => c.Filename)
       {
           Directories = new DirectoriesSearch();
       }

       public DirectoriesSearch Directories { get; set; }
    }
}
