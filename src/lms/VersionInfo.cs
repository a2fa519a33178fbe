using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace lms
{
    /// <summary>
    /// About > Version Information: the program's title, product, version, copyright, company and
    /// description, read from the assembly's attributes.
    /// </summary>
    public class VersionInfo : Form
    {
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelCompanyName;
        private TextBox textBoxDescription;
        private Button okButton;

        public VersionInfo()
        {
            InitializeComponent();
            this.Text = String.Format("About {0}", AssemblyTitle);
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = String.Format("Version {0}", AssemblyVersion);
            this.labelCopyright.Text = AssemblyCopyright;
            this.labelCompanyName.Text = AssemblyCompany;
            this.textBoxDescription.Text = AssemblyDescription;
        }

        public string AssemblyTitle
        {
            get
            {
                var title = GetAttribute<AssemblyTitleAttribute>()?.Title;
                // Without a non-empty title attribute, this falls back to the file name without
                // its extension; for example, a CodeBase ending in app.exe gives app.
                return String.IsNullOrEmpty(title) ? System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase) : title;
            }
        }

        public string AssemblyVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public string AssemblyProduct => GetAttribute<AssemblyProductAttribute>()?.Product ?? "";

        public string AssemblyCopyright => GetAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? "";

        public string AssemblyCompany => GetAttribute<AssemblyCompanyAttribute>()?.Company ?? "";

        public string AssemblyDescription => GetAttribute<AssemblyDescriptionAttribute>()?.Description ?? "";

        private static T GetAttribute<T>() where T : Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            // Returns the first matching attribute, or null when there is none; the properties
            // above turn that null into an empty string.
            return attributes.Length == 0 ? null : (T)attributes[0];
        }

        private void InitializeComponent()
        {
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.labelCompanyName = new Label();
            this.textBoxDescription = new TextBox();
            this.okButton = new Button();
            this.SuspendLayout();
            Label[] labels = { this.labelProductName, this.labelVersion, this.labelCopyright, this.labelCompanyName };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(12, 12 + i * 26);
                labels[i].Size = new Size(360, 20);
                labels[i].Name = "label" + i;
                this.Controls.Add(labels[i]);
            }
            this.textBoxDescription.Location = new Point(12, 118);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescription.Size = new Size(360, 90);
            this.textBoxDescription.Name = "textBoxDescription";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(297, 218);
            this.okButton.Name = "okButton";
            this.okButton.Text = "&OK";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(384, 253);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
