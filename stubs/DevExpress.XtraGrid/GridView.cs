// Stand-in for the grid library: the rows of a GridControl in the order shown.
using System.Data;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Grid {
    public class GridView {
        private readonly DataGridView _grid;

        internal GridView(DataGridView grid) {
            _grid = grid;
        }

        public int FocusedRowHandle {
            get { return _grid.CurrentCell == null ? -1 : _grid.CurrentCell.RowIndex; }
        }

        public object GetRowCellValue(int rowHandle, string fieldName) {
            if (rowHandle < 0 || rowHandle >= _grid.Rows.Count)
                return null;
            return ((DataRowView)_grid.Rows[rowHandle].DataBoundItem)[fieldName];
        }
    }
}
