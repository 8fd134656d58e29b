/*
 * Base class for the xUnit tests. xUnit creates a new test class instance for each test, so this
 * constructor sets up the database before every test.
 */
using System;
using System.IO;
using HomeInventoryChecklist.Core;

namespace HomeInventoryChecklist.Tests
{
    /// <summary>
    /// Gives each test a fresh copy of the shipped database where Connection.Name looks first.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected readonly string InstalledPath;

        protected DatabaseTest()
        {
            string home = Path.Combine(Path.GetTempPath(), "HomeInventoryChecklist.Tests");
            InstalledPath = Path.Combine(home, "Hometify", "Home Inventory Check List", "Bradaza.db");
            Directory.CreateDirectory(Path.GetDirectoryName(InstalledPath));
            // Overwriting replaces the previous test's copy, so every test starts from the shipped
            // data.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Bradaza.db"), InstalledPath, true);
            // On Unix, .NET resolves the ApplicationData folder from XDG_CONFIG_HOME, which makes
            // home that folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        protected static void Insert(string name, int roomType)
        {
            // Leaves Id at 0 and passes false, so a new row is added; tests expect ids 1, 2 and so
            // on in insert order.
            PropertyDb.InsertItem(new ItemDetails { Name = name, PurchaseDate = new DateTime(2020, 1, 2, 15, 30, 0),
                PurchasePrice = 12.5m, RoomType = roomType }, false);
        }
    }
}
