using System;
using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace GRP_Premium
{
    /// <summary>
    /// Runs the logging stored procedures on the database of the "GRP_Premium" connection string.
    /// Each Hashtable key, such as "@RequestUri", names a parameter of the procedure.
    /// </summary>
    public class DAL
    {
        /// <summary>
        /// Returns the id of the log row that the procedure inserted.
        /// </summary>
        public int execute_sprc_with_return(string procedure, Hashtable htParams)
        {
            return Convert.ToInt32(Execute(procedure, htParams, command => command.ExecuteScalar()));
        }

        public void execute_sprc(string procedure, Hashtable htParams)
        {
            Execute(procedure, htParams, command => command.ExecuteNonQuery());
        }

        private object Execute(string procedure, Hashtable htParams, Func<MySqlCommand, object> run)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["GRP_Premium"].ConnectionString;
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = new MySqlCommand(procedure, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                foreach (DictionaryEntry param in htParams)
                {
                    command.Parameters.AddWithValue((string)param.Key, param.Value);
                }
                connection.Open();
                return run(command);
            }
        }
    }
}
