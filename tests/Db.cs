using System;
using System.Data;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace Voyager_Content_Manager.Tests
{
    /// <summary>
    /// Rows that a test needs, stored with parameters, each under a new guid.
    /// </summary>
    static class Db
    {
        // The program's settings file, as MWDatabaseConnection and frmLiveUpdate read it.
        public static readonly IniFile Settings = new IniFile(@"C:\Program Files\Galvano\VCM4\mwdp.ini");

        public static string NewGuid()
        {
            return Guid.NewGuid().ToString("B").ToUpper();
        }

        /// <summary>
        /// Runs a statement on the test database as SYSDBA, whose password Debian keeps in
        /// /etc/firebird/3.0/SYSDBA.password.
        /// </summary>
        public static void AsSysdba(string sql)
        {
            string password = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password")
                .First(l => l.StartsWith("ISC_PASSWORD=")).Substring(13).Trim('"');
            FbConnectionStringBuilder sb = new FbConnectionStringBuilder();
            sb.Database = Settings.IniReadValue("Database", "DatabaseName");
            sb.UserID = "SYSDBA";
            sb.Password = password;
            using (FbConnection connection = new FbConnection(sb.ConnectionString))
            {
                connection.Open();
                new FbCommand(sql, connection).ExecuteNonQuery();
            }
        }

        // The values become the parameters @p0, @p1, ...
        static FbParameter[] Parameters(object[] values)
        {
            return values.Select((v, i) => new FbParameter("@p" + i, v)).ToArray();
        }

        public static void Execute(string sql, params object[] values)
        {
            MWDatabaseConnection.executeSQL(sql, Parameters(values));
        }

        public static DataTable Query(string sql, params object[] values)
        {
            return MWDatabaseConnection.getSQLResult(sql, Parameters(values)).Tables[0];
        }

        public static string Value(string sql, params object[] values)
        {
            return Query(sql, values).Rows[0][0].ToString();
        }

        /// <summary>
        /// An incident of the given type, with a DOCUMENTTEXT row when it is a document.
        /// </summary>
        public static string Incident(string type, string description, string fileDocE, string edSect, string visible, long typeFilter)
        {
            string guid = NewGuid();
            Execute(@"INSERT INTO GLOBALINCIDENT (INCIDENTGUID, INCIDENT_TYPE, DESCRIPTION, DETAILS, FILE_REP, FILE_DOCA, FILE_DOCE,
                          EDSECT, VISIBLE, TYPEFILTERGUID) VALUES (@p0, @p1, @p2, '', '', @p3, @p3, @p4, @p5, @p6)",
                    guid, type, description, fileDocE, edSect, visible, typeFilter);
            if (type == "DOC")
                Execute("INSERT INTO DOCUMENTTEXT (DOCUMENTTEXTGUID, INCIDENTGUID) VALUES (@p0, @p1)", NewGuid(), guid);
            return guid;
        }
    }
}
