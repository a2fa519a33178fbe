using System;
using System.Drawing;
using System.Windows.Forms;

namespace obrevex.devices.iolink
{
    /// <summary>
    /// Asks for the user name and password of a master; OK takes them, Cancel drops them.
    /// InfoText is shown above the two boxes, the password box is masked.
    /// </summary>
    public class CredentialAdmin : Form
    {
        private Label labelInfo;
        private Label labelUserName;
        private TextBox textBoxUserName;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOk;
        private Button buttonCancel;

        public CredentialAdmin()
        {
            InitializeComponent();
        }

        public string InfoText
        {
            get { return labelInfo.Text; }
            set { labelInfo.Text = value; }
        }

        public string UserName
        {
            get { return textBoxUserName.Text; }
            set { textBoxUserName.Text = value; }
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
        }

        /// <summary>
        /// buttonOk and buttonCancel carry a DialogResult, and AcceptButton and CancelButton map
        /// Enter and Esc to them, so ShowDialog closes with OK or Cancel without any click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.labelUserName = new Label();
            this.textBoxUserName = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelInfo.Location = new Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(300, 20);
            this.labelUserName.Location = new Point(12, 44);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new Size(80, 20);
            this.labelUserName.Text = "User name:";
            this.textBoxUserName.Location = new Point(98, 41);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new Size(214, 20);
            this.labelPassword.Location = new Point(12, 72);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(80, 20);
            this.labelPassword.Text = "Password:";
            this.textBoxPassword.Location = new Point(98, 69);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(214, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(156, 104);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Text = "OK";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 139);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CredentialAdmin";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Master credentials";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
