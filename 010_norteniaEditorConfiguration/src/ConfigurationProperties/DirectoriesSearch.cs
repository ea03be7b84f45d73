using System.ComponentModel;

using nortenia.Collections;



namespace nortenia.Editor.Configuration.ConfigurationProperties
{
	public class DirectoriesSearch : TableCollection<string, string>
	{
		/// <summary>
		/// Removes the entry with this key.
		/// </summary>
		public void RemoveDirectory(string key)
		{
			RemoveKey(key);
		}
	}
}
