/*
 * Reads and writes the Items and RoomTypes tables of the SQLite database that Connection.Name
 * locates. Each method opens its own connection inside a using block, so no connection or
 * transaction is shared between calls. Any SQLiteException is rethrown as an ApplicationException
 * that carries only the message text, so callers catch a single exception type.
 */
using System;
using System.Data;
using System.Data.SQLite;
using SQLite = System.Data.SQLite;

namespace HomeInventoryChecklist.Core {
    public class PropertyDb {
        /// <summary>
        /// With editMode false this returns the new item's Id; in edit mode it returns itemDetails.Id
        /// whether or not a row matched.
        /// </summary>
        public static int InsertItem(ItemDetails itemDetails, bool editMode) {
            string sql;
            // Edit mode updates the row matched by Id. Insert mode derives the next Id as the
            // current maximum plus one, so an empty table gets 1 and a table whose largest Id is 7
            // gets 8.
            if (editMode)
                sql = @"UPDATE Items SET
						    Name = @Name, PurchaseDate = @PurchaseDate, PurchasePrice = @PurchasePrice, 
						    RoomType_Id = @RoomType_Id
					    WHERE id = @Id";
            else
                sql = @"INSERT INTO Items (
						    Id, Name, PurchaseDate, PurchasePrice, RoomType_Id)
					    VALUES (
						    (SELECT IFNULL(MAX(Id), 0) + 1 FROM Items), @Name, @PurchaseDate, @PurchasePrice, @RoomType_Id)";

            try {
                using (SQLite.SQLiteConnection connection = new SQLite.SQLiteConnection(Core.Connection.Name)) {
                    SQLite.SQLiteCommand command = new SQLite.SQLiteCommand(sql, connection);

                    command.Parameters.AddWithValue("Name", itemDetails.Name);
                    command.Parameters.AddWithValue("PurchaseDate", itemDetails.PurchaseDate);
                    command.Parameters.AddWithValue("PurchasePrice", itemDetails.PurchasePrice);
                    // RoomType supplies the RoomType_Id that GetItems inner-joins to RoomTypes, so
                    // an item whose value has no RoomTypes row is left out of that listing.
                    command.Parameters.AddWithValue("RoomType_Id", itemDetails.RoomType);
                    // Id is bound only for the UPDATE, because the INSERT computes its own Id.
                    if (editMode)
                        command.Parameters.AddWithValue("Id", itemDetails.Id);

                    connection.Open();

                    int result = 0;
                    if (editMode) {
                        command.ExecuteNonQuery();
                        result = itemDetails.Id;
                    }
                    else {
                        // ExecuteScalar's return value is ignored. The result is LastInsertRowId,
                        // the rowid of the row this connection just inserted, narrowed from long
                        // to int.
                        command.ExecuteScalar();
                        result = (int)connection.LastInsertRowId;
                    }

                    return result;
                }
            }
            catch (SQLiteException ex) {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns every RoomTypes row with all of its columns, so the DataTable's shape follows
        /// the table schema.
        /// </summary>
        public static DataTable GetRoomTypes() {
            try {
                using (SQLiteConnection connection = new SQLiteConnection(Core.Connection.Name)) 
                {

                    SQLiteCommand command = new SQLiteCommand(@"SELECT * FROM RoomTypes", connection);
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                    
                    connection.Open();

                    DataTable result = new DataTable();
                    // The connection is already open, so Fill leaves it open and the using block
                    // closes it.
                    adapter.Fill(result);

                    return result;
                }
            }
            catch (SQLiteException ex) {
                throw new ApplicationException(ex.Message);
            }
        }

        public static DataTable GetItems() {
            try {
                using (SQLiteConnection connection = new SQLiteConnection(Core.Connection.Name))
                {

                    // DATE() cuts PurchaseDate down to its YYYY-MM-DD part. The inner join keeps
                    // only items that have a matching room type, and rows are sorted by room name
                    // and then by item name.
                    SQLiteCommand command = new SQLiteCommand(@"
                SELECT  Items.Id,
                        Items.Name,
                        DATE(Items.PurchaseDate) AS PurchaseDate,
                        Items.PurchasePrice,
                        RoomTypes.Name AS Room
                FROM    Items
                        INNER JOIN RoomTypes ON Items.RoomType_Id = RoomTypes.Id
                ORDER BY RoomTypes.Name, Items.Name", connection);
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                    
                    connection.Open();

                    DataTable result = new DataTable();
                    adapter.Fill(result);

                    return result;
                }
            }
            catch (SQLiteException ex) {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns an empty table, not null, when no item has this Id.
        /// </summary>
        public static DataTable GetItemById(int itemId) {
            try {
                using (SQLiteConnection connection = new SQLiteConnection(Core.Connection.Name))
                {

                    SQLiteCommand command = new SQLiteCommand(@"SELECT * FROM Items WHERE Id = @ItemId", connection);
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                    // Adding the parameter after the adapter is built still works, because the
                    // adapter keeps the command itself and reads its parameters only when Fill
                    // runs.
                    command.Parameters.AddWithValue("ItemId", itemId);
                    
                    connection.Open();

                    DataTable result = new DataTable();
                    adapter.Fill(result);

                    return result;
                }
            }
            catch (SQLiteException ex) {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// A missing Id is not an error: the DELETE affects no rows and nothing is reported.
        /// </summary>
        public static void DeleteItem(int itemId) {
            try {
                using (SQLiteConnection connection = new SQLiteConnection(Core.Connection.Name))  
                {
                    
                    SQLiteCommand command = new SQLiteCommand(@"DELETE FROM Items WHERE Id = @ItemId", connection);
                    command.Parameters.AddWithValue("ItemId", itemId);
                    connection.Open();

                        command.ExecuteNonQuery();
                }
            }
            catch (SQLiteException ex) {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
