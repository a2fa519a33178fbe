/*
 * Runs SQL Server work over one shared static connection: each public method opens it through
 * OpenDatabase, does one query, command or stored-procedure call, and closes it again in a finally
 * block through CloseDatabase. OpenDatabase and CloseDatabase poll the connection state and report
 * failure by returning false or by doing nothing, never by throwing. Callers therefore get null or
 * false for every error, including a failed open, a SQL error or bad input.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace obrevex.shared
{
    public static class DatabaseFunction
    {
        /// <summary>
        /// The single connection object shared by every method, so each call reopens and recloses
        /// the same instance.
        /// </summary>
        private  static SqlConnection sqlConnection = new SqlConnection();
        /// <summary>
        /// Read once during type initialization, so a later change to clsIniData.connectionString
        /// is not picked up by this class.
        /// </summary>
        private static string connectionString = clsIniData.connectionString;

        private static bool OpenDatabase ()
        {
            try
            {
                // Assigned again on every open, so each reopen uses the stored connection string.
                sqlConnection.ConnectionString = connectionString;
                switch (sqlConnection.State)
                {
                    case System.Data.ConnectionState.Closed:
                    case System.Data.ConnectionState.Broken:
                        {
                            sqlConnection.Open();
                            // Polls at most 10 times, 500 ms apart, which bounds the wait at about
                            // 5 seconds before reporting failure.
                            for (int i = 0; i < 10; i++)
                            {
                                if (sqlConnection.State == System.Data.ConnectionState.Open)
                                {
                                    return true;
                                }
                                else
                                {
                                    Thread.Sleep(500);
                                }
                            }
                            //Wenn DB nicht geöfnet werden kann
                            return false;
                        }
                    //DB wird gerade geöffnet
                    case System.Data.ConnectionState.Connecting:
                        {
                            // A connection already in progress is not opened again; the method
                            // only waits, with the same 10 × 500 ms limit, for it to reach Open.
                            for (int i = 0; i < 10; i++)
                            {
                                if (sqlConnection.State == System.Data.ConnectionState.Open)
                                {
                                    return true;
                                }
                                else
                                {
                                    Thread.Sleep(500);
                                }
                            }
                            return false;
                        }
                    //DB ist bereits offen
                    case System.Data.ConnectionState.Open:
                    // Busy states count as open, so the caller goes ahead and uses the connection
                    // as it is.
                    case System.Data.ConnectionState.Executing:
                    case System.Data.ConnectionState.Fetching:
                        {
                            return true;
                        }
                    //Wenn DB nicht geöffnet werden kann
                    default:
                        {
                            return false;
                        }
                }
            }
            catch (ArgumentOutOfRangeException tExc)
            {
                return false;
            }
            catch (InvalidOperationException tExc)
            {
                return false;
            }
            catch (SqlException tExc)
            {
                return false;
            }
            catch (ArgumentException tExc)
            {
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }//---------------------------------------------------------------------------

        /// <summary>
        /// Schließt eine geöffnete SQL-Datenbankverbindung
        /// </summary>
        private static void CloseDatabase ()
        {
            try
            {
                // Any state other than Closed is closed, including Broken, so a later OpenDatabase
                // finds Closed and can open again.
                switch (sqlConnection.State)
                {
                    //Verbindung schließen wenn sie noch geöffnet ist
                    //aber den DB-Status Überprüfung durchzuführen
                    case System.Data.ConnectionState.Open:
                    case System.Data.ConnectionState.Connecting:
                    case System.Data.ConnectionState.Executing:
                    case System.Data.ConnectionState.Fetching:
                    case System.Data.ConnectionState.Broken:
                        {
                            sqlConnection.Close();
                            // Waits at most about 5 seconds for the Closed state, then continues
                            // whatever the state is.
                            for (int i = 0; i < 10; i++)
                            {
                                if (sqlConnection.State == System.Data.ConnectionState.Closed)
                                {
                                    break;
                                }
                                else
                                {
                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        }

                    //Wenn die Datenbak bereits geschlossen ist - --> nichts tun
                    case System.Data.ConnectionState.Closed:
                    default:
                        return;
                }
            }
            catch (SqlException tExc)
            {
            }

            //Fehler bei der Freigabe von Ressourcen
            catch (Exception ex)
            {
            }
        }//---------------------------------------------------------------------------

        /// <summary>
        /// Führt eine Abfrage auf der SQL Datenbank durch
        /// </summary>
        /// <param name="Query"></param>
        /// <returns></returns>
        public static DataTable GetDataTable (string Query)
        {
            // A null or empty query returns null without touching the connection.
            if (String.IsNullOrEmpty(Query)) return null;

            //Datenbankverbindung öffnen
            if (OpenDatabase() == false)
            {
                // Closing after a failed open resets a Broken or half-open connection for the next
                // call.
                CloseDatabase();
                return null;
            }

            try
            {
                SqlDataAdapter tDa = new SqlDataAdapter(Query, sqlConnection);
                DataSet tDataset = new DataSet();

                //Datenbankabfrage wird durchgeführt
                tDa.Fill(tDataset);
                // Only the first result set is returned. A statement that yields no result set
                // leaves Tables empty, and the index error is caught below, so the caller gets
                // null.
                return tDataset.Tables[0];
            }
            catch (SqlException tExc)
            {
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                //Datenbankverbindung schließen
                CloseDatabase();
            }
        }//---------------------------------------------------------------------------

        //Abfragen die keinen Rückgabewert liefern
        public static bool RunSqlQuery (string Query)
        {
            //Datenbank öffnen
            if (OpenDatabase() == false)
            {
                CloseDatabase();
                return false;
            }

            try
            {
                SqlCommand sqlCommand = new SqlCommand(Query, sqlConnection);
                // The affected-row count is ignored; true only means the command ran without an
                // exception.
                sqlCommand.ExecuteNonQuery();

                return true;
            }
            catch (SqlException tExc)
            {
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                //Datenbankverbindung schließen
                CloseDatabase();
            }
        }//---------------------------------------------------------------------------

        public static bool SaveTestHeader (string sTestHeader, byte[] Bericht)
        {
            //Datenbank öffnen
            if (OpenDatabase() == false)
            {
                CloseDatabase();
                return false;
            }
            try
            {
                // Apostrophes become spaces before splitting, so a value such as O'Neil is passed
                // as "O Neil".
                sTestHeader = sTestHeader.Replace("'", " ");
                // Fields are separated by '|' and matched to parameter names by position, e.g.
                // "4711|2020-01-01" gives @number = "4711" and @date = "2020-01-01".
                string[] sTestheaders = sTestHeader.Split('|');
                string[] Variablen = { "@number", "@date", "@time", "@checkStep", "@checkStepAddOn", "@checkerComment",
                                     "@checkStepText", "@type", "@checkLocation", "@checker", "@macAddress",
                                     "@checkProgrammVersion", "@addOn1", "@addOn2", "@addOn3", "@addOn4"};
                SqlCommand insertCommand = new SqlCommand("dbo.dp_addTestdatanew", sqlConnection);
                insertCommand.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter tParam = new SqlParameter();
                // Only as many parameters are added as there are fields. More than 16 fields raise
                // an index error, which is caught and gives false. A null sTestHeader fails at
                // Replace and also gives false.
                for (int iCount = 0; iCount <= sTestheaders.Length - 1; iCount++)
                {
                    tParam = new SqlParameter(Variablen[iCount], sTestheaders[iCount]);
                    insertCommand.Parameters.Add(tParam);
                }
                // The report bytes always go in @pruefergebnis, added after the positional fields.
                tParam = new SqlParameter("@pruefergebnis", Bericht);
                insertCommand.Parameters.Add(tParam);
                insertCommand.ExecuteNonQuery();
                return true;

            }
            catch (SqlException tExc)
            {
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                //Datenbankverbindung schließen
                CloseDatabase();
            }
        }//-------------------------------------------------------
    }
}
