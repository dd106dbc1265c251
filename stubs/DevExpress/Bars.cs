// Stands in for DevExpress.XtraBars (BarManager, bars, bar items; not served) and
// DevExpress.XtraTabbedMdi.XtraTabbedMdiManager, written from LanvoZo.Designer.cs.
// The MainMenu bar becomes a MenuStrip on the manager's Form: each BarSubItem a menu built from its LinksPersistInfo
// (a begin-group link gets a separator before it), each item showing its Caption; clicking an item, or calling
// BarItem.PerformClick(), raises its ItemClick. Other bars, dock controls and layout settings do nothing.
// The tabbed MDI manager gives each MDI child of MdiParent a tab that activates it, and the tab strip a close
// button (x) that closes the active child.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Holds only three of the DevExpress dock styles; Left, Right and Standalone are missing here.
    /// </summary>
    public enum BarDockStyle { None, Top, Bottom }

    public enum BarCanDockStyle { All, Bottom }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// Carries no Item or Link, unlike the DevExpress class, so a handler cannot tell from these
    /// arguments which item was clicked.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public abstract class BarItem
    {
        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public event ItemClickEventHandler ItemClick;

        /// <summary>Clicks the item as a user does.</summary>
        public void PerformClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public bool Visible { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    /// <summary>A placeholder where DevExpress docks its bars; hidden, the menu strip takes its place.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Visible = false; }
        public BarManager Manager { get; set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container.Add(this); }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            var form = Form as Form;
            if (form == null || MainMenu == null) return;
            var strip = new MenuStrip();
            // A begin-group link on the main menu bar itself gets no separator here, unlike a
            // DevExpress bar, which draws one before it; only links inside submenus get
            // separators.
            strip.Items.AddRange(MainMenu.LinksPersistInfo.Select(l => (ToolStripItem)MenuItem(l.Item)).ToArray());
            form.Controls.Add(strip);
            form.MainMenuStrip = strip;
        }

        static ToolStripMenuItem MenuItem(BarItem item)
        {
            var menuItem = new ToolStripMenuItem(item.Caption) { Name = item.Name };
            var sub = item as BarSubItem;
            if (sub == null)
            {
                menuItem.Click += (s, e) => item.PerformClick();
                return menuItem;
            }

            foreach (var link in sub.LinksPersistInfo)
            {
                if (link.BeginGroup && menuItem.DropDownItems.Count > 0) menuItem.DropDownItems.Add(new ToolStripSeparator());
                menuItem.DropDownItems.Add(MenuItem(link.Item));
            }

            return menuItem;
        }
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        readonly Panel strip = new Panel { Dock = DockStyle.Top, Height = 24, Visible = false };
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        readonly Button close = new Button { Dock = DockStyle.Right, Width = 24, Text = "\u00D7", Name = "closeButton" };
        Form mdiParent;

        public XtraTabbedMdiManager(IContainer container)
        {
            container.Add(this);
            strip.Controls.Add(tabs);
            strip.Controls.Add(close);
            // The tab header's close button closes the active screen.
            close.Click += (s, e) =>
            {
                if (mdiParent.ActiveMdiChild != null) mdiParent.ActiveMdiChild.Close();
            };
            tabs.SelectedIndexChanged += (s, e) =>
            {
                var child = tabs.SelectedTab == null ? null : (Form)tabs.SelectedTab.Tag;
                if (child != null && mdiParent.ActiveMdiChild != child) child.Activate();
            };
        }

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                mdiParent = value;
                mdiParent.Controls.Add(strip);
                mdiParent.MdiChildActivate += (s, e) => Sync();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        void Sync()
        {
            foreach (Form child in mdiParent.MdiChildren)
            {
                if (tabs.TabPages.Cast<TabPage>().Any(p => p.Tag == child)) continue;
                var page = new TabPage(child.Text) { Tag = child };
                tabs.TabPages.Add(page);
                child.WindowState = FormWindowState.Maximized;
                child.TextChanged += (s, e) => page.Text = child.Text;
                child.FormClosed += (s, e) =>
                {
                    tabs.TabPages.Remove(page);
                    strip.Visible = tabs.TabPages.Count > 0;
                };
            }

            strip.Visible = tabs.TabPages.Count > 0;
            var active = tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Tag == mdiParent.ActiveMdiChild);
            if (active != null && tabs.SelectedTab != active) tabs.SelectedTab = active;
        }
    }
}
