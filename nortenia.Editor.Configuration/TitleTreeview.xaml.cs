/*
 * Tree-view header control that shows a section's image with inherited and error markers, kept in
 * step with its IContainerHeader context through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using nortenia.Configuration;

namespace nortenia.Editor.Configuration
{
    public partial class TitleTreeview : UserControl, IDisposable
    {
        public TitleTreeview()
        {
            InitializeComponent();
        }

        public IContainerHeader Context
        {
            get
            {
                return (IContainerHeader)DataContext;
            }
            set
            {
                // The old context is unsubscribed before DataContext is replaced, so only the
                // current context updates this header.
                if (DataContext != null)
                    Context.PropertyChanged -= value_PropertyChanged;
                DataContext = value;
                image1.Source = value.Image;
                image1.Stretch = Stretch.Uniform;
                imageInherit.Visibility = value.Inherited;
                imageError.Visibility = value.SectionInError;
                value.PropertyChanged += value_PropertyChanged;
            }
        }

        /// <summary>
        /// Any property change, whatever its name, rereads all three display values.
        /// </summary>
        private void value_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            image1.Source = Context.Image;
            image1.Stretch = Stretch.Uniform;
            imageInherit.Visibility = ((IContainerHeader)DataContext).Inherited;
            imageError.Visibility = ((IContainerHeader)DataContext).SectionInError;
        }

        /// <summary>
        /// Removing the handler stops the current context from holding and updating this control.
        /// </summary>
        public void Dispose()
        {
            if (DataContext != null)
                Context.PropertyChanged -= value_PropertyChanged;
        }
    }
}
