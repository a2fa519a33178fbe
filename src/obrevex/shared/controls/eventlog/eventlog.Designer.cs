using System.Drawing;
using System.Windows.Forms;
namespace obrevex.shared.controls.eventlog
{
    partial class eventlog
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(750, 280);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // eventlog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Name = "eventlog";
            this.Size = new System.Drawing.Size(750, 280);
            this.ResumeLayout(false);

        }
        
        #endregion

        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
