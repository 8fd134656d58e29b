/*
 * Main window that lists items in a grid, with Add, Edit and Delete on a toolbar. Every toolbar
 * action and the initial load go through Run, so an ApplicationException from PropertyDb becomes a
 * message box rather than an unhandled error. Add opens FormItem with id 0, and Edit opens it with
 * the focused row's id. The grid is requeried after a dialog closes with OK or after a delete.
 * WndProc also restores and activates the window when it receives WM_SHOWME.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using HomeInventoryChecklist.Core;

namespace HomeInventoryChecklist
{
    public class FormMain : Form
    {
        internal readonly GridControl gridControl = new GridControl();

        public FormMain()
        {
            Text = "Home Inventory Check List";
            ClientSize = new Size(600, 400);
            gridControl.Dock = DockStyle.Fill;
            Controls.Add(gridControl);
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add("Add", null, (sender, e) => Run(() => ShowItem(0)));
            toolStrip.Items.Add("Edit", null, (sender, e) => Run(EditItem));
            toolStrip.Items.Add("Delete", null, (sender, e) => Run(DeleteItem));
            Controls.Add(toolStrip);
            Load += (sender, e) => Run(LoadItems);
        }

        /// <summary>
        /// Shows an ApplicationException from PropertyDb to the user.
        /// </summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void LoadItems()
        {
            // Replaces the whole data source, which also resets the focused row.
            gridControl.DataSource = PropertyDb.GetItems();
        }

        private void ShowItem(int itemId)
        {
            using (FormItem form = new FormItem(itemId))
            {
                // Only an OK result reloads, so a cancelled dialog leaves the grid as it is.
                if (form.ShowDialog(this) == DialogResult.OK)
                    LoadItems();
            }
        }

        private void EditItem()
        {
            // GetGridRowId gives 0 when no row is focused.
            int id = Common.GetGridRowId(gridControl, "Id");
            // Opens the form only when the id still has a row, which FormItem's Rows[0] read
            // needs.
            if (PropertyDb.GetItemById(id).Rows.Count > 0)
                ShowItem(id);
        }

        private void DeleteItem()
        {
            int id = Common.GetGridRowId(gridControl, "Id");
            // An id of 0 means no row is focused, so no prompt appears.
            if (id > 0 && MessageBox.Show("Delete this item?", Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                PropertyDb.DeleteItem(id);
                LoadItems();
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
                Activate();
            }
            // Default processing always runs, including after WM_SHOWME.
            base.WndProc(ref m);
        }
    }
}
