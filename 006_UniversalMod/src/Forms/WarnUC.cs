using System.Drawing;
using System.Windows.Forms;

namespace UniversalMod
{
    /// <summary>
    /// Note hosted in a context menu: an icon, a title, a text and an OK button named okButton.
    /// </summary>
    public class WarnUC : UserControl
    {
        private PictureBox iconBox;
        private Label titleLabel;
        private Label textLabel;
        private Button okButton;

        public WarnUC()
        {
            iconBox = new PictureBox();
            titleLabel = new Label();
            textLabel = new Label();
            okButton = new Button();
            SuspendLayout();
            iconBox.Location = new Point(5, 5);
            iconBox.Size = new Size(32, 32);
            iconBox.SizeMode = PictureBoxSizeMode.Zoom;
            titleLabel.Location = new Point(45, 5);
            titleLabel.Size = new Size(250, 18);
            titleLabel.Font = new Font(Font, FontStyle.Bold);
            textLabel.Location = new Point(45, 25);
            textLabel.Size = new Size(250, 50);
            okButton.Name = "okButton";
            okButton.Location = new Point(220, 80);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            Controls.Add(iconBox);
            Controls.Add(titleLabel);
            Controls.Add(textLabel);
            Controls.Add(okButton);
            Size = new Size(300, 108);
            ResumeLayout(false);
        }

        public string text
        {
            get { return textLabel.Text; }
            set { textLabel.Text = value; }
        }

        public string title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        /// <summary>
        /// Path of the icon image.
        /// </summary>
        public string icon
        {
            get { return iconBox.ImageLocation; }
            set { iconBox.ImageLocation = value; }
        }
    }
}
