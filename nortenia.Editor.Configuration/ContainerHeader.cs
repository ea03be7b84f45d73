/*
 * Bindable header model for a configuration container, exposing a label, an image, and two
 * visibility flags to WPF. Each setter compares against the current value and returns early, so
 * PropertyChanged fires only on a real change. Setting ImageSource also rebuilds the BitmapImage
 * behind the read-only Image property. Image therefore announces its change through ImageSource's
 * setter. The constructor only seeds the inherited flag; all other state starts empty or hidden.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

using nortenia;
using nortenia.Collections;
using nortenia.Configuration;



namespace nortenia.editor.Configuration
{
    public class ContainerHeader : INotifyPropertyChanged, IContainerHeader
    {
        /// <summary>
        /// True maps to Visible and false to Hidden rather than Collapsed, so a hidden marker still
        /// reserves its layout space.
        /// </summary>
        public ContainerHeader(Boolean inherited)
        {
            if (inherited)
                _inherited = Visibility.Visible;
            else
                _inherited = Visibility.Hidden;
        }
		
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		
		// Attributes
		private String _label;
        private String _imageSource;
        private BitmapImage _image;
        public Visibility _inherited;
        /// <summary>
        /// Starts Hidden, so no error marker shows until something sets it.
        /// </summary>
        private Visibility _sectionInError = Visibility.Hidden;


        #region Accessors
        // Getter / Accessor for Label
        public String Label
        {
            get { return _label; }
            set
            {
                if (_label == value)
                {
                    return;
                }
				
				
                _label = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Label"));
            }
        }
        public String ImageSource
        {

            get { return _imageSource; }
            set
            {
                if (_imageSource == value)
                {
                    return;
                }

                // The name is appended to a relative pack-style path inside the
                // nortenia.Editor.Configuration assembly's Images folder. For example, "x.png"
                // resolves to "/nortenia.Editor.Configuration;component/Images/x.png".
                _imageSource = value;
                _image = new BitmapImage();
                // UriSource must be assigned between BeginInit and EndInit; EndInit then loads the
                // image with that source.
                _image.BeginInit();
                _image.UriSource = new Uri("/nortenia.Editor.Configuration;component/Images/" + _imageSource, System.UriKind.Relative);
                _image.EndInit();
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ImageSource"));
                // Image has no setter of its own, so its change is raised here, right after the
                // bitmap is replaced.
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Image"));
            }
        }
        public BitmapImage Image { get { return _image; } }

        // Getter / Accessor for Inherited
        public Visibility Inherited
        {
            get { return _inherited; }
            set
            {
                if (_inherited == value)
                {
                    return;
                }
				
				
                _inherited = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Inherited"));
            }
        }



        // Getter / Accessor for SectionInError
        public Visibility SectionInError
        {
            get { return _sectionInError; }
            set
            {
                if (_sectionInError == value)
                {
                    return;
                }
				
				
                _sectionInError = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SectionInError"));
            }
        }
        #endregion
    }
}
