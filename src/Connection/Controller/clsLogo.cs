using System.Data;

namespace Connection.Controller
{
    /// <summary>
    /// The ERP's table names for one firm and period, and the ERP's lists that the screens show.
    /// </summary>
    public class clsLogo
    {
        private clsDataBase cDatabase;

        // Firm tables are LG_<firm>_X, period tables LG_<firm>_<period>_X; the rest are system tables.
        public string ITEMS, UNITSETL, UNITBARCODE, CLCARD, SHIPINFO;
        public string STFICHE, STLINE, INVOICE, GNTOTCL;
        public string CAPIWHOUSE = "L_CAPIWHOUSE";
        public string SLSMAN = "LG_SLSMAN";

        public clsLogo(clsDataBase newDatabase, string strFirmNo, string strPeriodNo)
        {
            cDatabase = newDatabase;
            string strFirma = "LG_" + strFirmNo + "_";
            string strDonem = strFirma + strPeriodNo + "_";

            ITEMS = strFirma + "ITEMS";
            UNITSETL = strFirma + "UNITSETL";
            UNITBARCODE = strFirma + "UNITBARCODE";
            CLCARD = strFirma + "CLCARD";
            SHIPINFO = strFirma + "SHIPINFO";

            STFICHE = strDonem + "STFICHE";
            STLINE = strDonem + "STLINE";
            INVOICE = strDonem + "INVOICE";
            GNTOTCL = strDonem + "GNTOTCL";
        }

        /// <summary>
        /// The database that the connection uses, where the program's own tables are.
        /// </summary>
        public string FirmDbName
        {
            get { return cDatabase.Baglanti.Database; }
        }

        /// <summary>
        /// The ERP's users: NR and NAME.
        /// </summary>
        public DataTable GetCapiUserList()
        {
            return cDatabase.ExecuteDataTable("SELECT NR, NAME FROM L_CAPIUSER");
        }
    }
}
