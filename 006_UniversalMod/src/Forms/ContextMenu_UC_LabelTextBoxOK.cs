using System.Drawing;
using System.Windows.Forms;

namespace UniversalMod
{
    /// <summary>
    /// Filter box hosted in a context menu: a caption, a text box and an OK button, found by the
    /// names label1, textBox1 and okUCButton.
    /// </summary>
    public class ContextMenu_UC_LabelTextBoxOK : UserControl
    {
        private Label label1;
        private TextBox textBox1;
        private Button okUCButton;

        public ContextMenu_UC_LabelTextBoxOK()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            okUCButton = new Button();
            SuspendLayout();
            label1.Name = "label1";
            label1.AutoSize = true;
            label1.Location = new Point(3, 7);
            textBox1.Name = "textBox1";
            textBox1.Location = new Point(90, 4);
            textBox1.Size = new Size(130, 20);
            okUCButton.Name = "okUCButton";
            okUCButton.Location = new Point(226, 2);
            okUCButton.Size = new Size(40, 23);
            okUCButton.Text = "OK";
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(okUCButton);
            Size = new Size(270, 28);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
