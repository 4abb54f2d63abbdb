/*
 * Runs the startup sequence and holds the SQL access for the rest of the program. Init reads
 * settings, connects through cDatabase, builds cLogo and creates the helper tables and functions,
 * in that order. The methods after it build SQL text that cDatabase runs. Most queries take table
 * names from cLogo, and the BRILETIA_..._ELT tables embed FirmNo in their names, so Init has to
 * succeed before they are called. Every method puts its SQL into the shared strSorgu field before
 * running it, so calls on one instance share that text. Report layouts are stored per Raporlar
 * member in BRILETIA_REPORTS, and the fiche and invoice queries return one flat row per stock
 * line.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace El_Terminali_Sys.Controller
{
    public class clsMain
    {
        /// <summary>
        /// The numeric values of these members become REPORT_ID in BRILETIA_REPORTS (0 and 1), so
        /// reordering or inserting members changes which stored layout each one reads.
        /// </summary>
        public enum Raporlar
        {
            /// <summary>
            /// cRapor.ToString() is written as REPORT_NAME on save, so renaming a member changes
            /// the stored name on the next save, while lookups still go by the number.
            /// </summary>
            Irsaliye_Tasarimi,
            Fatura_Tasarimi
        }
        /// <summary>
        /// Shared SQL buffer: each query method assigns its statement here before running it, while
        /// TablolariOlustur appends its blocks with += and sends the combined text.
        /// </summary>
        string strSorgu;

        public int QProductionRef { get; set; }
        public string FirmNo { get; set; }
        public string Period { get; set; }
        public string ServerName { get; set; }
        public string DbName { get; set; }
        public string UserName { get; set; }

        public string AppName = "BRILETIA";

        /// <summary>
        /// CheckpUpdate parses AppVersion and OldVersion with Convert.ToInt32, so both must hold
        /// digit strings, such as GetVersion output, before that call; the empty defaults make it
        /// throw FormatException.
        /// </summary>
        public string AppVersion = "";
        public string OldVersion = "";
        public string AppDesc = "";

        /// <summary>
        /// These three stay null until Init reaches their step; every query method below uses
        /// cDatabase, and most also use cLogo.
        /// </summary>
        public Connection.Controller.clsDataBase cDatabase;
        public Connection.Controller.clsSettings cSettings;
        public Connection.Controller.clsLogo cLogo;

        /// <summary>
        /// Runs the startup steps in a fixed order, each needing the one before: settings give the
        /// server and firm values, the connection is needed to build cLogo, and TablolariOlustur
        /// needs both the connection and FirmNo. lblBilgi shows the current step. Any failure ends
        /// in one warning box and a false return, with strBilgi holding the detail from the
        /// settings or connection step; helpers created before the failure stay assigned.
        /// </summary>
        public bool Init(Label lblBilgi)
        {
            bool GirisBasarili = false;

            string strBilgi = "";

            try
            {
                lblBilgi.Text = "Ayarlar Okunuyor...";
                // DoEvents lets the form process pending messages, so the new label text is
                // painted before the next step blocks.
                Application.DoEvents();
                cSettings = new Connection.Controller.clsSettings();
                // Any non-empty return is treated as failure and kept in strBilgi, so the catch
                // block can show it after the generic message.
                strBilgi = cSettings.LodSettings("");

                if (strBilgi != "")
                    throw new Exception("Ayar Hatası!");

                // Copied into the instance properties because later SQL builds table names and
                // firm filters from FirmNo.
                FirmNo = cSettings.LogoFirmNo;
                Period = cSettings.LogoPeriodNo;
                ServerName = cSettings.ServerName;
                DbName = cSettings.DBName;

                lblBilgi.Text = "Modüller Yükleniyor...";
                Application.DoEvents();

                lblBilgi.Text = "Sunucu Bağlantısı Yapılıyor...";
                Application.DoEvents();
                cDatabase = new Connection.Controller.clsDataBase();
                // Same convention as LodSettings: a non-empty return counts as a failed
                // connection, and that text replaces the settings detail in strBilgi.
                strBilgi = cDatabase.Connect(cSettings.ServerName, cSettings.DBName,
                                cSettings.UserName, cSettings.Password,
                                Connection.Controller.clsDataBase.ConnectionType.SQL,
                                "TERAPI");

                if (strBilgi != "")
                    throw new Exception("Sunucu Hatası!");


                lblBilgi.Text = "Logo Ayarları Yapılıyor...";
                Application.DoEvents();
                // cLogo is built from the firm and period numbers and supplies the table names
                // that the unit, fiche and invoice queries put into their FROM clauses.
                cLogo = new Connection.Controller.clsLogo(cDatabase, cSettings.LogoFirmNo, cSettings.LogoPeriodNo);

                lblBilgi.Text = "Tablolar Kontrol Ediliyor...";
                Application.DoEvents();
                // TablolariOlustur shows its own warning on failure, so a table error gives two
                // message boxes: that one and the generic one from the catch below, with strBilgi
                // still empty because Connect succeeded.
                if (!TablolariOlustur())
                    throw new Exception("Tablo Hatası!");

                lblBilgi.Text = "Versiyon Kontrolü Yapılıyor...";
                Application.DoEvents();
                // Only reached when every step above passed; the label is left showing the version
                // step text.
                GirisBasarili = true;
            }
            catch (Exception ex)
            {
                GirisBasarili = false;
                XtraMessageBox.Show(ex.Message + ".\nDetay : " + strBilgi,
                   "Giriş Başarısız!!!",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
            }
            // False here means the caller must not use the query methods, since cDatabase or cLogo
            // may still be null.
            return GirisBasarili;
        }

        public string GetVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString("00") + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString("00")
                + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString("00") + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString("00");
        }

        /// <summary>
        /// Compares the two version strings as integers, so leading zeros drop out: "01020304"
        /// becomes 1020304 and "01020400" becomes 1020400, which is larger. Returns a message
        /// naming AppVersion only when AppVersion is strictly greater, and an empty string when it
        /// is equal or older.
        /// </summary>
        public string CheckpUpdate()
        {
            string strMsg = "";
            int iAppVersion = Convert.ToInt32(AppVersion);
            int iOldVersion = Convert.ToInt32(OldVersion);

            if (iAppVersion > iOldVersion)
            {
                strMsg = "Yeni Sürüm Bulundu. Güncel Sürüm : " + AppVersion + " ";
            }
            else
            {
                strMsg = "";
            }

            return strMsg;
        }

        /// <summary>
        /// Sends one batch that creates each helper table and scalar function only if it does not
        /// exist yet, so repeated startups leave existing objects and their data untouched; a
        /// changed column list here never reaches a table that is already there. Tables are checked
        /// by name in sys.objects, functions by OBJECT_ID under dbo. A FirmNo of 1 gives
        /// BRILETIA_1_ELT_SAYIM_LIST. Returns false after a warning box if the batch throws.
        /// </summary>
        public bool TablolariOlustur()
        {
            bool bReturn = false;
            try
            {
                #region CNR_PARAMS
                // CNR_PARAMS, BRILETIA_PRIORTY and BRILETIA_REPORTS have fixed names, so all firms
                // on the same database share one copy of each.
                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'CNR_PARAMS')=0) \n"
                            + " BEGIN \n"
                            + "  CREATE TABLE [dbo].[CNR_PARAMS](\n"
                            + "     [LOGICALREF] [int] IDENTITY(1,1) NOT NULL,\n"
                            + "     [USER_REF] [int] NULL,\n"
                            + "     [PARAM_MODUL] [int] NULL,\n"
                            + "     [PARAM_ID] [int] NULL,\n"
                            + "     [PARAM_VALUE] [nvarchar](max) NULL,\n"
                            + "  CONSTRAINT [PK_CNR_PARAMS] PRIMARY KEY CLUSTERED \n"
                            + " (\n"
                            + "     [LOGICALREF] ASC\n"
                            + " ))\n"
                            + " END\n";
                #endregion

                #region BRILETIA_FIRMNO_ELT_SAYIM_LIST
                // FirmNo appears in the existence check, the table name and the constraint name;
                // these have to change together, or the check and the create would name different
                // objects.
                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'BRILETIA_" + FirmNo + "_ELT_SAYIM_LIST')=0) \n"
                            + "BEGIN \n"
                            + "    CREATE TABLE [dbo].[BRILETIA_" + FirmNo + "_ELT_SAYIM_LIST](\n"
                            + "        [LOGICALREF] [int] IDENTITY(1,1) NOT NULL,\n"
                            + "        [ITEM_REF] [int] NULL,\n"
                            + "        [UOMREF] [int] NULL,\n"
                            + "        [AMOUNT] [float] NULL,\n"
                            + "        [INVENNO] [int] NULL,\n"
                            + "     CONSTRAINT [PK_BRILETIA_" + FirmNo + "_ELT_SAYIM_LIST] PRIMARY KEY CLUSTERED \n"
                            + "    (\n"
                            + "        [LOGICALREF] ASC\n"
                            + "    ))\n"
                            + "END\n";


                #endregion

                #region BRILETIA_FIRMNO_ELT_PRO_LIST

                // Backing table for GetItemProList and SetItemProList. ITEM_REF is the only NOT
                // NULL data column, and UOMREF and PRO_UOMREF hold unit line refs that
                // GetItemProList turns back into codes.
                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'BRILETIA_" + FirmNo + "_ELT_PRO_LIST')=0) \n"
                            + "BEGIN \n"
                            + "    CREATE TABLE [dbo].[BRILETIA_" + FirmNo + "_ELT_PRO_LIST](\n"
                            + "        [LOGICALREF] [int] IDENTITY(1,1) NOT NULL,\n"
                            + "        [ITEM_REF] [int] NOT NULL,\n"
                            + "        [UOMREF] [int] NULL,\n"
                            + "        [AMOUNT] [float] NULL,\n"
                            + "        [PRO_ITEM_REF] [int] NULL,\n"
                            + "        [PRO_UOMREF] [int] NULL,\n"
                            + "        [PRO_AMOUNT] [float] NULL,\n"
                            + "     CONSTRAINT [PK_BRILETIA_" + FirmNo + "_ELT_PRO_LIST] PRIMARY KEY CLUSTERED \n"
                            + "    (\n"
                            + "        [LOGICALREF] ASC\n"
                            + "    ))\n"
                            + "END\n";
                #endregion

                #region BRILETIA_FIRMNO_ELT_ITEM_LIST

                // Pairs an item ref with a barcode of up to 500 characters; there is no unique
                // constraint, so the same item or barcode can appear on several rows.
                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'BRILETIA_" + FirmNo + "_ELT_ITEM_LIST')=0) \n"
                            + "BEGIN \n"
                            + "    CREATE TABLE [dbo].[BRILETIA_" + FirmNo + "_ELT_ITEM_LIST](\n"
                            + "        [LOGICALREF] [int] IDENTITY(1,1) NOT NULL,\n"
                            + "        [ITEM_REF] [int] NULL,\n"
                            + "        [BARCODE] [nvarchar](500) NULL,\n"
                            + "     CONSTRAINT [PK_BRILETIA_" + FirmNo + "_ELT_ITEM_LIST] PRIMARY KEY CLUSTERED \n"
                            + "    (\n"
                            + "        [LOGICALREF] ASC\n"
                            + "    ))\n"
                            + "END\n";
                #endregion

                #region BRILETIA_PRIORTY

                // Keyed only by the identity column; nothing here stops two rows with the same
                // CLCARD_CODE.
                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'BRILETIA_PRIORTY')=0) \n"
                            + "BEGIN \n"
                            + "   CREATE TABLE [dbo].[BRILETIA_PRIORTY](\n"
                            + "    [LOGICALREF] [int] IDENTITY(1,1) NOT NULL,\n"
                            + "    [PRICE] [int] NULL,\n"
                            + "    [CLCARD_CODE] [nvarchar](150) NULL,\n"
                            + "    [PRIORTY_] [int] NULL,\n"
                            + "   CONSTRAINT [PK_BRILETIA_PRIORTY] PRIMARY KEY CLUSTERED \n"
                            + "   (\n"
                            + "       [LOGICALREF] ASC\n"
                            + "   ))\n"
                            + "END\n";

                #endregion

                #region BRILETIA_REPORTS

                // REPORT_VALUE is nvarchar(max), so a whole layout text fits. REPORT_ID has no
                // unique constraint; SetReportValue keeps one row per id by deleting before it
                // inserts.
                strSorgu += "IF((SELECT COUNT(*) FROM sys.objects WHERE name = 'BRILETIA_REPORTS')=0) \n"
                            + " BEGIN \n"
                            + "    CREATE TABLE [dbo].[BRILETIA_REPORTS](\n"
                            + "        [LOGICALREF] [int] IDENTITY(1,1) NOT NULL,\n"
                            + "        [REPORT_ID] [int] NULL,\n"
                            + "        [REPORT_NAME] [nvarchar](500) NULL,\n"
                            + "        [REPORT_VALUE] [nvarchar](max) NULL,\n"
                            + "     CONSTRAINT [PK_BRILETIA_REPORTS] PRIMARY KEY CLUSTERED \n"
                            + "    (\n"
                            + "        [LOGICALREF] ASC\n"
                            + "    ))\n"
                            + " END\n";
                #endregion

                #region BRILETIA_NUMBERTOTEXT

                // Creates a scalar function that spells a DECIMAL(11,2) amount in Turkish words,
                // followed by the currency names passed in. CREATE FUNCTION must be alone in its
                // batch, so the body runs through EXEC with every quote doubled. The amount is
                // cast to text, split at the point and read digit by digit from the right, using
                // the @RAKAMLAR ones and tens names and adding Yüz, Bin and Milyon by position,
                // for up to nine whole digits. With 'TL' and 'Kuruş', 1234.56 becomes ' Bin İki
                // Yüz Otuz Dört TL Elli Altı Kuruş'; a '00' fraction adds no minor unit.
                strSorgu += "IF NOT EXISTS (SELECT *  FROM sys.objects  WHERE  object_id = OBJECT_ID(N'[dbo].[BRILETIA_NUMBERTOTEXT]')) \n"
                            + " EXEC(' \n"
                            + "    CREATE FUNCTION [dbo].[BRILETIA_NUMBERTOTEXT](@NUMBER DECIMAL(11,2),@PARABIRIMI NVARCHAR(50),@PARABIRIMI_KURUS NVARCHAR(50)) \n"
                            + "                        RETURNS NVARCHAR(1000) \n"
                            + "                        AS \n"
                            + "                        BEGIN \n"
                            + "                               DECLARE @RETURNVAL NVARCHAR(1000) \n"
                            + "                               DECLARE @NUMBERTAM NVARCHAR(20) \n"
                            + "                               DECLARE @NUMBERKUSUR NVARCHAR(5) \n"
                            + "                               DECLARE @RAKAMLAR TABLE(ID INT IDENTITY(0, 1), RAKAM INT, LOGIC INT, NAME NVARCHAR(10)) \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(0, 1, ''Sıfır'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(1, 1, ''Bir'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(2, 1, ''İki'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(3, 1, ''Üç'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(4, 1, ''Dört'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(5, 1, ''Beş'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(6, 1, ''Altı'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(7, 1, ''Yedi'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(8, 1, ''Sekiz'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(9, 1, ''Dokuz'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(0, 2, '''') \n"

                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(1, 2, ''On'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(2, 2, ''Yirmi'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(3, 2, ''Otuz'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(4, 2, ''Kırk'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(5, 2, ''Elli'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(6, 2, ''Altmış'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(7, 2, ''Yetmiş'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(8, 2, ''Seksen'') \n"
                            + "                               INSERT INTO @RAKAMLAR(RAKAM, LOGIC, NAME) VALUES(9, 2, ''Doksan'') \n"
                            + "                               SET @NUMBERTAM = SUBSTRING(CAST(@NUMBER AS NVARCHAR(30)), 1, LEN(@NUMBER) - 3) \n"
                            + "                               SET @NUMBERKUSUR = SUBSTRING(CAST(@NUMBER AS NVARCHAR(30)), LEN(@NUMBER) - 1, 2) \n"
                            + "                               SET @RETURNVAL = '''' \n"
                            + "                               IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM), 1) <> ''0'' \n"
                            + "                                     SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM), 1)) +'' '' \n"
                            + "                               IF LEN(@NUMBERTAM) > 1 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 1, 1) <> ''0'' \n"
                            + "                                            SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 2 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 1, 1)) +'' '' + @RETURNVAL \n"
                            + "                               IF LEN(@NUMBERTAM) > 2 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 2, 1) <> ''0'' \n"
                            + "                                            IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 2, 1) = ''1'' \n"
                            + "                                                  SET @RETURNVAL = '' Yüz '' + @RETURNVAL \n"
                            + "                                            ELSE \n"
                            + "                                                  SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 2, 1)) +'' Yüz '' + @RETURNVAL \n"
                            + "                               IF LEN(@NUMBERTAM) > 3 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 3, 1) = ''0'' \n"
                            + "                                            SET @RETURNVAL = '' Bin '' + @RETURNVAL \n"
                            + "                                     ELSE \n"
                            + "                                            IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 3, 1) = ''1'' \n"
                            + "                                                  IF LEN(@NUMBERTAM) > 4 AND SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 5, 3) <> ''001'' \n"
                            + "                                                         SET @RETURNVAL = '' Bir Bin '' + @RETURNVAL \n"
                            + "                                                  ELSE \n"
                            + "                                                         SET @RETURNVAL = '' Bin '' + @RETURNVAL \n"
                            + "                                            ELSE \n"
                            + "                                                  SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 3, 1)) +'' Bin '' + @RETURNVAL \n"
                            + "                               IF LEN(@NUMBERTAM) > 4 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 4, 1) <> ''0'' \n"
                            + "                                            SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 2 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 4, 1)) +'' '' + @RETURNVAL \n"
                            + "                               IF LEN(@NUMBERTAM) > 5 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 5, 1) <> ''0'' \n"
                            + "                                            IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 5, 1) = ''1'' \n"
                            + "                                                  SET @RETURNVAL = '' Yüz '' + @RETURNVAL \n"
                            + "                                            ELSE \n"
                            + "                                                  SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 5, 1)) +'' Yüz '' + @RETURNVAL \n"
                            + "                               IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 5, 3)= ''000'' \n"
                            + "                                     SET @RETURNVAL = REPLACE(@RETURNVAL, ''Bin'', '''') \n"
                            + "                               IF LEN(@NUMBERTAM) > 6 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 6, 1) = ''0'' \n"
                            + "                                            SET @RETURNVAL = '' Milyon '' + @RETURNVAL \n"
                            + "                                     ELSE \n"
                            + "                                            IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 6, 1) = ''1'' AND LEN(@NUMBERTAM) > 7 \n"
                            + "                                                  SET @RETURNVAL = '' Bir Milyon '' + @RETURNVAL \n"
                            + "                                            ELSE \n"
                            + "                                                  SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 6, 1)) +'' Milyon '' + @RETURNVAL \n"
                            + "                               IF LEN(@NUMBERTAM) > 7 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 7, 1) <> ''0'' \n"
                            + "                                            SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 2 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 7, 1)) +'' '' + @RETURNVAL \n"
                            + "                               IF LEN(@NUMBERTAM) > 8 \n"
                            + "                                     IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 8, 1) <> ''0'' \n"
                            + "                                            IF SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 8, 1) = ''1'' \n"
                            + "                                                  SET @RETURNVAL = '' Yüz '' + @RETURNVAL \n"
                            + "                                            ELSE \n"
                            + "                                                  SET @RETURNVAL = (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERTAM, LEN(@NUMBERTAM) - 8, 1)) +'' Yüz '' + @RETURNVAL \n"
                            + "                               SET @RETURNVAL = @RETURNVAL + @PARABIRIMI + '' '' \n"
                            + "                               -- Küsürler \n"
                            + "                               IF LEN(@NUMBERKUSUR) > 1 \n"
                            + "                                     IF SUBSTRING(@NUMBERKUSUR, LEN(@NUMBERKUSUR) - 1, 1) <> ''0'' \n"
                            + "                                            SET @RETURNVAL = @RETURNVAL + (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 2 AND RAKAM = SUBSTRING(@NUMBERKUSUR, LEN(@NUMBERKUSUR) - 1, 1)) \n"
                            + "                               IF SUBSTRING(@NUMBERKUSUR, LEN(@NUMBERKUSUR), 1) <> ''0'' \n"
                            + "                                     SET @RETURNVAL = @RETURNVAL + '' '' + (SELECT NAME FROM @RAKAMLAR WHERE LOGIC = 1 AND RAKAM = SUBSTRING(@NUMBERKUSUR, LEN(@NUMBERKUSUR), 1)) \n"
                            + "                               IF @NUMBERKUSUR <> ''00'' \n"
                            + "                                     SET @RETURNVAL = @RETURNVAL + '' '' + @PARABIRIMI_KURUS \n"
                            + "                               RETURN @RETURNVAL \n"
                            + " END')\n";
                #endregion

                #region LG_INTTODATE

                // Unpacks an integer date packed as year*65536 + day*256 + month: the low 16 bits
                // hold the day in the high byte and the month in the low byte. A low part of 3843
                // gives day 15 and month 3, since 3843/256 = 15 and 3843%256 = 3. The parts are
                // joined as day-month-year text and converted with style 102.
                strSorgu += "IF NOT EXISTS (SELECT *  FROM sys.objects  WHERE  object_id = OBJECT_ID(N'[dbo].[LG_INTTODATE]')) \n"
                            + " EXEC(' \n"
                            + "    CREATE FUNCTION [dbo].[LG_INTTODATE](@LDATE INT) \n"
                            + "                        RETURNS DATETIME \n"
                            + "                        AS \n"
                            + "                        BEGIN \n"
                            + "                               DECLARE @DATE    DATETIME, \n"
                            + "                               @DD      INT, \n"
                            + "                               @MM      INT, \n"
                            + "                               @YYYY    INT, \n"
                            + "                               @DATESTR VARCHAR(12) \n"
                            + "                               SELECT @DD   = ((@LDATE%65536)/256) \n"
                            + "                               SELECT @MM   = (@LDATE%65536)%256 \n"
                            + "                               SELECT @YYYY = (@LDATE/65536) \n"
                            + "                               SELECT @DATESTR = CAST(@DD AS VARCHAR(2))+''-''+ \n"
                            + "                               CAST(@MM AS VARCHAR(2))+''-''+ \n"
                            + "                               CAST(@YYYY AS VARCHAR(4)) \n"
                            + "                               SELECT @DATE = CONVERT(DATETIME,@DATESTR,102) \n"
                            + "                               RETURN(@DATE) \n"
                            + " END')\n";
                #endregion

                #region LG_INTTOTIME

                // Unpacks a time packed as hour*16777216 + minute*65536 + second*256 and returns
                // it as hh:mm:ss text through style 108. For 221060608 the low part is 7680, so
                // seconds are 7680/256 = 30; the upper part 3373 gives hours 3373/256 = 13 and
                // minutes 3373 - 13*256 = 45, which yields '13:45:30'. The lowest byte is ignored.
                strSorgu += "IF NOT EXISTS (SELECT *  FROM sys.objects  WHERE  object_id = OBJECT_ID(N'[dbo].[LG_INTTOTIME]')) \n"
                            + " EXEC(' \n"
                            + "    CREATE FUNCTION [dbo].[LG_INTTOTIME](@LDATE INT) \n"
                            + "                        RETURNS VARCHAR(12) \n"
                            + "                        AS \n"
                            + "                        BEGIN \n"
                            + "                               DECLARE @TIME    DATETIME, \n"
                            + "                               @HH      INT, \n"
                            + "                               @MM      INT, \n"
                            + "                               @SS     INT, \n"
                            + "                               @TIMESTR VARCHAR(12), \n"
                            + "                               @RETSTR VARCHAR(12) \n"
                            + "                               SELECT @HH   = (@LDATE-(@LDATE%65536))/65536/256 \n"
                            + "                               SELECT @MM   = ((@LDATE-(@LDATE%65536))/65536-((@LDATE-(@LDATE%65536))/65536/256)*256) \n"
                            + "                               SELECT @SS = (((@LDATE%65536)-((@LDATE%65536)%256))/256) \n"
                            + "                               SELECT @TIMESTR = CAST(@HH AS VARCHAR(2))+'':''+ \n"
                            + "                               CAST(@MM AS VARCHAR(2))+'':''+ \n"
                            + "                               CAST(@SS AS VARCHAR(2)) \n"
                            + "                               SELECT @TIME = CONVERT(DATETIME,@TIMESTR,101) \n"
                            + "                               SELECT @RETSTR = CONVERT(VARCHAR,@TIME,108) \n"
                            + "                               RETURN(@RETSTR) \n"
                            + " END')\n";


                #endregion

                #region LG_TIMETOINT

                // Inverse of LG_INTTOTIME: 13, 45 and 30 give 13*16777216 + 45*65536 + 30*256 =
                // 221060608, with the lowest byte left at zero.
                strSorgu += "IF NOT EXISTS (SELECT *  FROM sys.objects  WHERE  object_id = OBJECT_ID(N'[dbo].[LG_TIMETOINT]')) \n"
                            + " EXEC(' \n"
                            + "    CREATE FUNCTION [dbo].[LG_TIMETOINT](@HH INT,@MM INT,@SS INT) \n"
                            + "                        RETURNS INT \n"
                            + "                        AS \n"
                            + "                        BEGIN \n"
                            + "                               DECLARE @TIME    INT \n"
                            + "                               SELECT @TIME   = (@HH*65536*256+@MM*65536+@SS*256) \n"
                            + "                               RETURN(@TIME) \n"
                            + " END')\n";
                #endregion

                // All the blocks above reach the server in this one call; if it throws, the catch
                // below shows only the exception message.
                cDatabase.ExecuteResult(strSorgu);

                bReturn = true;
            }
            catch (Exception ex)
            {
                // Init turns this false into its own 'Tablo Hatası!' failure.
                bReturn = false;
                XtraMessageBox.Show("Tablolar Oluşturulurken Hata Oluştu. Detay:" + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }



            return bReturn;
        }

        #region Methods

        /// <summary>
        /// Lists every unit line whose unit set is used by at least one item; the IN subquery means
        /// a set shared by many items still lists each of its lines once.
        /// </summary>
        public DataTable GetUnitSetlList()
        {
            strSorgu = "SELECT LOGICALREF,CODE,NAME FROM " + cLogo.UNITSETL + " WHERE UNITSETREF IN (SELECT UNITSETREF FROM " + cLogo.ITEMS + ")";

            return cDatabase.ExecuteDataTable(strSorgu);
        }

        /// <summary>
        /// Returns the unit lines of the given item's unit set, with the same columns as
        /// GetUnitSetlList; an unknown item ref gives an empty table. dItemRef is an int, so
        /// concatenating it adds only digits to the SQL.
        /// </summary>
        public DataTable GetItemUnitList(int dItemRef)
        {
            strSorgu = "SELECT \n"
                       + "     UNITSETL.LOGICALREF,\n"
                       + "     UNITSETL.CODE,\n"
                       + "     UNITSETL.NAME\n"
                       + " FROM \n"
                       + "     " + cLogo.UNITSETL + " UNITSETL\n"
                       + "     INNER JOIN " + cLogo.ITEMS + " ITEMS ON ITEMS.UNITSETREF = UNITSETL.UNITSETREF\n"
                       + " WHERE\n"
                       + "     ITEMS.LOGICALREF = " + dItemRef + "";

            return cDatabase.ExecuteDataTable(strSorgu);
        }

        /// <summary>
        /// Looks up the unit line ref for a code within the unit set of the given item. Quotes in
        /// the code are doubled, and null becomes an empty code. When no line matches, Rows[0]
        /// throws, which stops SetItemProList before it writes; when several match, the first row
        /// returned is used.
        /// </summary>
        public int GetUnitRef(string strUnitCode, int dItemRef)
        {
            return Convert.ToInt32(cDatabase.ExecuteDataTable("SELECT LOGICALREF FROM " + cLogo.UNITSETL + " WHERE CODE = '" + (strUnitCode ?? "").Replace("'", "''") + "' AND UNITSETREF = (SELECT UNITSETREF FROM " + cLogo.ITEMS + " WHERE LOGICALREF = " + dItemRef + ")").Rows[0][0]);
        }

        /// <summary>
        /// Returns every stored row plus the unit codes for UOMREF and PRO_UOMREF, under the column
        /// names UNITSETL_CODE and PRO_UNITSETL_CODE that SetItemProList reads back, so a table
        /// loaded here can be edited and passed straight to it. A unit ref with no matching line
        /// gives a null code.
        /// </summary>
        public DataTable GetItemProList()
        {
            strSorgu = "SELECT \n"
                        + "         *,\n"
                        + "         (SELECT CODE FROM " + cLogo.UNITSETL + " UNITSETL WHERE UNITSETL.LOGICALREF = UOMREF) UNITSETL_CODE,\n"
                        + "         (SELECT CODE FROM " + cLogo.UNITSETL + " UNITSETL WHERE UNITSETL.LOGICALREF = PRO_UOMREF) PRO_UNITSETL_CODE\n"
                        + "     FROM \n"
                        + "         BRILETIA_" + FirmNo + "_ELT_PRO_LIST";
            return cDatabase.ExecuteDataTable(strSorgu);
        }

        /// <summary>
        /// Replaces the whole list: the delete of every existing row and the insert of each row of
        /// dtList go to the server as one batch once all rows are built. The unit refs are looked up
        /// again from the unit code and the item, so each code has to exist in that item's unit
        /// set, or GetUnitRef throws and the stored list stays as it was.
        /// </summary>
        public bool SetItemProList(DataTable dtList)
        {
            // The DELETE comes first in the batch text, so an empty dtList still clears every
            // stored row.
            string strListe = "DELETE FROM BRILETIA_" + FirmNo + "_ELT_PRO_LIST \n";

            foreach (DataRow dr in dtList.Rows)
            {
                // Each unit is resolved against its own item: the base unit against ITEM_REF and
                // the second unit against PRO_ITEM_REF, so a code valid for one item may fail for
                // the other.
                int UNITSET_UOMREF = GetUnitRef(dr["UNITSETL_CODE"].ToString(), Convert.ToInt32(dr["ITEM_REF"]));
                int PRO_UOMREF = GetUnitRef(dr["PRO_UNITSETL_CODE"].ToString(), Convert.ToInt32(dr["PRO_ITEM_REF"]));
                int ITEM_REF = Convert.ToInt32(dr["ITEM_REF"]);
                int PRO_ITEM_REF = Convert.ToInt32(dr["PRO_ITEM_REF"]);
                double AMOUNT = Convert.ToDouble(dr["AMOUNT"]);
                double PRO_AMOUNT = Convert.ToDouble(dr["PRO_AMOUNT"]);
                // Numbers are written with the invariant culture and the round-trip R format, so
                // the decimal separator is always a point and the value keeps full precision: 2.5
                // is written as 2.5 even where the current culture would print 2,5, which would
                // split the VALUES list.
                strSorgu = "INSERT INTO BRILETIA_" + FirmNo + "_ELT_PRO_LIST \n"
                         +" (ITEM_REF,UOMREF,AMOUNT,PRO_ITEM_REF,PRO_UOMREF,PRO_AMOUNT)\n"
                         +" VALUES\n"
                         + " (" + ITEM_REF.ToString(CultureInfo.InvariantCulture) + "," + UNITSET_UOMREF.ToString() + "," + AMOUNT.ToString("R", CultureInfo.InvariantCulture) + ",\n" 
                         +PRO_ITEM_REF.ToString(CultureInfo.InvariantCulture)+ "," + PRO_UOMREF.ToString() + ","+ PRO_AMOUNT.ToString("R", CultureInfo.InvariantCulture) +")";
                strListe += strSorgu + " \n";
            }
            // Runs only after every row has become SQL. There is no catch here, so any exception
            // from the loop or from this call reaches the caller; otherwise the method returns
            // true.
            cDatabase.ExecuteResult(strListe);
            return true;
        }

        /// <summary>
        /// ISNULL turns a stored null into an empty string, and a missing row also gives an empty
        /// string, so callers cannot tell the two apart. If several rows share the id, the first
        /// one returned is used.
        /// </summary>
        public string GetReportValue(Raporlar cRapor)
        {
            string strReportValue = "";

            DataTable dtRapor = cDatabase.ExecuteDataTable("SELECT ISNULL(REPORT_VALUE,'') FROM BRILETIA_REPORTS WHERE REPORT_ID = " + (int)cRapor +"");

            if (dtRapor.Rows.Count > 0)
            {
                strReportValue = dtRapor.Rows[0][0].ToString();
            }
            else
            {
                strReportValue = "";
            }
            return strReportValue;
        }

        /// <summary>
        /// Replaces the layout for cRapor with a delete followed by an insert in one batch, so this
        /// method leaves at most one row per REPORT_ID. A null strValue throws in Replace and is
        /// caught like any other error. Returns true only when ExecuteResult reports a count above
        /// zero; on an exception it shows a warning box and returns false.
        /// </summary>
        public bool SetReportValue(Raporlar cRapor, string strValue)
        {
            bool bReturn = false;

            try
            {
                // Doubling single quotes keeps a layout text that contains apostrophes inside its
                // SQL string literal.
                strValue = strValue.Replace("'", "''");
                strSorgu = "DELETE FROM BRILETIA_REPORTS WHERE REPORT_ID = " + (int)cRapor + " \n"
                         + " INSERT INTO BRILETIA_REPORTS \n"
                         + " (REPORT_ID,REPORT_NAME,REPORT_VALUE) \n"
                         + " VALUES \n"
                         + " (" + (int)cRapor + ",'" + cRapor.ToString() + "','" + strValue + "')";
                if (cDatabase.ExecuteResult(strSorgu) > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                bReturn = false;
                MessageBox.Show("Rapor Kaydedilirken Hata Oluştu.\nDetay : " + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bReturn;
        }

        /// <summary>
        /// Deletes Reports.xml from the user's local application data folder if it is there; a
        /// missing file is not an error.
        /// </summary>
        public void ReportFileDelete()
        {
            if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Reports.xml"))
            {
                System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Reports.xml");
            }
        }
        #endregion

        /// <summary>
        /// Builds one flat row per non-cancelled stock line of the fiche, with the header,
        /// customer, warehouse, shipping, salesman and total columns repeated on every row. The
        /// inner joins to items, unit lines and CAPIWHOUSE drop any line whose item or unit is
        /// missing, and return nothing at all when no warehouse with that number exists for FirmNo.
        /// Customer, shipping and salesman are left joins, with ISNULL giving empty codes for the
        /// last two; salesmen of firm -1 also match.
        /// </summary>
        public DataTable GetStFicheInfo(int dStFicheRef)
        {
            // STFICHE_DISCPER adds up DISCPER over the LINETYPE 2 lines of the fiche, and is 0
            // when there are none. CLCARD_BAKIYE is debit minus credit for TOTTYP 1 and stays null
            // when the customer has no total rows. NETTOTAL_TEXT uses BRILETIA_NUMBERTOTEXT, so
            // TablolariOlustur must have run first.
            strSorgu = "SELECT \r\n"
						+"								STFICHE.LOGICALREF STFICHE_REF,\r\n"
						+"								STFICHE.FICHENO STFICHE_FICHENO,\r\n"
						+"								STFICHE.DATE_ STFICHE_DATE,\r\n"
						+"								DBO.LG_INTTOTIME(STFICHE.FTIME) STFICHE_TIME_,\r\n"
						+"								STFICHE.DOCODE STFICHE_DOCODE,\r\n"
						+"								STFICHE.SPECODE STFICHE_SPECODE,\r\n"
						+"								STFICHE.CYPHCODE STFICHE_CYPHCODE,\r\n"
						+"								STFICHE.GENEXP1 STFICHE_GENEXP1,\r\n"
						+"								STFICHE.GENEXP2 STFICHE_GENEXP2,\r\n"
						+"								STFICHE.GENEXP3 STFICHE_GENEXP3,\r\n"
						+"								STFICHE.GENEXP4 STFICHE_GENEXP4,\r\n"
						+"								CLCARD.CODE CLCARD_CODE,\r\n"
						+"								CLCARD.DEFINITION_ CLCARD_NAME,\r\n"
						+"								CLCARD.SPECODE CLCARD_SPECODE,\r\n"
						+"								CLCARD.CYPHCODE CLCARD_CYPHCODE,\r\n"
						+"								CLCARD.SPECODE2 CLCARD_SPECODE2,\r\n"
						+"								CLCARD.SPECODE3 CLCARD_SPECODE3,\r\n"
						+"								CLCARD.SPECODE4 CLCARD_SPECODE4,\r\n"
						+"								CLCARD.SPECODE5 CLCARD_SPECODE5,\r\n"
						+"								CLCARD.TAXNR CLCARD_TAXNR,\r\n"
						+"								CLCARD.TAXOFFICE CLCARD_TAXOFFICE,\r\n"
						+"								CLCARD.TCKNO CLCARD_TCKNO,\r\n"
						+"								CLCARD.ADDR1 CLCARD_ADDR1,\r\n"
						+"								CLCARD.ADDR2 CLCARD_ADDR2,\r\n"
						+"								CLCARD.TELNRS1 CLCARD_TELNRS1,\r\n"
						+"								CLCARD.TELNRS2 CLCARD_TELNRS2,\r\n"
						+"								CLCARD.CITY CLCARD_CITY,\r\n"
						+"								CLCARD.TOWN CLCARD_TOWN,\r\n"
						+"								CAPIWHOUSE.NR CAPIWHOUSE_NR,\r\n"
						+"								CAPIWHOUSE.NAME CAPIWHOUSE_NAME,\r\n"
						+"								ISNULL(SHIPINFO.CODE,'') SHIPINFO_CODE,\r\n"
						+"								ISNULL(SHIPINFO.NAME,'') SHIPINFO_NAME,\t\r\n"
						+"								ISNULL(SLSMAN.CODE,'') SLSMAN_CODE,\r\n"
						+"								ISNULL(SLSMAN.DEFINITION_,'') SLSMAN_NAME,\r\n"
						+"								ITEMS.LOGICALREF ITEMS_REF,\r\n"
						+"								ITEMS.CODE ITEMS_CODE,\r\n"
						+"								ITEMS.NAME ITEMS_NAME,\r\n"
						+"								ITEMS.SPECODE ITEMS_SPECODE,\r\n"
						+"								ITEMS.CYPHCODE ITEMS_CYPHCODE,\r\n"
						+"								ITEMS.SPECODE2 ITEMS_SPECODE2,\r\n"
						+"								ITEMS.SPECODE3 ITEMS_SPECODE3,\r\n"
						+"								ITEMS.SPECODE4 ITEMS_SPECODE4,\r\n"
						+"								ITEMS.SPECODE5 ITEMS_SPECODE5,\r\n"
						+"								(SELECT TOP 1 BARCODE FROM " + cLogo.UNITBARCODE + " UNITBARCODE WHERE UNITBARCODE.ITEMREF = ITEMS.LOGICALREF AND UNITBARCODE.UNITLINEREF = UNITSETL.LOGICALREF) BARCODE,\r\n"
						+"								STLINE.AMOUNT STLINE_AMOUNT,\r\n"
						+"								UNITSETL.CODE UNITSETL_CODE,\r\n"
						+"								STLINE.PRICE STLINE_PRICE,\r\n"
						+"								STLINE.TOTAL STLINE_TOTAL,\r\n"
						+"								STLINE.VATMATRAH STLINE_VATMATRAH,\r\n"
						+"								STLINE.VAT STLINE_VAT,\r\n"
						+"								STLINE.VATAMNT STLINE_VATAMNT,\r\n"
						+"								STLINE.LINENET STLINE_LINENET,\r\n"
						+"								STLINE.LINEEXP STLINE_LINEEXP,\r\n"
						+"								STLINE.SPECODE STLINE_SPECODE,\r\n"
						+"								STFICHE.NETTOTAL STFICHE_NETTOTAL,\r\n"
						+"								STFICHE.TOTALVAT STFICHE_TOTALVAT,\r\n"
						+"								STFICHE.GROSSTOTAL STFICHE_GROSSTOTAL,\r\n"
						+"								STFICHE.TOTALDISCOUNTED STFICHE_TOTALDISCOUNTED,\r\n"
						+"								STFICHE.TOTALDISCOUNTS STFICHE_TOTALDISCOUNTS,\r\n"
						+"								STFICHE.NETTOTAL - STFICHE.TOTALVAT STFICHE_VATMATRAH,\r\n"
						+"								ISNULL((SELECT SUM(DISCPER) FROM " + cLogo.STLINE + " WHERE STFICHEREF = STFICHE.LOGICALREF AND LINETYPE = 2),0) STFICHE_DISCPER,\r\n"
						+"								(SELECT SUM(DEBIT-CREDIT) FROM " + cLogo.GNTOTCL + " WHERE CARDREF = CLCARD.LOGICALREF AND TOTTYP = 1) CLCARD_BAKIYE,\r\n"
						+"								DBO.[BRILETIA_NUMBERTOTEXT](STFICHE.NETTOTAL,'TL','Kuruş') NETTOTAL_TEXT\r\n"
						+"							FROM \r\n"
						+"								" + cLogo.STFICHE + " STFICHE\r\n"
						+"								INNER JOIN " + cLogo.STLINE + " STLINE ON STLINE.STFICHEREF = STFICHE.LOGICALREF\r\n"
						+"								INNER JOIN " + cLogo.ITEMS + " ITEMS ON ITEMS.LOGICALREF = STLINE.STOCKREF AND STLINE.LINETYPE = 0\r\n"
						+"								INNER JOIN " + cLogo.UNITSETL + " UNITSETL ON UNITSETL.LOGICALREF = STLINE.UOMREF\r\n"
						+"								LEFT JOIN " + cLogo.CLCARD + " CLCARD ON CLCARD.LOGICALREF = STFICHE.CLIENTREF\r\n"
						+"								LEFT JOIN " + cLogo.SHIPINFO + " SHIPINFO ON SHIPINFO.LOGICALREF = STFICHE.SHIPINFOREF\r\n"
						+"								INNER JOIN " + cLogo.CAPIWHOUSE + " CAPIWHOUSE ON CAPIWHOUSE.NR = STFICHE.SOURCEINDEX AND CAPIWHOUSE.FIRMNR = " + FirmNo + "\r\n"
						+"								LEFT JOIN " + cLogo.SLSMAN + " SLSMAN ON SLSMAN.LOGICALREF = STFICHE.SALESMANREF AND SLSMAN.FIRMNR IN (-1," + FirmNo + ")\r\n"
						+"							WHERE\r\n"
						+"								STFICHE.LOGICALREF = " + dStFicheRef + "\r\n"
						+"								AND STFICHE.TRCODE = 8\r\n"
						+"								AND STLINE.LINETYPE = 0\r\n"
						+"								AND STLINE.CANCELLED = 0 ";
            // An empty table means the ref does not exist, its TRCODE is not 8, or it has no
            // matching lines. BARCODE takes the first barcode found for the item and unit, or null
            // when there is none.
            return cDatabase.ExecuteDataTable(strSorgu);
        }

        /// <summary>
        /// Same shape as GetStFicheInfo, but with the header taken from INVOICE and the lines
        /// joined through STLINE.INVOICEREF. Discount and balance are built the same way, and
        /// NETTOTAL_TEXT needs BRILETIA_NUMBERTOTEXT to exist.
        /// </summary>
        public DataTable GetInvoiceInfo(int dInvoiceRef)
        {
            // Header columns carry the INVOICE_ prefix where GetStFicheInfo uses STFICHE_, so a
            // layout built for one has to rename its header fields to work on the other; customer,
            // item, line, balance and text columns keep identical names. The time comes from
            // INVOICE.TIME_ instead of FTIME.
            strSorgu = "SELECT \r\n"
						+"								INVOICE.LOGICALREF INVOICE_REF,\r\n"
						+"								INVOICE.FICHENO INVOICE_FICHENO,\r\n"
						+"								INVOICE.DATE_ INVOICE_DATE,\r\n"
						+"								DBO.LG_INTTOTIME(INVOICE.TIME_) INVOICE_TIME_,\r\n"
						+"								INVOICE.DOCODE INVOICE_DOCODE,\r\n"
						+"								INVOICE.SPECODE INVOICE_SPECODE,\r\n"
						+"								INVOICE.CYPHCODE INVOICE_CYPHCODE,\r\n"
						+"								INVOICE.GENEXP1 INVOICE_GENEXP1,\r\n"
						+"								INVOICE.GENEXP2 INVOICE_GENEXP2,\r\n"
						+"								INVOICE.GENEXP3 INVOICE_GENEXP3,\r\n"
						+"								INVOICE.GENEXP4 INVOICE_GENEXP4,\r\n"
						+"								CLCARD.CODE CLCARD_CODE,\r\n"
						+"								CLCARD.DEFINITION_ CLCARD_NAME,\r\n"
						+"								CLCARD.SPECODE CLCARD_SPECODE,\r\n"
						+"								CLCARD.CYPHCODE CLCARD_CYPHCODE,\r\n"
						+"								CLCARD.SPECODE2 CLCARD_SPECODE2,\r\n"
						+"								CLCARD.SPECODE3 CLCARD_SPECODE3,\r\n"
						+"								CLCARD.SPECODE4 CLCARD_SPECODE4,\r\n"
						+"								CLCARD.SPECODE5 CLCARD_SPECODE5,\r\n"
						+"								CLCARD.TAXNR CLCARD_TAXNR,\r\n"
						+"								CLCARD.TAXOFFICE CLCARD_TAXOFFICE,\r\n"
						+"								CLCARD.TCKNO CLCARD_TCKNO,\r\n"
						+"								CLCARD.ADDR1 CLCARD_ADDR1,\r\n"
						+"								CLCARD.ADDR2 CLCARD_ADDR2,\r\n"
						+"								CLCARD.TELNRS1 CLCARD_TELNRS1,\r\n"
						+"								CLCARD.TELNRS2 CLCARD_TELNRS2,\r\n"
						+"								CLCARD.CITY CLCARD_CITY,\r\n"
						+"								CLCARD.TOWN CLCARD_TOWN,\r\n"
						+"								CAPIWHOUSE.NR CAPIWHOUSE_NR,\r\n"
						+"								CAPIWHOUSE.NAME CAPIWHOUSE_NAME,\r\n"
						+"								ISNULL(SHIPINFO.CODE,'') SHIPINFO_CODE,\r\n"
						+"								ISNULL(SHIPINFO.NAME,'') SHIPINFO_NAME,\t\r\n"
						+"								ISNULL(SLSMAN.CODE,'') SLSMAN_CODE,\r\n"
						+"								ISNULL(SLSMAN.DEFINITION_,'') SLSMAN_NAME,\r\n"
						+"								ITEMS.LOGICALREF ITEMS_REF,\r\n"
						+"								ITEMS.CODE ITEMS_CODE,\r\n"
						+"								ITEMS.NAME ITEMS_NAME,\r\n"
						+"								ITEMS.SPECODE ITEMS_SPECODE,\r\n"
						+"								ITEMS.CYPHCODE ITEMS_CYPHCODE,\r\n"
						+"								ITEMS.SPECODE2 ITEMS_SPECODE2,\r\n"
						+"								ITEMS.SPECODE3 ITEMS_SPECODE3,\r\n"
						+"								ITEMS.SPECODE4 ITEMS_SPECODE4,\r\n"
						+"								ITEMS.SPECODE5 ITEMS_SPECODE5,\r\n"
						+"								(SELECT TOP 1 BARCODE FROM " + cLogo.UNITBARCODE + " UNITBARCODE WHERE UNITBARCODE.ITEMREF = ITEMS.LOGICALREF AND UNITBARCODE.UNITLINEREF = UNITSETL.LOGICALREF) BARCODE,\r\n"
						+"								STLINE.AMOUNT STLINE_AMOUNT,\r\n"
						+"								UNITSETL.CODE UNITSETL_CODE,\r\n"
						+"								STLINE.PRICE STLINE_PRICE,\r\n"
						+"								STLINE.TOTAL STLINE_TOTAL,\r\n"
						+"								STLINE.VATMATRAH STLINE_VATMATRAH,\r\n"
						+"								STLINE.VAT STLINE_VAT,\r\n"
						+"								STLINE.VATAMNT STLINE_VATAMNT,\r\n"
						+"								STLINE.LINENET STLINE_LINENET,\r\n"
						+"								STLINE.LINEEXP STLINE_LINEEXP,\r\n"
						+"								STLINE.SPECODE STLINE_SPECODE,\r\n"
						+"								INVOICE.NETTOTAL INVOICE_NETTOTAL,\r\n"
						+"								INVOICE.TOTALVAT INVOICE_TOTALVAT,\r\n"
						+"								INVOICE.GROSSTOTAL INVOICE_GROSSTOTAL,\r\n"
						+"								INVOICE.TOTALDISCOUNTED INVOICE_TOTALDISCOUNTED,\r\n"
						+"								INVOICE.TOTALDISCOUNTS INVOICE_TOTALDISCOUNTS,\r\n"
						+"								INVOICE.NETTOTAL - INVOICE.TOTALVAT INVOICE_VATMATRAH,\r\n"
						+"								ISNULL((SELECT SUM(DISCPER) FROM " + cLogo.STLINE + " WHERE INVOICEREF = INVOICE.LOGICALREF AND LINETYPE = 2),0) INVOICE_DISCPER,\r\n"
						+"								(SELECT SUM(DEBIT-CREDIT) FROM " + cLogo.GNTOTCL + " WHERE CARDREF = CLCARD.LOGICALREF AND TOTTYP = 1) CLCARD_BAKIYE,\r\n"
						+"								DBO.[BRILETIA_NUMBERTOTEXT](INVOICE.NETTOTAL,'TL','Kuruş') NETTOTAL_TEXT\r\n"
						+"							FROM \r\n"
						+"								" + cLogo.INVOICE + " INVOICE\r\n"
						+"								INNER JOIN " + cLogo.STLINE + " STLINE ON STLINE.INVOICEREF = INVOICE.LOGICALREF\r\n"
						+"								INNER JOIN " + cLogo.ITEMS + " ITEMS ON ITEMS.LOGICALREF = STLINE.STOCKREF AND STLINE.LINETYPE = 0\r\n"
						+"								INNER JOIN " + cLogo.UNITSETL + " UNITSETL ON UNITSETL.LOGICALREF = STLINE.UOMREF\r\n"
						+"								LEFT JOIN " + cLogo.CLCARD + " CLCARD ON CLCARD.LOGICALREF = INVOICE.CLIENTREF\r\n"
						+"								LEFT JOIN " + cLogo.SHIPINFO + " SHIPINFO ON SHIPINFO.LOGICALREF = INVOICE.SHIPINFOREF\r\n"
						+"								INNER JOIN " + cLogo.CAPIWHOUSE + " CAPIWHOUSE ON CAPIWHOUSE.NR = INVOICE.SOURCEINDEX AND CAPIWHOUSE.FIRMNR = " + FirmNo + "\r\n"
						+"								LEFT JOIN " + cLogo.SLSMAN + " SLSMAN ON SLSMAN.LOGICALREF = INVOICE.SALESMANREF AND SLSMAN.FIRMNR IN (-1," + FirmNo + ")\r\n"
						+"							WHERE\r\n"
						+"								INVOICE.LOGICALREF = " + dInvoiceRef + "\r\n"
						+"								AND INVOICE.TRCODE = 8\r\n"
						+"								AND STLINE.LINETYPE = 0\r\n"
						+"								AND STLINE.CANCELLED = 0 ";
            // Lines are linked through STLINE.INVOICEREF, so only stock lines carrying this
            // invoice ref appear, and the invoice is filtered by TRCODE 8 as in the fiche query;
            // an empty table covers the same cases there.
            return cDatabase.ExecuteDataTable(strSorgu);
        }
    }
}
