/*
 * Keeps one license record in step between a local SQL Server table, master.dbo.userData, and a
 * remote MySQL table, OBLENO_LISANS, with _lisansNesnem as the state every step shares. The
 * constructor loads the local row. StartingControls then syncs with the server only when that row
 * has data. LisansAdd instead creates the local table from caller data and runs the same sync.
 * ServerConnectingControl must run before LisansServerControl, because it creates the MySQL
 * connection and transaction that the later steps use, commit or roll back.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data.SqlClient;

namespace lisansDataLayer
{
    public class LisansStatus
    {
        /// <summary>
        /// Caller-supplied connection; each local command opens it just before running and closes
        /// it afterwards.
        /// </summary>
        SqlConnection _sqlCon;
        SqlCommand _sqlCommand;

        /// <summary>
        /// Filled from the local row, then overwritten by the server row, then written back
        /// locally; mesaj carries the outcome text that LisansAdd returns.
        /// </summary>
        lisansNesnesi _lisansNesnem;
        
        MySqlCommand _mySqlCommand;
        MySqlConnection _mySqlCon;
        /// <summary>
        /// Begun in ServerConnectingControl; the MySQL update and read run inside it, and the later
        /// local write step commits it or rolls it back.
        /// </summary>
        MySqlTransaction _myTransAction;

        /// <summary>
        /// Written to the server row's versiyon column.
        /// </summary>
        string _versiyonBilgisi;


        /// <summary>
        /// A connection in any state other than Closed is closed and reopened, so each command
        /// starts on a freshly opened connection.
        /// </summary>
        private void OpenSqlCon()
        {
            if (_sqlCon.State == System.Data.ConnectionState.Closed)
            {
                _sqlCon.Open();
            }
            else
            {
                _sqlCon.Close();
                _sqlCon.Open();
            }
        }

        private void CloseSqlCon()
        {
            if (_sqlCon.State == System.Data.ConnectionState.Open)
            {
                _sqlCon.Close();
            }
        }

        public LisansStatus(SqlConnection conn, string versiyonBilgisi)
        {
            this._sqlCon = conn;
            this._versiyonBilgisi = versiyonBilgisi;
            // Loading here means LisansStatusControl reflects the local table right after
            // construction.
            LocalLisansControl();
        }

        private void LocalLisansControl()
        {
            _lisansNesnem = new lisansNesnesi();

            _sqlCommand = new SqlCommand("SELECT * FROM master.dbo.userData",_sqlCon);
            OpenSqlCon();
            try
            {
                SqlDataReader reader = _sqlCommand.ExecuteReader();
                // Only the first returned row is used.
                if (reader.Read())
                {
                    _lisansNesnem.firmaAdi = reader["firmaAdi"].ToString();
                    _lisansNesnem.email = reader["email"].ToString();
                    _lisansNesnem.sifre = reader["sifre"].ToString();
                    _lisansNesnem.bayiNo = reader["bayiNo"].ToString();
                    _lisansNesnem.kullaniciKodu = reader["kullaniciKodu"].ToString();
                    _lisansNesnem.lisansKey = reader["lisansKey"].ToString();
                }
                reader.Close();
            }
            catch (Exception e)
            {
                // Any exception leaves the license fields null, and only the missing-table error
                // is logged.
                if (e.Message == "Invalid object name 'master.dbo.userData'")
                {
                    Log.LogSet($"LocalLisansControl: {e.Message}");
                }
            }
            finally
            {
                CloseSqlCon();
            }
           
        }

        public bool LisansStatusControl()
        {
            // Returns false only when all three fields are null or empty; for example, with just
            // email set the result is true.
            if (string.IsNullOrEmpty(_lisansNesnem.kullaniciKodu) && 
                string.IsNullOrEmpty(_lisansNesnem.firmaAdi) && 
                string.IsNullOrEmpty(_lisansNesnem.email))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool ServerConnectingControl()
        {
            // Each call builds a new connection from the string Qwer.Server returns; if Open
            // fails, the error is logged and false returned.
            _mySqlCon = new MySqlConnection(Qwer.Server());
            if (_mySqlCon.State == System.Data.ConnectionState.Closed)
            {
                try
                {
                    _mySqlCon.Open();
                    // The transaction stays open for LisansServerControl, which needs this call to
                    // have succeeded first.
                    _myTransAction = _mySqlCon.BeginTransaction();
                    return true;
                }
                catch (Exception e)
                {
                    Log.LogSet($"ServerConnectingControl error: {e.Message}");
                    return false;
                }
            }

            return false;
        }

        public void LisansServerControl()
        {
            // Matches only an active row with the stored key and email, rotates lisansKey to a
            // fresh UUID and stamps today's date.
            _mySqlCommand = new MySqlCommand("UPDATE OBLENO_LISANS " +
                                         "SET firmaAdi = @firmaAdi, " +
                                         "email = @email, " +
                                         "sifre = @sifre, " +
                                         "bayiNo = @bayiNo, " +
                                         "lisansKey = UUID(), " +
                                         "versiyon = @versiyon, " +
                                         "sonKontrol = CURDATE() " +
                                         "WHERE lisansKey = @lisansKey " +
                                         "AND email = @email " +
                                         "AND status = 1",_mySqlCon);
            _mySqlCommand.Parameters.Add("firmaAdi", MySqlDbType.String).Value = _lisansNesnem.firmaAdi;
            _mySqlCommand.Parameters.Add("email", MySqlDbType.String).Value = _lisansNesnem.email;
            _mySqlCommand.Parameters.Add("sifre", MySqlDbType.String).Value = _lisansNesnem.sifre;
            _mySqlCommand.Parameters.Add("bayiNo", MySqlDbType.String).Value = _lisansNesnem.bayiNo;
            _mySqlCommand.Parameters.Add("lisansKey", MySqlDbType.String).Value = _lisansNesnem.lisansKey;
            _mySqlCommand.Parameters.Add("kullaniciKodu", MySqlDbType.String).Value = _lisansNesnem.kullaniciKodu;
            _mySqlCommand.Parameters.Add("versiyon", MySqlDbType.String).Value = _versiyonBilgisi;
            _mySqlCommand.Transaction = _myTransAction;

            try
            {
                // Zero affected rows means no active server row matches, so the local table is
                // dropped and the transaction committed. Otherwise the row with its new key is
                // read back and copied locally, and the local write commits.
                if (_mySqlCommand.ExecuteNonQuery() == 0)
                {
                    _lisansNesnem.mesaj = "KAYITLI LİSANS BULUNAMADI.";
                    LocalLisansRemove();
                    _myTransAction.Commit();
                }
                else
                {
                    ServerLisansGet();
                    if (LocalLisansRowControl())
                    {
                        LocalLisansUpdate();
                    }
                    else
                    {
                        LocalLisansAdd();
                    }
                }
            }
            catch (Exception e)
            {
                Log.LogSet($"LisansServerControl error: {e.Message}");
                ServerConnectingClose();
            }
            ServerConnectingClose();
        }

        public void ServerLisansGet()
        {
            // Looks up the row whose id equals the local kullaniciKodu; int.Parse sits outside the
            // try, so a non-numeric code throws into the LisansServerControl catch.
            _mySqlCommand = new MySqlCommand("SELECT * FROM OBLENO_LISANS WHERE id = @kullaniciKodu AND email = @email",_mySqlCon);
            _mySqlCommand.Parameters.Add("kullaniciKodu", MySqlDbType.Int32).Value = int.Parse(_lisansNesnem.kullaniciKodu);
            _mySqlCommand.Parameters.Add("email", MySqlDbType.String).Value = _lisansNesnem.email;
            _mySqlCommand.Transaction = _myTransAction;
            try
            {
                MySqlDataReader reader = _mySqlCommand.ExecuteReader();
                if (reader.Read())
                {
                    _lisansNesnem.firmaAdi = reader["firmaAdi"].ToString();
                    _lisansNesnem.email = reader["email"].ToString();
                    _lisansNesnem.sifre = reader["sifre"].ToString();
                    _lisansNesnem.bayiNo = reader["bayiNo"].ToString();
                    _lisansNesnem.lisansKey = reader["lisansKey"].ToString();
                    // The server id replaces kullaniciKodu; LocalLisansAdd later parses it as the
                    // local id.
                    _lisansNesnem.kullaniciKodu = reader["id"].ToString();
                }
                reader.Close();
            }
            catch (Exception e)
            {
                Log.LogSet($"ServerLisansGet: {e.Message}");
                // On a read failure _lisansNesnem keeps its earlier values and the transaction is
                // rolled back.
                _myTransAction.Rollback();
            }
        }

        private void ServerConnectingClose()
        {
            if (_mySqlCon.State == System.Data.ConnectionState.Open)
            {
                _mySqlCon.Close();
            }
        }

        private bool LocalLisansRowControl()
        {
            _sqlCommand = new SqlCommand("SELECT COUNT(*) FROM master.dbo.userData", _sqlCon);
            OpenSqlCon();
            try
            {
                // Any nonzero count selects the update path; zero selects the insert path.
                var query = Convert.ToInt16(_sqlCommand.ExecuteScalar());

                if (query == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Log.LogSet($"LocalLisansRowControl: {e.Message}");
                // A failure logs, rolls back the MySQL transaction and returns false, which leads
                // the caller to the insert path.
                _myTransAction.Rollback();
                return false;
            }
            finally
            {
                CloseSqlCon();
            }
         }

        private void LocalLisansAdd()
        {
            _sqlCommand = new SqlCommand("INSERT INTO master.dbo.userData " +
                                        "(id, firmaAdi, email, sifre, bayiNo, kullaniciKodu, lisansKey)" +
                                        "VALUES" +
                                        "(@id, @firmaAdi, @email, @sifre, @bayiNo, @kullaniciKodu, @lisansKey)", _sqlCon);
            _sqlCommand.Parameters.Add("firmaAdi", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.firmaAdi;
            _sqlCommand.Parameters.Add("email", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.email;
            _sqlCommand.Parameters.Add("sifre", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.sifre;
            _sqlCommand.Parameters.Add("bayiNo", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.bayiNo;
            _sqlCommand.Parameters.Add("kullaniciKodu", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.kullaniciKodu;
            _sqlCommand.Parameters.Add("lisansKey", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.lisansKey;
            // The id column receives kullaniciKodu parsed as an integer; a non-numeric value
            // throws here, before the try.
            _sqlCommand.Parameters.Add("id", System.Data.SqlDbType.Int).Value = int.Parse(_lisansNesnem.kullaniciKodu);
            OpenSqlCon();
            try
            {
                int query = _sqlCommand.ExecuteNonQuery();
                // The key rotation on the server is committed only after the local write succeeds,
                // so both sides hold the same key.
                _myTransAction.Commit();
            }
            catch (Exception e)
            {
                _lisansNesnem.mesaj = "LİSANS KAYIT İŞLEMİNDE SORUN OLUŞTU";
                Log.LogSet($"LocalLisansUpdate error: {e.Message}");
                _myTransAction.Rollback();
            }
            finally
            {
                CloseSqlCon();
            }
        }

        private void LocalLisansUpdate()
        {
            // No WHERE clause, so every local row gets the server values.
            _sqlCommand = new SqlCommand("UPDATE master.dbo.userData " +
                                         "SET firmaAdi = @firmaAdi, " +
                                         "email = @email, " +
                                         "sifre = @sifre, " +
                                         "bayiNo = @bayiNo, " +
                                         "kullaniciKodu = @kullaniciKodu, " +
                                         "lisansKey = @lisansKey", _sqlCon);
            _sqlCommand.Parameters.Add("firmaAdi", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.firmaAdi;
            _sqlCommand.Parameters.Add("email", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.email;
            _sqlCommand.Parameters.Add("sifre", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.sifre;
            _sqlCommand.Parameters.Add("bayiNo", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.bayiNo;
            _sqlCommand.Parameters.Add("kullaniciKodu", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.kullaniciKodu;
            _sqlCommand.Parameters.Add("lisansKey", System.Data.SqlDbType.NVarChar).Value = _lisansNesnem.lisansKey;
            OpenSqlCon();
            try
            {
                int query = _sqlCommand.ExecuteNonQuery();
                _myTransAction.Commit();
            }
            catch (Exception e)
            {
                _lisansNesnem.mesaj = "LİSANS KAYIT İŞLEMİNDE SORUN OLUŞTU";
                Log.LogSet($"LocalLisansUpdate error: {e.Message}");
                _myTransAction.Rollback();
            }
            finally
            {
                CloseSqlCon();
            }
        }

        private void LocalLisansRemove()
        {
            // Dropping the table rather than its rows means the next LocalLisansControl hits the
            // missing-table case and LisansAdd can create the table again; errors here propagate
            // to the caller.
            _sqlCommand = new SqlCommand("DROP TABLE master.dbo.userData", _sqlCon);
            OpenSqlCon();
            _sqlCommand.ExecuteNonQuery();
            CloseSqlCon();
        }

        public void StartingControls()
        {
            // The server sync runs only when local data exists and the MySQL connection and
            // transaction opened.
            if (LisansStatusControl())
            {
                if (ServerConnectingControl())
                {
                    LisansServerControl();
                }
            }
        }

        /// <summary>
        /// Returns the same instance the caller passed, with mesaj set. If the table already
        /// exists, only mesaj changes and the server is not contacted.
        /// </summary>
        public lisansNesnesi LisansAdd(lisansNesnesi lisans)
        {
            _lisansNesnem = lisans;
            _sqlCommand = new SqlCommand("CREATE TABLE master.dbo.userData " +
                                         "(id int not null, " +
                                         "firmaAdi nvarchar(250) not null, " +
                                         "email nvarchar(250) not null, " +
                                         "sifre nvarchar(25), " +
                                         "bayiNo int, " +
                                         "kullaniciKodu nvarchar(25) not null, " +
                                         "lisansKey nvarchar(50) not null)",_sqlCon);

            OpenSqlCon();
            try
            {
                _sqlCommand.ExecuteNonQuery();
                // Set before the sync, which may replace it with a not-found or save-failure
                // message.
                _lisansNesnem.mesaj = "KAYIT İŞLEMİ BAŞARILI.";
                ServerConnectingControl();
                LisansServerControl();
            }
            catch (Exception e)
            {
                // Any other failure leaves mesaj as it was.
                if (e.Message == "There is already an object named 'userData' in the database.")
                {
                    lisans.mesaj = "LİSANS İŞLEMİ ZATEN YAPILMIŞ.";
                }
            }
            finally
            {
                CloseSqlCon();
            }
            return _lisansNesnem;
        }
    }
}
