using System.Windows.Forms;

namespace Update {
    public class Form1 : Form {
        public Form1() {
            Text = "Update";
            Label label = new Label();
            label.Text = "Das Update wird installiert, bitte warten...";
            label.Dock = DockStyle.Fill;
            Controls.Add(label);
        }
    }
}
