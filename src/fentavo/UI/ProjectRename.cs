/*
 * A rename dialog: setting OldProjectName fills both the label and the text box, so the user edits
 * the current name. OK and Cancel close it with their DialogResult, and Enter and Escape trigger
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fentavo.UI
{
    /// <summary>
    /// Asks for a project's new name; OK takes it, Cancel keeps the old one.
    /// </summary>
    public class ProjectRename : Form
    {
        private Label labelOldName;
        private TextBox textBoxNewName;
        private Button buttonOk;
        private Button buttonCancel;

        public ProjectRename()
        {
            InitializeComponent();
        }

        public string OldProjectName
        {
            get { return labelOldName.Text; }
            // Because the text box is prefilled, pressing OK without editing returns the old name
            // unchanged.
            set { labelOldName.Text = value; textBoxNewName.Text = value; }
        }

        public string NewProjectName
        {
            get { return textBoxNewName.Text; }
            set { textBoxNewName.Text = value; }
        }

        private void InitializeComponent()
        {
            this.labelOldName = new Label();
            this.textBoxNewName = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelOldName.Location = new Point(12, 12);
            this.labelOldName.Name = "labelOldName";
            this.labelOldName.Size = new Size(300, 20);
            this.textBoxNewName.Location = new Point(12, 38);
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.Size = new Size(300, 20);
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(156, 70);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Text = "OK";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 105);
            this.Controls.Add(this.labelOldName);
            this.Controls.Add(this.textBoxNewName);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectRename";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename project";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
