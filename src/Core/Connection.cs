/*
 * Builds the SQLite connection string each time Name is read. It prefers the database under the
 * user's application data folder and falls back to the Data folder beside the executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace HomeInventoryChecklist.Core {
    public class Connection {

        public static string Name {
            get {
                string UnInstalledPath = string.Format(@"{0}\Data\Bradaza.db", Application.StartupPath);
                string InstalledPath =
                string.Format(@"{0}\Hometify\Home Inventory Check List\Bradaza.db", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                // The existence check runs on every read, so a database created at the application
                // data path later is used from then on.
                string filepath = File.Exists(InstalledPath) ? InstalledPath : UnInstalledPath;
                return string.Format(@"Data Source={0};Version=3;", filepath);
            }
        }
    }
}
