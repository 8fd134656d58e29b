/*
 * Dialog that adds a new item when given an id of zero or less, or edits the item with a positive
 * id. On Load it binds the room list and, when editing, fills the controls from the first row
 * PropertyDb returns for that id. OK builds an ItemDetails from the controls and passes it to
 * PropertyDb.InsertItem. It flags the save as an update when the id is positive. The dialog closes
 * with OK only if no ApplicationException is raised; otherwise the message is shown and the form
 * stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HomeInventoryChecklist.Core;

namespace HomeInventoryChecklist
{
    public class FormItem : Form
    {
        /// <summary>
        /// Zero or less means a new item; a positive value is both the row loaded on Load and the
        /// row updated on OK.
        /// </summary>
        private readonly int _itemId;
        internal readonly TextBox textName = new TextBox { Width = 200 };
        internal readonly DateTimePicker datePurchase = new DateTimePicker { Width = 200 };
        internal readonly NumericUpDown numericPrice = new NumericUpDown { Width = 200, DecimalPlaces = 2, Maximum = 100000000 };
        internal readonly ComboBox comboRoom = new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly Button buttonOk = new Button { Text = "OK" };

        public FormItem(int itemId)
        {
            _itemId = itemId;
            Text = "Item";
            ClientSize = new Size(320, 150);
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            buttonOk.Click += ButtonOk_Click;
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            panel.Controls.AddRange(new Control[] {
                new Label { Text = "Name" }, textName,
                new Label { Text = "Purchase date" }, datePurchase,
                new Label { Text = "Price" }, numericPrice,
                new Label { Text = "Room" }, comboRoom,
                buttonOk, buttonCancel });
            Controls.Add(panel);
            Load += FormItem_Load;
        }

        private void FormItem_Load(object sender, EventArgs e)
        {
            try
            {
                // Display and value members are set before DataSource so the list binds with them
                // from the start.
                comboRoom.DisplayMember = "Name";
                comboRoom.ValueMember = "Id";
                comboRoom.DataSource = PropertyDb.GetRoomTypes();
                if (_itemId > 0)
                {
                    // An empty table would make Rows[0] throw, which the ApplicationException
                    // catch does not handle; FormMain.EditItem checks that the row exists before
                    // opening this form.
                    DataRow item = PropertyDb.GetItemById(_itemId).Rows[0];
                    textName.Text = item["Name"].ToString();
                    datePurchase.Value = Convert.ToDateTime(item["PurchaseDate"]);
                    numericPrice.Value = Convert.ToDecimal(item["PurchasePrice"]);
                    // Uses the raw column value, so it must match the type bound to ValueMember;
                    // the tests read it back as a long.
                    comboRoom.SelectedValue = item["RoomType_Id"];
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null SelectedValue, with no room chosen, into 0.
            ItemDetails details = new ItemDetails {
                Id = _itemId,
                Name = textName.Text,
                PurchaseDate = datePurchase.Value.Date,
                PurchasePrice = numericPrice.Value,
                RoomType = Convert.ToInt32(comboRoom.SelectedValue)
            };
            try
            {
                PropertyDb.InsertItem(details, _itemId > 0);
                // Setting DialogResult closes the modal dialog, so this happens only after the
                // save succeeds.
                DialogResult = DialogResult.OK;
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
