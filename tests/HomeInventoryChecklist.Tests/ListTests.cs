/*
 * Tests for the grid's content and order, for how Connection.Name picks the database path, for
 * error wrapping in PropertyDb, and for Common.GetGridRowId.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using HomeInventoryChecklist.Core;
using Xunit;

namespace HomeInventoryChecklist.Tests
{
    public class ListTests : DatabaseTest
    {
        [Fact]
        public void FormMain_ListsItemsByRoomThenName_LeavingOutUnknownRooms()
        {
            Insert("Sofa", 4);
            Insert("Bed", 1);
            // Room 99 has no room type, so this row is expected to be left out.
            Insert("Ghost", 99);
            Insert("Armchair", 4);
            using (FormMain form = new FormMain())
            {
                form.Show();
                GridView view = form.gridControl.FocusedView;
                // Room 1 comes before room 4, and within room 4 Armchair sorts before Sofa.
                Assert.Equal(new object[] { "Bed", "Armchair", "Sofa" }, Enumerable.Range(0, 3).Select(i => view.GetRowCellValue(i, "Name")));
                // Row index 3 is past the end, so the stub returns null, which shows Ghost is
                // missing.
                Assert.Null(view.GetRowCellValue(3, "Name"));
                Assert.Equal("2020-01-02", view.GetRowCellValue(0, "PurchaseDate"));
                // Row 1 is Armchair, in room 4.
                Assert.Equal("Living Room", view.GetRowCellValue(1, "Room"));
            }
        }

        [Fact]
        public void ConnectionName_PrefersApplicationDataCopy_ElseDataFolderBesideExe()
        {
            // Replacing backslashes lets one expected string match on every platform.
            Assert.Equal("Data Source=" + InstalledPath + ";Version=3;", Connection.Name.Replace('\\', '/'));
            File.Delete(InstalledPath);
            // With the copy gone, the path falls back to the Data folder beside the executable.
            Assert.Equal("Data Source=" + Application.StartupPath + "/Data/Bradaza.db;Version=3;", Connection.Name.Replace('\\', '/'));
        }

        [Fact]
        public void PropertyDb_TurnsSQLiteErrorIntoApplicationException()
        {
            // A null name makes the SQLite call fail; the test expects it rethrown as
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => Insert(null, 1));
        }

        [Fact]
        public void GetGridRowId_ReadsFocusedRow_AndZeroWithoutOne()
        {
            Insert("Sofa", 4);
            Insert("Bed", 1);
            using (FormMain form = new FormMain())
            {
                form.Show();
                // After Show, the first row is current; it is Bed, id 2, since room 1 sorts first.
                Assert.Equal(2, Common.GetGridRowId(form.gridControl, "Id"));
                form.gridControl.CurrentCell = form.gridControl.Rows[1].Cells[0];
                Assert.Equal(1, Common.GetGridRowId(form.gridControl, "Id"));
                PropertyDb.DeleteItem(1);
                PropertyDb.DeleteItem(2);
                // Rebinding to an empty table leaves no current cell.
                form.gridControl.DataSource = PropertyDb.GetItems();
                Assert.Equal(0, Common.GetGridRowId(form.gridControl, "Id"));
                // The overload without a field name also yields 0 when there is no row.
                Assert.Equal(0, Common.GetGridRowId(form.gridControl));
            }
        }
    }
}
