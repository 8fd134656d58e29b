// Stand-in for the grid library: a read-only DataGridView with the members this program calls.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid {
    public class GridControl : DataGridView {
        public GridControl() {
            ReadOnly = true;
            AllowUserToAddRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            FocusedView = new GridView(this);
        }

        public GridView FocusedView { get; private set; }
    }
}
