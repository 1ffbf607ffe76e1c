/*
 * Gives the program one shared Firebird connection and one shared current transaction, behind
 * static helpers that run queries and commands. The static constructor builds the connection
 * string from a database name read from an ini file, and the DBCon property opens the connection
 * lazily when it is closed. Each getSQLResult and executeSQL overload builds its command on that
 * connection and enlists the stored transaction when one is set. Overloads taking a txn put it
 * into the shared field, delegate, and then restore the previous value. beginTransaction fills the
 * field, and Commit and Rollback require it and then clear it.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace Voyager_Content_Manager
{
    public static class MWDatabaseConnection
    {
        /// <summary>
        /// Built once in the static constructor and then used only to create the connection.
        /// </summary>
        static string DBConString;
        static FbConnection dBCon = new FbConnection();
        /// <summary>
        /// Current transaction for every command; null means commands run without an explicit
        /// transaction.
        /// </summary>
        static FbTransaction transaction;

        private static FbConnection DBCon
        {
            get
            {
                // Only a Closed connection is reopened; any other state is returned unchanged. An
                // open failure is rethrown as a plain Exception carrying only the message text.
                if (dBCon.State == ConnectionState.Closed)
                    try
                    {
                        dBCon.Open();
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Could not connect to Database: " + ex.Message);
                    }
                return dBCon;

            }
            set
            {
                dBCon = value;
            }
        }

        /// <summary>
        /// Runs once before first use of the class; a failure here, including reading the ini file,
        /// makes the type unusable for the rest of the process.
        /// </summary>
        static MWDatabaseConnection()
        {
            try
            {

                IniFile iniFile = new IniFile(@"C:\Program Files\Galvano\VCM4\mwdp.ini");
                FbConnectionStringBuilder sb= new FbConnectionStringBuilder();
				sb.Database = iniFile.IniReadValue("Database", "DatabaseName");
				sb.UserID = "YOUR_DB_USER";
				sb.Password = "YOUR_DB_PASSWORD";
				DBConString = sb.ConnectionString;
				
                // Replaces the unopened connection from the field initializer; it is still not
                // opened until DBCon is next read.
                DBCon = new FbConnection(DBConString);
                transaction = null;
            }
            catch
            {
                throw new System.Exception("Could not open Voyager Setting Information");
            }
        }

        public static DataSet getSQLResult(string sqlstring)
        {
            FbCommand cmd = null;
            try
            {
                // The transaction overload is needed so the command runs inside the current
                // transaction.
                if (transaction == null)
                    cmd = new FbCommand(sqlstring, DBCon);
                else
                    cmd = new FbCommand(sqlstring, DBCon, transaction);
                using (cmd)
                using (FbDataAdapter da = new FbDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    return ds;
                }
            }
            catch (Exception ex)
            {
                // SQL errors and connection errors alike are reported with the same connection
                // message.
                throw new System.Exception("Could not connect to Database: " + ex.Message);
            }

        }

        public static DataSet getSQLResult(string sqlstring, FbParameter[] parameters)
        {
            FbCommand cmd = null;
            if (transaction == null)
                cmd = new FbCommand(sqlstring, DBCon);
            else
                cmd = new FbCommand(sqlstring, DBCon, transaction);
            cmd.CommandType = System.Data.CommandType.Text;
            // Only name and value are copied into new parameters, so other settings on the passed
            // objects are not carried over; a null array throws, unwrapped here.
            foreach (FbParameter p in parameters)
                cmd.Parameters.Add(p.ParameterName, p.Value);
            using (cmd)
            using (FbDataAdapter da = new FbDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }

        }

        public static DataSet getSQLResult(string sqlstring, FbTransaction txn)
        {
            // The caller's txn replaces the current transaction only for this call; finally
            // restores the old one even when the query throws.
            FbTransaction saveTxn = transaction;
            transaction = txn;
            DataSet res = null;
            try
            {
               res=getSQLResult(sqlstring);
            }
            finally
            {

                transaction = saveTxn;
            }
            return res;

        }

        public static DataSet getSQLResult(string sqlstring, FbParameter[] parameters, FbTransaction txn)
        {
            FbTransaction saveTxn = transaction;
            transaction = txn;
            DataSet res = null;
            try
            {
                res=getSQLResult(sqlstring, parameters);
            }
            finally
            {

                transaction = saveTxn;
            }
            return res;

        }
        public static void executeSQL(string sqlstring)
        {
            FbCommand cmd = null;
            if (transaction == null)
                cmd = new FbCommand(sqlstring, DBCon);
            else
                cmd = new FbCommand(sqlstring, DBCon, transaction);
            cmd.CommandType = System.Data.CommandType.Text;
            // Disposing the command leaves the shared connection open for later calls.
            using (cmd)
                cmd.ExecuteNonQuery();
        }
        public static void executeSQL(string sqlstring, FbParameter[] parameters)
        {
            FbCommand cmd = null;
            if (transaction == null)
                cmd = new FbCommand(sqlstring, DBCon);
            else
                cmd = new FbCommand(sqlstring, DBCon, transaction);
            cmd.CommandType = System.Data.CommandType.Text;
            foreach (FbParameter p in parameters)
                cmd.Parameters.Add(p.ParameterName, p.Value);
            using (cmd)
                cmd.ExecuteNonQuery();
        }
        public static void executeSQL(string sqlstring, FbTransaction txn)
        {
            FbTransaction saveTxn = transaction;
            transaction = txn;
            try
            {
                executeSQL(sqlstring);
            }
            finally
            {

                transaction = saveTxn;
            }
        }
        public static void executeSQL(string sqlstring, FbParameter[] parameters, FbTransaction txn)
        {
            FbTransaction saveTxn = transaction;
            transaction = txn;
            try
            {
                executeSQL(sqlstring, parameters);
            }
            finally
            {

                transaction = saveTxn;
            }
        }
        /// <summary>
        /// Replaces whatever transaction the field held; later calls without a txn run inside this
        /// one until Commit or Rollback.
        /// </summary>
        public static void beginTransaction()
        {
            transaction = DBCon.BeginTransaction();
        }
        /// <summary>
        /// The new transaction is not stored; the caller passes it to the txn overloads and to
        /// Commit(txn) or Rollback(txn).
        /// </summary>
        public static FbTransaction getNewTransaction()
        {
            return DBCon.BeginTransaction();

        }
        public static void Commit()
        {
            if (transaction == null)
                throw new Exception("Transaction not started");
            transaction.Commit();
            transaction = null;
        }
        public static void Commit(FbTransaction txn)
        {
            FbTransaction saveTxn = transaction;
            transaction = txn;
            // Commit clears the field, so the previously active transaction is put back
            // afterwards, also when the commit fails.
            try
            {
                Commit();
            }
            finally
            {
                transaction = saveTxn;
            }
        }

        public static void Rollback()
        {
            if (transaction == null)
                throw new Exception("Transaction not started");
            transaction.Rollback();
            transaction = null;
        }

        public static void Rollback(FbTransaction txn)
        {
            // Same swap-and-restore as Commit(txn), since Rollback clears the field.
            FbTransaction saveTxn = transaction;
            transaction = txn;
            try
            {
                Rollback();
            }
            finally
            {
                transaction = saveTxn;
            }
        }


        /// <summary>
        /// Picks a type from the first five characters after trimming: " select * from T" gives
        /// "SELEC", then SELECT; "DROP" is shorter than five and gives OTHER. The insert runs on
        /// the connection without the stored transaction.
        /// </summary>
        private static void writeSQLLog(string sql)
        {
            string cType;
            string head = sql.Trim();
            head = head.Length > 5 ? head.Substring(0, 5) : head;
            switch (head.ToUpper())
            {
                case "INSER":
                    cType = "INSERT";
                    break;
                case "DELET":
                    cType = "DELETE";
                    break;
                case "UPDAT":
                    cType = "UPDATE";
                    break;
                case "SELEC":
                    cType = "SELECT";
                    break;
                default:
                    cType = "OTHER";
                    break;
            }

            string sqlstr = "insert into SQLLog (SQLStatement, CommandType) values (@SQLStatement, @CommandType)";
            FbCommand cmd = new FbCommand(sqlstr, DBCon);
            cmd.CommandType = System.Data.CommandType.Text;
            // Single quotes in the statement are stored as backticks.
            cmd.Parameters.Add("@SQLStatement", sql.Replace("'", "`"));
            cmd.Parameters.Add("@CommandType", cType);
            cmd.ExecuteNonQuery();

        }
    }

}
