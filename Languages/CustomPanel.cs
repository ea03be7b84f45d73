using System.Windows.Forms;

namespace Languages {
    /// <summary>
    /// Panel that holds the translate row.
    /// </summary>
    class CustomPanel : Panel {
    }
}
