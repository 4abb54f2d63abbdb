using System;
using System.Data;
using System.Data.SqlClient;

namespace Connection.Controller
{
    /// <summary>
    /// The one open connection to the database server, and the calls that run SQL text on it.
    /// </summary>
    public class clsDataBase
    {
        public enum ConnectionType
        {
            SQL
        }

        public SqlConnection Baglanti;

        /// <summary>
        /// Opens the connection. Returns "" when it is open, else the error text.
        /// </summary>
        public string Connect(string strServer, string strDatabase, string strUser, string strPassword, ConnectionType cType, string strApplicationName)
        {
            try
            {
                SqlConnectionStringBuilder sbBaglanti = new SqlConnectionStringBuilder();
                sbBaglanti.DataSource = strServer;
                sbBaglanti.InitialCatalog = strDatabase;
                sbBaglanti.UserID = strUser;
                sbBaglanti.Password = strPassword;
                sbBaglanti.ApplicationName = strApplicationName;
                Baglanti = new SqlConnection(sbBaglanti.ConnectionString);
                Baglanti.Open();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The first column of the first row as text; null when there is no row or it is NULL.
        /// </summary>
        public string ExecuteDataCell(string strSorgu)
        {
            object oDeger = new SqlCommand(strSorgu, Baglanti).ExecuteScalar();
            return oDeger == null || oDeger == DBNull.Value ? null : oDeger.ToString();
        }

        /// <summary>
        /// Runs the batch and returns the number of rows it changed.
        /// </summary>
        public int ExecuteResult(string strSorgu)
        {
            return new SqlCommand(strSorgu, Baglanti).ExecuteNonQuery();
        }

        public DataTable ExecuteDataTable(string strSorgu)
        {
            DataTable dtSonuc = new DataTable();
            new SqlDataAdapter(new SqlCommand(strSorgu, Baglanti)).Fill(dtSonuc);
            return dtSonuc;
        }
    }
}
