using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MainForm = global::LanvoZo.LanvoZo;

namespace Garbebex.Tests.LanvoZo
{
    /// <summary>Drives the desktop program as a user does: menu clicks, the screens' grid views, modal boxes.</summary>
    internal static class Ui
    {
        /// <summary>The main form, shown (TestEnvironment has pointed DataDirectory as Program.Main does).</summary>
        public static MainForm Start()
        {
            var main = new MainForm();
            main.Show();
            return main;
        }

        /// <summary>Clicks the menu item at a caption path such as "Edit/Rules/Consistency".</summary>
        public static void Click(MainForm main, string path)
        {
            ToolStripItemCollection items = main.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string caption in path.Split('/'))
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
                items = item.DropDownItems;
            }

            item.PerformClick();
        }

        /// <summary>Clicks a menu item and returns the MDI child it opened.</summary>
        public static Form Open(MainForm main, string path)
        {
            var before = main.MdiChildren;
            Click(main, path);
            return main.MdiChildren.Except(before).Single();
        }

        public static GridControl Grid(Control screen)
        {
            return screen as GridControl ?? screen.Controls.Cast<Control>().Select(Grid).FirstOrDefault(g => g != null);
        }

        public static GridView View(Form screen)
        {
            return (GridView)Grid(screen).MainView;
        }

        /// <summary>The detail view of a master-detail screen (its level tree's template).</summary>
        public static GridView Detail(Form screen)
        {
            return (GridView)Grid(screen).LevelTree.Nodes[0].LevelTemplate;
        }

        public static int RowCount(GridView view)
        {
            int count = 0;
            while (view.GetRow(count) != null) count++;
            return count;
        }

        /// <summary>Adds a row, sets its cells (FieldName, value) as a user edit, and leaves it.</summary>
        public static int AddRow(GridView view, params object[] cells)
        {
            view.AddNewRow();
            int row = view.FocusedRowHandle;
            Edit(view, row, cells);
            view.UpdateCurrentRow();
            return row;
        }

        /// <summary>Focuses the row (as a click on it) and sets its cells (FieldName, value) as a user edit.</summary>
        public static void Edit(GridView view, int row, params object[] cells)
        {
            view.FocusedRowHandle = row;
            for (int i = 0; i < cells.Length; i += 2) view.SetRowCellValue(row, view.Columns[(string)cells[i]], cells[i + 1]);
        }

        public static void Delete(GridView view, int row)
        {
            // Focusing a row selects it alone.
            view.FocusedRowHandle = row;
            view.DeleteSelectedRows();
        }

        /// <summary>Runs <paramref name="action"/>; each modal form it opens is handed to <paramref name="handle"/>, which closes it.</summary>
        public static void OnModal(Action action, Action<Form> handle)
        {
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList()) handle(form);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs <paramref name="action"/>, answers each message box it shows and returns their texts.</summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new List<string>();
            OnModal(action, box =>
            {
                texts.Add(MessageText(box));
                box.DialogResult = answer;
            });
            return texts;
        }

        /// <summary>A message box's text: Mono's message box draws it itself and keeps it in this field.</summary>
        public static string MessageText(Form box)
        {
            var field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? null : (string)field.GetValue(box);
        }
    }
}
