using System.Data;
using Microsoft.Data.Sqlite;

namespace DatabaseAdapter
{
    public class DatabaseAdapter
    {
        /// <summary>
        /// Runs the query on the SQLite file at dbPath and loads its result into a table.
        /// </summary>
        public DataTable getTable(string dbPath, string sql)
        {
            using (SqliteConnection connection = Open(dbPath))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        /// <summary>
        /// Runs one statement, or several in one string, on the SQLite file at dbPath.
        /// </summary>
        public void exec(string dbPath, string sql)
        {
            using (SqliteConnection connection = Open(dbPath))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        private static SqliteConnection Open(string dbPath)
        {
            SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dbPath }.ToString());
            connection.Open();
            return connection;
        }
    }
}
