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
            Load += (sender, e) => LoadItems();
        }

        private void LoadItems()
        {
            try
            {
                gridControl.DataSource = PropertyDb.GetItems();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
