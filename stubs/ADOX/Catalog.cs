// Stand-in for the ADOX COM library (Microsoft ADO Ext. for DDL and Security), which does not exist
// here: Catalog.Create makes the empty database file that the OleDb stand-in (stubs/OleDb) then
// opens as a SQLite database.
using Mono.Data.Sqlite;

namespace ADOX
{
    public class Catalog
    {
        /// <summary>
        /// Creates the empty database named by "Data Source=" in a Jet connection string and
        /// returns the connection string, as the COM method returns its connection.
        /// </summary>
        public object Create(string ConnectString)
        {
            string file = System.Data.OleDb.OleDbConnection.DataSource(ConnectString);
            if (System.IO.File.Exists(file)) throw new System.Runtime.InteropServices.COMException("Database already exists.");
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file + ";Version=3"))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA user_version = 4";
                    command.ExecuteNonQuery();
                }
            }
            return ConnectString;
        }
    }
}
