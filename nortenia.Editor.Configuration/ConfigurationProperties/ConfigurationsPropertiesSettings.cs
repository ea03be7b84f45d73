/*
 * Holds the editor's options, a file name and a search-directory table; the constructor creates
 * the table so it starts non-null, and PropertyChange raises PropertyChanged.
 */
using System.Configuration;
using System.ComponentModel;

namespace nortenia.Editor.Configuration.ConfigurationProperties
{
	public class ConfigurationsPropertiesSettings : INotifyPropertyChanged
	{
		public string Filename { get; set; }
		public DirectoriesSearch Directories { get; set; }

		public ConfigurationsPropertiesSettings()
		{
			Directories = new DirectoriesSearch();
		}

		protected void PropertyChange(string propertyName)
		{
			// When no handler is subscribed, the call does nothing.
			if (this.PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
