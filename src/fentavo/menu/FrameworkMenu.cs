/*
 * Builds a main menu strip with a file menu holding an exit item and a view menu that gains one
 * entry per docking form announced through the shared event handler. EventListener must be set
 * before Create, which subscribes to AddFormToMenu and returns the newMenu field rather than this
 * instance. Each view entry stores its form's Type in Tag, and a click hands that Type to
 * LoadMenuForm; the exit item raises ApplicationExitEvent.
 */
namespace fentavo.menu
{
    using fentavo.shared;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public class FrameworkMenu : MenuStrip
    {
        /// <summary>
        /// Shared event hub used both to receive form announcements and to send load and exit
        /// requests; Create dereferences it, so it must be assigned first.
        /// </summary>
        private fentavo.shared.FentavoEventHandler eventListener;
        private string mainMenuText = null;
        public MenuStrip newMenu = new MenuStrip();
        private const string itemCollectionId = "{78B764C7-90D9-4828-991D-D5A8493A301C}";

        public fentavo.shared.FentavoEventHandler EventListener
        {
            set
            {
                this.eventListener = value;
            }
        }

        public string MainMenuText
        {
            set
            {
                this.mainMenuText = value;
            }
        }

        public System.Windows.Forms.MenuStrip Create()
        {
            // Each call subscribes again, so calling Create twice makes every later form
            // announcement add two view entries.
            this.eventListener.AddFormToMenu += new shared.FentavoEventHandler.AddFormToMenuEvent(this.EventListener_AddFormToMenu);
            this.newMenu.Name = "mainmenu";
            newMenu.ImageScalingSize = new Size(16, 16);
            this.newMenu.AllowMerge = true;
            ToolStripMenuItem fileMenuItem = new ToolStripMenuItem
            {
                Text = obrevex.shared.AppLanguage.GetLanguageText(shared.clsIniData.SelectedLanguage, "{0D53A0EE-359C-4DC1-A3E4-429CE653F3B8}", itemCollectionId, ref shared.clsIniData.languageList)
            };
            ToolStripMenuItem viewMenuItem = new ToolStripMenuItem
            {
                Text = obrevex.shared.AppLanguage.GetLanguageText(fentavo.shared.clsIniData.SelectedLanguage, "{6D71F8B1-5AE1-4E7E-B4FE-4946AE679019}", itemCollectionId, ref shared.clsIniData.languageList),
                Name = "ansicht"
            };
            ToolStripMenuItem exitMenuItem = new ToolStripMenuItem
            {
                Text = obrevex.shared.AppLanguage.GetLanguageText(fentavo.shared.clsIniData.SelectedLanguage, "{E0CD7CAC-15EB-48D6-987C-F746AEAA7E45}", itemCollectionId, ref shared.clsIniData.languageList),
                Image = fentavo.ui.menu.Properties.Resources.exit
            };
            exitMenuItem.Click += new EventHandler(this.ExitMenuItem_Click);
            fileMenuItem.DropDownItems.Add(exitMenuItem);
            this.newMenu.Items.Add(fileMenuItem);
            this.newMenu.Items.Add(viewMenuItem);
            return this.newMenu;
        }

        /// <summary>
        /// Only top-level items whose lowercased name equals the view menu's name get the new
        /// entry; the sender is read as a DockContent and its Icon is converted for the item image.
        /// </summary>
        private void EventListener_AddFormToMenu(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem item in this.newMenu.Items)
            {
                if (item.Name.ToLower() == "ansicht")
                {
                    DockContent form = sender as DockContent;
                    ToolStripMenuItem formMenuItem = new ToolStripMenuItem
                    {
                        Text = form.Text,
                        Name = form.Name,
                        Image = form.Icon.ToBitmap(),
                        Tag = form.GetType()
                    };

                    formMenuItem.Click += new EventHandler(this.FormMenuItem_Click);
                    item.DropDownItems.Add(formMenuItem);
                    this.newMenu.Refresh();
                }
            }
        }


        private void FormMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Recovers the Type stored in Tag when the entry was added.
            Type formType = item.Tag as Type;
            this.eventListener.LoadMenuForm(formType, e);
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the exit item and click arguments on unchanged.
            this.eventListener.ApplicationExitEvent(sender, e);
        }
    }
}
