/*
 * Runs a query against an OLE DB data source named by a connection string and returns the rows as
 * a DataTable, through one shared instance. Each call opens its own connection, fills the table
 * and closes the connection whether or not the query fails. Errors reach the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Belnotix.Synchro
{
    internal class DAO
    {
        OleDbConnection _Connection;

        private DAO()
        {
            _Connection = new OleDbConnection();
        }

        private static readonly DAO _Instance = new DAO();

        public static DAO Instance
        {
            get { return _Instance; }
        }

        public DataTable GetData(string connectionString ,string query , List<OleDbParameter> parametres)
        {
            // The field is replaced on every call, so the connection made in the constructor is
            // never opened.
            _Connection = new OleDbConnection(connectionString);
            _Connection.Open();
            DataTable dt = null;
            try
            {
                using (OleDbCommand command = _Connection.CreateCommand())
                {
                    command.CommandText = query;
                    // OLE DB binds parameters by position, so the list order must match the
                    // placeholders in the query.
                    if (parametres != null) { foreach (OleDbParameter parametre in parametres) { command.Parameters.Add(parametre); } }
                    dt = new DataTable();
                    OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(command);
                    oleDbDataAdapter.Fill(dt);
                }
            }
            catch { throw; }
            finally
            {
                _Connection.Close();
            }
            return dt;
        }
    }
}
