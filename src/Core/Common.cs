/*
 * Reads an integer key from a cell in the grid's focused view, using either an explicit row handle
 * or the focused row.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace HomeInventoryChecklist.Core {
    public class Common {
        public static int GetGridRowId(GridControl gridControl, string fieldName = "", int rowHandle = 0) {
            GridView view = (GridView)gridControl.FocusedView;

            // An empty fieldName reads the "Id" column. A rowHandle above 0 wins, so 0 means "use
            // the focused row"; if no row is focused (negative handle), the result is 0.
            int id = fieldName == string.Empty ?
                Convert.ToInt32(rowHandle > 0 ? view.GetRowCellValue(rowHandle, "Id").ToString() : view.FocusedRowHandle >= 0 ? view.GetRowCellValue(view.FocusedRowHandle, "Id").ToString() : "0") :
                Convert.ToInt32(rowHandle > 0 ? view.GetRowCellValue(rowHandle, fieldName).ToString() : view.FocusedRowHandle >= 0 ? view.GetRowCellValue(view.FocusedRowHandle, fieldName).ToString(): "0");
            return id;
        }
    }
}
