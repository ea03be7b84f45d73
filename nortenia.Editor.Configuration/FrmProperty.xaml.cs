/*
 * Property window whose LoadConfig hands a section to its Properties element.
 */
using System.Windows;
using System.Windows.Controls;

namespace nortenia.Editor.Configuration
{    
    public partial class FrmProperty : Window
    {
        public FrmProperty()
        {
            InitializeComponent();
                 
        }

        public void LoadConfig(ElementSection section)
        {
            Properties.LoadConfig(section);          
        }
    }
}
