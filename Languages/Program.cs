using System;
using System.Drawing;
using System.Windows.Forms;

namespace Languages {
    static class Program {
        /// <summary>
        /// Runs the editor in a plain window.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using(Form form = new Form()) {
                MainControl control = new MainControl();
                control.Dock = DockStyle.Fill;
                // Wider than the control's designed size, so that the longer button texts fit.
                form.ClientSize = new Size(1100, 600);
                form.Controls.Add(control);
                form.FormClosing += delegate(object sender, FormClosingEventArgs e) { control.OnClose(e); };
                Application.Run(form);
            }
        }
    }
}
