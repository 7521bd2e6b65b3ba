/*
 * Builds a fixed-size About dialog in code. It shows a label with the program name and the
 * executing assembly's version, and an OK button that ends a modal ShowDialog call with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MVCP {
    /// <summary>
    /// Shows the program's name and version; OK closes it.
    /// </summary>
    public class AboutBox1 : Form {
        public AboutBox1() {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(195, 60) };
            Controls.Add(new Label {
                Text = "Multivalued Clipboard\nVersion " + Assembly.GetExecutingAssembly().GetName().Version,
                Location = new Point(12, 12), AutoSize = true });
            Controls.Add(ok);
            // With OK as AcceptButton, pressing Enter also closes the dialog with that result.
            AcceptButton = ok;
            Text = "About Multivalued Clipboard";
            ClientSize = new Size(282, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
