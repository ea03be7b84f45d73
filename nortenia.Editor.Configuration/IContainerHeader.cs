using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;

namespace nortenia.Configuration
{
	/// <summary>
	/// Label, icon and markers shown in a tree node's header.
	/// </summary>
	public interface IContainerHeader : INotifyPropertyChanged
	{
		string Label { get; set; }
		string ImageSource { get; set; }
		BitmapImage Image { get; }
		Visibility Inherited { get; set; }
		Visibility SectionInError { get; set; }
	}
}
