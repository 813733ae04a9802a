// Part of the stand-in Outlook program (not Outlook): the explorer window. A ribbon of the
// add-in's explorer buttons, a folder tree, the Inbox list, the forms the add-in registers for
// its folders, and its DockRight pane; Outlook's events are raised as the user acts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;

namespace OutlookHost
{
    public class MainWindow : Form
    {
        private readonly ADXAddinModule module;
        private readonly HostStore store;
        private readonly HostExplorer explorer = new HostExplorer();
        private readonly TreeView folders = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
        private readonly Panel view = new Panel { Dock = DockStyle.Fill };
        private readonly Panel dockRight = new Panel { Dock = DockStyle.Right, Width = 270 };
        /// <summary>
        /// MultiSelect is off, so the Selection handed to the add-in holds at most one item, where
        /// Outlook lets the user select several.
        /// </summary>
        private readonly ListView inbox = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly ToolStrip ribbon = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private Form folderForm;

        public MainWindow(ADXAddinModule module, HostStore store)
        {
            this.module = module;
            this.store = store;
            Text = "Posta in arrivo - " + store.DisplayName + " - Outlook (stand-in)";
            Size = new Size(1200, 640);
            var menu = new MenuStrip();
            var file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Opzioni", null, (s, e) => ShowOptions());
            file.DropDownItems.Add("Esci", null, (s, e) => Close());
            menu.Items.Add(file);
            inbox.Columns.Add("Da", 260);
            inbox.Columns.Add("Oggetto", 360);
            foreach (var mail in store.Inbox)
                inbox.Items.Add(new ListViewItem(new[] { mail.From, mail.Subject }) { Tag = mail });
            inbox.SelectedIndexChanged += (s, e) =>
            {
                explorer.Items.Clear();
                explorer.Items.AddRange(inbox.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag));
                Events?.RaiseExplorerSelectionChange(explorer);
            };
            inbox.DoubleClick += (s, e) =>
            {
                if (inbox.SelectedItems.Count == 1)
                    new InspectorWindow(module, (EmlMailItem)inbox.SelectedItems[0].Tag).Show(this);
            };
            view.Controls.Add(inbox);
            folders.AfterSelect += (s, e) => ShowFolder((string)e.Node.Tag);
            Controls.Add(view);
            Controls.Add(dockRight);
            Controls.Add(folders);
            Controls.Add(ribbon);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Shown += (s, e) => Events?.RaiseExplorerActivate(explorer);
            Activated += (s, e) => Events?.RaiseExplorerActivate(explorer);
        }

        public static IEnumerable<T> Components<T>(ADXAddinModule module) => module.GetContainer().Components.OfType<T>();
        public static IEnumerable<ADXOlFormsCollectionItem> FormItems(ADXAddinModule module) => Components<ADXOlFormsManager>(module).SelectMany(m => m.Items);
        private ADXOutlookAppEvents Events => Components<ADXOutlookAppEvents>(module).FirstOrDefault();

        /// <summary>Builds the ribbon, the folders and the DockRight pane from the add-in's components.</summary>
        public void LoadAddin()
        {
            AddRibbonButtons(ribbon, Components<ADXRibbonButton>(module), ADXRibbons.msrOutlookExplorer);

            var root = folders.Nodes.Add(store.DisplayName);
            root.Tag = store.DisplayName;
            // The tree holds only the store, its Inbox and the add-in's solution folders, not
            // Outlook's full folder hierarchy.
            root.Nodes.Add(new TreeNode("Posta in arrivo") { Tag = store.DisplayName + @"\Posta in arrivo" });
            foreach (var solution in Components<ADXOLSolutionModule>(module))
                AddFolders(root, solution.Folders);
            folders.ExpandAll();
            folders.SelectedNode = root.Nodes[0];

            // DockRight forms are made once and stay beside every folder, because FolderName and
            // ExplorerItemTypes are not read here; Add-in Express uses them to choose where a form
            // appears.
            foreach (var item in FormItems(module).Where(i => i.ExplorerLayout == ADXOlExplorerLayout.DockRight))
                Embed(Create<Form>(module, item.FormClassName), dockRight);
        }

        private void AddFolders(TreeNode parent, IEnumerable<ADXOLSolutionFolder> children)
        {
            foreach (var folder in children)
            {
                var node = parent.Nodes.Add(folder.FolderName);
                node.Tag = (string)parent.Tag + @"\" + folder.FolderName;
                AddFolders(node, folder.Folders);
            }
        }

        /// <summary>Creates a form or page of the add-in by the class name it registers.</summary>
        public static T Create<T>(ADXAddinModule module, string className)
        {
            var type = module.GetType().Assembly.GetType(className);
            if (type == null)
                throw new TypeLoadException("Il componente aggiuntivo non contiene " + className);
            return (T)Activator.CreateInstance(type);
        }

        public static void Embed(Form form, Control parent)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            parent.Controls.Add(form);
            form.Show();
        }

        private void ShowFolder(string path)
        {
            folderForm?.Close();
            folderForm = null;
            var rule = FormItems(module).FirstOrDefault(i => i.ExplorerLayout == ADXOlExplorerLayout.FolderView && i.FolderName == path);
            inbox.Visible = rule == null;
            if (rule == null) return;
            folderForm = Create<Form>(module, rule.FormClassName);
            if (folderForm is ADXOlForm olForm) olForm.FolderName = path;
            Embed(folderForm, view);
            folderForm.BringToFront();
        }

        public static void AddRibbonButtons(ToolStrip strip, IEnumerable<ADXRibbonButton> buttons, ADXRibbons ribbon)
        {
            foreach (var button in buttons.Where(b => (b.Ribbons & ribbon) != 0))
            {
                var item = new ToolStripButton { Tag = button };
                item.Click += (s, e) => button.Click();
                strip.Items.Add(item);
            }
            RefreshRibbon(strip);
            // The add-in changes its buttons whenever it likes; the strip follows them.
            var refresh = new Timer { Interval = 300 };
            refresh.Tick += (s, e) => RefreshRibbon(strip);
            refresh.Start();
            strip.Disposed += (s, e) => refresh.Dispose();
        }

        private static void RefreshRibbon(ToolStrip strip)
        {
            foreach (var item in strip.Items.OfType<ToolStripButton>())
            {
                var button = (ADXRibbonButton)item.Tag;
                item.Text = button.Caption;
                item.Enabled = button.Enabled;
                item.ToolTipText = button.ScreenTip ?? button.Caption;
            }
        }

        private void ShowOptions()
        {
            var page = Create<Control>(module, module.PageType);
            // Shown modeless: Mono's modal loop would disable the page's own embedded form.
            var dialog = new Form { Text = module.PageTitle, ClientSize = page.Size, StartPosition = FormStartPosition.CenterParent };
            page.Dock = DockStyle.Fill;
            dialog.Controls.Add(page);
            dialog.FormClosed += (s, e) => dialog.Dispose();
            dialog.Show(this);
        }
    }
}
