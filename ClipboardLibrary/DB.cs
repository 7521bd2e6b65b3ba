/*
 * Stores and reads clipboard text in the CopyData table of an encrypted SQL Server Compact
 * database file. Each call opens its own connection from the shared connection string and closes
 * it before returning. The connection, command, reader and query fields are overwritten by every
 * call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;

namespace ClipboardLibrary
{
    public class DB
    {
        public string conectionstring = "Data Source=MyDatabase#1.sdf;Encrypt Database=True;Password=<password>;File Mode=Read Write; persist Security Info=True;LCID= 1033";
        private SqlCeConnection con = null;
        private SqlCeCommand com = null;
        private SqlCeDataReader sdr = null;
        private string query = null;

        /// <summary>
        /// Returns null on success or the caught exception; the connection is closed either way.
        /// </summary>
        public Exception SetData(string Data)
        {
            query = "Insert into [CopyData] (Data) values (@data)";
            try
            {
                 con = new SqlCeConnection(conectionstring);
                con.Open();
                com = new SqlCeCommand(query, con);
                
                // The text is bound as a parameter rather than concatenated into the SQL.
                com.Parameters.AddWithValue("@data",Data);
                com.ExecuteNonQuery();
                con.Close();

                return null;
            }
            catch (Exception ex)
            {
                con?.Close();
                return ex;
            }
        }
        public List<string> GetData()
        {
            query = "Select * from [CopyData]";
            List<string> ret = new List<string>();
            try
            { 
                con = new SqlCeConnection(conectionstring);
                con.Open();
                com = new SqlCeCommand(query, con);
                sdr = com.ExecuteReader();
                while(sdr.Read())
                {
                    // Only the first column of each row is read, and GetString needs it to hold a
                    // non-null string; any other row throws, and the catch then returns null.
                    ret.Add(sdr.GetString(0));
                }

                con.Close();
                return ret;
            }
            catch(Exception)
            {
                con?.Close();
                // Null signals failure, while a table with no rows yields an empty list.
                return null;
            }
        }

    }
}
