using System.ComponentModel;

using nortenia.Collections;



namespace nortenia.Editor.Configuration.ConfigurationProperties
{
	public class DirectoriesSearch : TableCollection<string, string>
	{
		/// <summary>
		/// Removes the entry with this key and saves the options without it.
		/// </summary>
		public void RemoveDirectory(string key)
		{
			RemoveKey(key);
			Datas.SaveOptions();
		}
	}
}
