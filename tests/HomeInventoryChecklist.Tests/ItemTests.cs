/*
 * Tests for adding and editing through FormItem, deleting, and FormMain's WM_SHOWME handling, each
 * run against a fresh database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using HomeInventoryChecklist.Core;
using Xunit;

namespace HomeInventoryChecklist.Tests
{
    public class ItemTests : DatabaseTest
    {
        [Fact]
        public void FormItem_AddsItemWithDateAndRoom()
        {
            using (FormItem form = new FormItem(0))
            {
                // Showing the form raises Load, which binds the room list; without it, setting
                // SelectedValue would find no entry.
                form.Show();
                form.textName.Text = "Toaster";
                form.datePurchase.Value = new DateTime(2021, 3, 4, 18, 0, 0);
                form.numericPrice.Value = 25.5m;
                // Room ids come back as long, as the 4L check below shows, so an int would not
                // match.
                form.comboRoom.SelectedValue = 3L;
                form.buttonOk.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            DataRow item = PropertyDb.GetItems().Rows[0];
            // Order is Id, Name, date as text with the 18:00 time dropped, price, and room name
            // rather than room id.
            Assert.Equal(new object[] { 1L, "Toaster", "2021-03-04", 25.5m, "Kitchen" }, item.ItemArray);
        }

        [Fact]
        public void FormItem_EditsOnlyItsItem()
        {
            Insert("Bed", 1);
            Insert("Sofa", 4);
            // Id 2 is Sofa because it was inserted second.
            using (FormItem form = new FormItem(2))
            {
                form.Show();
                Assert.Equal("Sofa", form.textName.Text);
                // The 15:30 time from Insert is read back, so the form loads whatever time the row
                // holds.
                Assert.Equal(new DateTime(2020, 1, 2, 15, 30, 0), form.datePurchase.Value);
                Assert.Equal(12.5m, form.numericPrice.Value);
                Assert.Equal(4L, form.comboRoom.SelectedValue);
                form.textName.Text = "Couch";
                form.buttonOk.PerformClick();
            }
            Assert.Equal("Couch", PropertyDb.GetItemById(2).Rows[0]["Name"]);
            // Bed keeping its name shows the update touched only Id 2.
            Assert.Equal("Bed", PropertyDb.GetItemById(1).Rows[0]["Name"]);
        }

        [Fact]
        public void DeleteItem_RemovesRow_AndIgnoresUnknownId()
        {
            Insert("Bed", 1);
            PropertyDb.DeleteItem(1);
            // An unknown id raises no error and changes nothing.
            PropertyDb.DeleteItem(99);
            Assert.Equal(0, PropertyDb.GetItems().Rows.Count);
        }

        [Fact]
        public void FormMain_RestoresOnShowMe()
        {
            using (ShowMeForm form = new ShowMeForm())
            {
                form.WindowState = FormWindowState.Minimized;
                form.Send(NativeMethods.WM_SHOWME);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        /// <summary>
        /// Subclass that exposes the protected WndProc so a test can send it a message.
        /// </summary>
        private class ShowMeForm : FormMain
        {
            internal void Send(int msg)
            {
                // Reading Handle creates the window handle without showing the form.
                Message m = Message.Create(Handle, msg, IntPtr.Zero, IntPtr.Zero);
                WndProc(ref m);
            }
        }
    }
}
