// Stand-in for the company library's database component (SolvoRio.Library.DBComponents), which no
// registry serves: one open connection to PostgreSQL through Npgsql, named in the program's config.
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace SolvoRio.Library.DBComponents
{
    public class DBMethods
    {
        private NpgsqlConnection Connection;

        /// <summary>
        /// Opens the connection string of this name from the config; false when it cannot be opened.
        /// </summary>
        public bool OpenDBConnection(string name)
        {
            try
            {
                Connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[name].ConnectionString);
                Connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, "Open Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Runs the query on the open connection and fills the table of that name in the data set.
        /// </summary>
        public bool GetTableRecords(string tableName, string sql, ref DataSet dsRecord)
        {
            try
            {
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, Connection))
                {
                    adapter.Fill(dsRecord, tableName);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source + "\n" + ex.Message, "Get Table Records", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
