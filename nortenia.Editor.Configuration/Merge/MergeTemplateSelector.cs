/*
 * Picks the WPF template for a merge entry by looking up, in the main window's resources, a key
 * built from the entry's diff type.
 */
using nortenia.Editor.Configuration;
using nortenia.Editor.Configuration.Merge;
using nortenia.Editor.Configuration.Properties;
using System;

namespace nortenia.Editor.Configuration.Merge
{
    public class MergeTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            if (item != null && item is DiffItem)
            {
                DiffItem info = item as DiffItem;
                System.Windows.Window mainwindow = System.Windows.Application.Current.MainWindow;
                // For example, the type SectionAdded gives the key "MergeSectionAdded".
                string keytemplate = "Merge" + info.Type.ToString();
                // FindResource throws when no resource has that key.
                return mainwindow.FindResource(keytemplate) as System.Windows.DataTemplate;
            }
            // Items that are not DiffItem get no template.
            return null;
        }
    }
}
