/*
 * Loads, edits and saves a set of shared settings kept in the CNR_PARAMS table of the firm
 * database, as rows with USER_REF -1 keyed by PARAM_MODUL and PARAM_ID. On Load the user list is
 * bound to the lookup editor, then OrtakYetkiYukle reads each stored text value into a
 * clsOrtakParametreler object, turning flags into bools and decrypting the password, and binds
 * that object to the DevExpress property grid. Saving, by button or F2, runs OrtakYetkiKaydet,
 * which writes every property back as a delete-then-insert pair and then closes the form.
 * Cancelling, by button or F3, closes after a confirmation without writing anything. The object is
 * the only state that load and save share, so each module/ID pair used in one method must match
 * the pair used in the other for a value to round-trip.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using El_Terminali_Sys.Controller;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Repository;

namespace El_Terminali_Sys.View
{
    public partial class frmOrtakParametreler : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Controller passed in by the caller; its cDatabase, cLogo and cSettings members supply
        /// the queries, the firm database name, the user list and the password encryption.
        /// </summary>
        private El_Terminali_Sys.Controller.clsMain cMain;
        /// <summary>
        /// The object the grid edits. Load fills it from the database, the grid writes user edits
        /// straight into its properties, and save reads it back, so it holds all pending changes
        /// until save.
        /// </summary>
        private clsOrtakParametreler cOrtakParams;

        /// <summary>
        /// The form depends on newMain for every database call, so it can only be used with a live
        /// controller; nothing is read from the database until the Load event.
        /// </summary>
        public frmOrtakParametreler(El_Terminali_Sys.Controller.clsMain newMain)
        {
            InitializeComponent();

            cMain = newMain;
            cOrtakParams = new clsOrtakParametreler();
            // The parameters object is created and initialised here, before any database values
            // are read. Every property whose query later returns null keeps the value it has after
            // this point.
            cOrtakParams.Init();
        }

        #region Fonksiyonlar 

        /// <summary>
        /// Doubles each single quote so the text can sit inside a T-SQL '...' literal. For example
        /// O'Brien becomes O''Brien, which the server stores as O'Brien. The value must not be
        /// null, because Replace is an instance call and a null value throws.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Reads every shared setting into cOrtakParams, one scalar query per module/ID pair, then
        /// binds the object to the grid and attaches the custom editors. Settings are read in
        /// module order 1 to 9. The rows it looks up at the end only exist after RetrieveFields, so
        /// the binding steps must stay after all the reads.
        /// </summary>
        private void OrtakYetkiYukle()
        {
            #region Sistem_Parametreleri
            // FirmDbName is placed before the two dots so the query names the table as
            // database..table, which SQL Server resolves with the default schema. Each query asks
            // for one cell only.
            String Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=1"); //Logo CFG Dosyası
            // A null result leaves the property unchanged instead of overwriting it, so a missing
            // setting shows its initialised value in the grid.
            if (Parameters != null)
                cOrtakParams.Sistem_Parametreleri_Logo_CFG_Dosyasi_Adi =  Parameters;

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=2"); //Logo Kullanıcı Adı
            if (Parameters != null)
                cOrtakParams.Sistem_Parametreleri_Logo_Kullanici_Adi =  Parameters;

            // The stored password is cipher text. It is decrypted here and encrypted again in
            // OrtakYetkiKaydet, so the grid and the object only ever hold the plain value.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=3");//Logo Kullanıcı Parolası
            if (Parameters != null)
                cOrtakParams.Sistem_Parametreleri_Logo_Kullanici_Parola = cMain.cSettings.Decrypt(Parameters);

            // Flags are stored as the text that bool.ToString() produced on save ("True" or
            // "False"). Convert.ToBoolean accepts either word in any letter case; any other text
            // throws FormatException and ends the load at that point.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=4"); //Object Dll Kullan
            if (Parameters != null)
                cOrtakParams.Sistem_Parametreleri_Object_Dll_Kullan = Convert.ToBoolean(Parameters);

            // This value is read and saved as plain text, with no number conversion in either
            // direction, so the grid accepts any string for it.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 1 AND PARAM_ID=5"); //Fiyat&Stok Ambar No
            if (Parameters != null)
                cOrtakParams.Fiyat_Stok_Ambar_No =  Parameters;
            #endregion

            #region Program_Parametreleri
            // Module 2 starts here. Its flags and text values follow the same null-check pattern
            // as module 1.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=1"); //Ürün satış işleminde fatura kaydedilsin
            if (Parameters != null)
                cOrtakParams.Program_Parametreleri_Urun_Satis_Isleminde_Fatura_Kaydedilsin = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=2"); //İrsaliyelerde toplam tutar görünsün
            if (Parameters != null)
                cOrtakParams.Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun = Convert.ToBoolean(Parameters);

            // The stored text is whatever the combo box saved. The combo only offers "Barkod" and
            // "Miktar", so values saved through this form are one of those two words.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=3"); //Barkod okutulduğunda odaklanacak yer 
            if (Parameters != null)
                cOrtakParams.Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer =  Parameters;

            // Holds the text chosen from the combo that offers "El Terminali" or "Masaüstü"; the
            // text is stored as is, with no code mapping.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=4"); //Program Kullanım Şekli
            if (Parameters != null)
                cOrtakParams.Program_Parametreleri_Program_Kullanim_Sekli =  Parameters;

            // Stored and read as plain text. No editor is attached to this row, so the grid edits
            // it with the default editor for the property's type.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=5"); //Birimli Barkod Tablosunun türü
            if (Parameters != null)
                cOrtakParams.Program_Parametreleri_Birimli_Barkod_Tablosu =  Parameters;

            // This is the last setting of module 2. Like the other flags, it needs "True" or
            // "False" in the cell to load.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 2 AND PARAM_ID=6"); //Lot Kodu kullanılsın
            if (Parameters != null)
                cOrtakParams.Program_Parametreleri_Lot_Kodu_Kullanilsin = Convert.ToBoolean(Parameters);
            #endregion

            #region Satis_Modulu_Parametreleri
            // Module 3 mixes one text filter (ID 1) with two flags (IDs 2 and 3). Only the flags
            // go through Convert.ToBoolean.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=1"); //Cari Hesap Kodu Filtresi
            if (Parameters != null)
                cOrtakParams.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi =  Parameters;

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=2"); //Sipariş Sevk Barkodlar Satır Oluştursun
            if (Parameters != null)
                cOrtakParams.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 3 AND PARAM_ID=3"); //İrsaliye Barkodlar Satır Oluştursun
            if (Parameters != null)
                cOrtakParams.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun = Convert.ToBoolean(Parameters);

            #endregion

            #region Satinalma_Modulu_Parametreleri
            // Module 4 holds a single text value that is read and saved the same way as its module
            // 3 counterpart, but under its own key.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 4 AND PARAM_ID=1"); //Cari Hesap Kodu Filtresi
            if (Parameters != null)
                cOrtakParams.Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi =  Parameters;
            #endregion

            #region Siparis_Parametreleri
            // Module 5 holds two flags. Both are read with the same null check and conversion.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 5 AND PARAM_ID=1"); //Satış işleminde Açık Siparişler Kapatılsın
            if (Parameters != null)
                cOrtakParams.Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 5 AND PARAM_ID=2"); //İki Gün Öncesindeki Siparişler Otomotik Kapatılacak
            if (Parameters != null)
                cOrtakParams.Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak = Convert.ToBoolean(Parameters);
            #endregion

            #region Yetkilendirme_Parametreleri
            // Module 6 holds eleven flags, IDs 1 to 11, each read into its own property. The save
            // method writes the same eleven IDs, so adding a flag means adding a matching read
            // here and a matching write there.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=1"); //Alış İade Ürün İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=2"); //Alış İrsaliye İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=3"); //Barkod Tanımlama İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Barkod_Tanimlama_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=4"); //Depolar Arası Sevk İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=5"); //Satış İade Ürün İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=6"); //Satış İrsaliye İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=7"); //Sipariş Sevk İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Siparis_Sevk_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=8"); //Ürün Sayım İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=9"); //Üretim İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Üretim_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=10"); //Satış Fatura İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Satis_Fatura_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 6 AND PARAM_ID=11"); //Alış Fatura İşlemini Kullanabilir
            if (Parameters != null)
                cOrtakParams.Yetkilendirme_Parametreleri_Alis_Fatura_Islemini_Kullanabilir = Convert.ToBoolean(Parameters);
            #endregion
            #region Birim_Fiyat_Parametreleri
            // Module 7 pairs a flag (ID 1) with a text value (ID 2). Only the flag is converted.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 7 AND PARAM_ID=1"); //Satış İrsaliyesi Kaydedilirken Birim Fiyat Kaydedilsin
            if (Parameters != null)
                cOrtakParams.Birim_Fiyat_Parametreleri_Satis_Irsaliyesi_Kaydedilirken_Birim_Fiyat_Kaydedilsin = Convert.ToBoolean(Parameters);

            // Kept as text. On save it goes through SqlEscape, so quotes typed into the grid are
            // stored as entered.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 7 AND PARAM_ID=2"); //Tanımlı Satış Fiyatı Ticari İşlem Grubu
            if (Parameters != null)
                cOrtakParams.Birim_Fiyat_Parametreleri_Tanimli_Satis_Fiyati_Ticari_Islem_Grubu_Parametresi =  Parameters;
            #endregion
            #region Sayim_Malzeme_Fisleri_Parametreleri
            // Module 8 has one text value, which is read as is.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 8 AND PARAM_ID=1"); //Sayım Malzeme Fişleri Özel Kodu Ön Değeri
            if (Parameters != null)
                cOrtakParams.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri = Parameters;
            #endregion
            #region Satış Modülü_Numaralama_Şablonu_Parametreleri
            // Module 9 mixes flags (IDs 1 and 4) with text values (IDs 2 and 3), so the conversion
            // differs from line to line inside this block.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 9 AND PARAM_ID=1"); //Otomatik Numara
            if (Parameters != null)
                cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara =  Convert.ToBoolean(Parameters);

            // Text value; no conversion on load and escaped on save.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 9 AND PARAM_ID=2"); //E Fatura E Arsiv
            if (Parameters != null)
                cOrtakParams.Satis_Modulu_Numaralama_Sablonu_EFatura_EArsiv = Parameters;

            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 9 AND PARAM_ID=3"); //Kâğıt
            if (Parameters != null)
                cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Kagit = Parameters;

            // This is the last read. All properties are filled before the grid is bound below, so
            // the grid shows the loaded values the first time it draws.
            Parameters = cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = 9 AND PARAM_ID=4"); //Logo Kullanılsın
            if (Parameters != null)                                                                                                                 
                cOrtakParams.Satis_Modulu_Numaralama_Logo_Kullanilsin =  Convert.ToBoolean(Parameters);
            #endregion

            
            // Categories and rows are always sorted alphabetically.
            pgcOrtakParameters.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.Alphabetical;

            pgcOrtakParameters.Refresh();
            


            // Property descriptors are read after the object is assigned so the category and row
            // names below exist when they are looked up.
            pgcOrtakParameters.SelectedObject = cOrtakParams;
            pgcOrtakParameters.RetrieveFields();  // Looks up all property descriptors of an object's properties.


            // The row names are built by the grid from each property's category and property name.
            // Renaming either one changes the key and breaks this chained lookup. The lookup
            // editor lists users from the DataSource bound in Load.
            pgcOrtakParameters.Rows["categorySistem_Parametreleri"].ChildRows["rowSistem_Parametreleri_Logo_Kullanici_Adi"].Properties.RowEdit = lueKullaniciAdi;
            // The password row gets the editor that shows '*' for each character. Only the display
            // is masked; the object still holds the plain text until save encrypts it.
            pgcOrtakParameters.Rows["categorySistem_Parametreleri"].ChildRows["rowSistem_Parametreleri_Logo_Kullanici_Parola"].Properties.RowEdit = tePassword;
            // The combo editor has its text editing disabled, so the user can only pick one of its
            // fixed items, and the chosen string becomes the property value.
            pgcOrtakParameters.Rows["categoryProgram_Parametreleri"].ChildRows["rowProgram_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer"].Properties.RowEdit = cmbBarkodOdaklanma;
            // This row uses the second fixed-item combo, which also cannot be typed into.
            pgcOrtakParameters.Rows["categoryProgram_Parametreleri"].ChildRows["rowProgram_Parametreleri_Program_Kullanim_Sekli"].Properties.RowEdit = cmbKullanimSekli;
        }

        /// <summary>
        /// Writes every property of cOrtakParams back to CNR_PARAMS, one module/ID pair at a time,
        /// in the same order as the load. Each pair runs as two separate statements. The delete
        /// removes every row with that key, including duplicates, and the insert then adds exactly
        /// one. The delete must come first; otherwise it would also remove the row just inserted.
        /// </summary>
        private void OrtakYetkiKaydet()
        {
            #region Sistem_Parametreleri
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 1 AND USER_REF = -1");
            // Text values pass through ToString and SqlEscape before they are placed between
            // quotes. A null property would throw at ToString before any SQL for this pair runs,
            // but after the delete above has already run.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,1,'" + SqlEscape(cOrtakParams.Sistem_Parametreleri_Logo_CFG_Dosyasi_Adi.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,2,'" + SqlEscape(cOrtakParams.Sistem_Parametreleri_Logo_Kullanici_Adi.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 3 AND USER_REF = -1");
            // Encryption happens before escaping, so what gets escaped and stored is the cipher
            // text, and the load's Decrypt receives exactly the text Encrypt produced.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,3,'" + SqlEscape(cMain.cSettings.Encrypt(cOrtakParams.Sistem_Parametreleri_Logo_Kullanici_Parola.ToString())) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 4 AND USER_REF = -1");
            // Flags are not escaped: bool.ToString() only ever gives "True" or "False", which
            // contain no quotes, and these are the same words Convert.ToBoolean reads back.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,4,'" + cOrtakParams.Sistem_Parametreleri_Object_Dll_Kullan.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 1 AND PARAM_ID = 5 AND USER_REF = -1");
            // Saves the text value loaded from module 1, ID 5, under the same key so it
            // round-trips.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,1,5,'" + SqlEscape(cOrtakParams.Fiyat_Stok_Ambar_No.ToString()) + "')");
            #endregion

            #region Program_Parametreleri

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 1 AND USER_REF = -1");
            // Module 2 writes follow. They pair with the reads for IDs 1 to 6 in OrtakYetkiYukle.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,1,'" + cOrtakParams.Program_Parametreleri_Urun_Satis_Isleminde_Fatura_Kaydedilsin.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,2,'" + cOrtakParams.Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun.ToString() + "')");
            
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 3 AND USER_REF = -1");
            // The combo text ("Barkod" or "Miktar") is escaped like any other text, even though
            // neither item contains a quote.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,3,'" + SqlEscape(cOrtakParams.Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer.ToString()) + "')");
                       
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 4 AND USER_REF = -1");
            // Stores the kullanım-şekli combo text under module 2, ID 4.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,4,'" + SqlEscape(cOrtakParams.Program_Parametreleri_Program_Kullanim_Sekli.ToString()) + "')");
            
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 5 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,5,'" + SqlEscape(cOrtakParams.Program_Parametreleri_Birimli_Barkod_Tablosu.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 2 AND PARAM_ID = 6 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,2,6,'" + cOrtakParams.Program_Parametreleri_Lot_Kodu_Kullanilsin.ToString() + "')");
            #endregion

            #region Satis_Modulu_Parametreleri

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID = 1 AND USER_REF = -1");
            // Module 3, ID 1 is text and is escaped; IDs 2 and 3 below are flags and are written
            // raw.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,3,1,'" + SqlEscape(cOrtakParams.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,3,2,'" + cOrtakParams.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,3,3,'" + cOrtakParams.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun.ToString() + "')");

            #endregion

            #region Satinalma_Modulu_Parametreleri

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 4 AND PARAM_ID = 1 AND USER_REF = -1");
            // The single module 4 value is written with the same delete-then-insert pair.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,4,1,'" + SqlEscape(cOrtakParams.Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi.ToString()) + "')");

            #endregion

            #region Siparis_Parametreleri

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 5 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,5,1,'" + cOrtakParams.Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 5 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,5,2,'" + cOrtakParams.Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak.ToString() + "')");

            #endregion

            #region Yetkilendirme_Parametreleri

            // The eleven module 6 flags follow in ID order 1 to 11, each keyed exactly as in the
            // load.
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 1 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,1,'" + cOrtakParams.Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,2,'" + cOrtakParams.Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,3,'" + cOrtakParams.Yetkilendirme_Parametreleri_Barkod_Tanimlama_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 4 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,4,'" + cOrtakParams.Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 5 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,5,'" + cOrtakParams.Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 6 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,6,'" + cOrtakParams.Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 7 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,7,'" + cOrtakParams.Yetkilendirme_Parametreleri_Siparis_Sevk_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 8 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,8,'" + cOrtakParams.Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 9 AND USER_REF = -1");
            // ID 9 stores the flag from the property named with Ü, matching the read of module 6,
            // ID 9.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,9,'" + cOrtakParams.Yetkilendirme_Parametreleri_Üretim_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 10 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,10,'" + cOrtakParams.Yetkilendirme_Parametreleri_Satis_Fatura_Islemini_Kullanabilir.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 6 AND PARAM_ID = 11 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,6,11,'" + cOrtakParams.Yetkilendirme_Parametreleri_Alis_Fatura_Islemini_Kullanabilir.ToString() + "')");

            #endregion
            #region BirimFiyatParametreleri

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 7 AND PARAM_ID = 1 AND USER_REF = -1");
            // Module 7, ID 1 is a flag, written raw.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,7,1,'" + cOrtakParams.Birim_Fiyat_Parametreleri_Satis_Irsaliyesi_Kaydedilirken_Birim_Fiyat_Kaydedilsin.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 7 AND PARAM_ID = 2 AND USER_REF = -1");
            // Module 7, ID 2 is text, so it is escaped.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,7,2,'" + SqlEscape(cOrtakParams.Birim_Fiyat_Parametreleri_Tanimli_Satis_Fiyati_Ticari_Islem_Grubu_Parametresi.ToString()) + "')");
            #endregion

            #region Sayım Malzeme Fişleri
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 8 AND PARAM_ID = 1 AND USER_REF = -1");
            // The single module 8 value is escaped text.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,8,1,'" + SqlEscape(cOrtakParams.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri.ToString()) + "')");
            #endregion
            
            #region Satış Modülü_Numaralama_Şablonu_Parametreleri
            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 9 AND PARAM_ID = 1 AND USER_REF = -1");
            // Module 9 writes follow. IDs 1 and 4 are flags; IDs 2 and 3 are escaped text.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,9,1,'" + cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara.ToString() + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 9 AND PARAM_ID = 2 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,9,2,'" + SqlEscape(cOrtakParams.Satis_Modulu_Numaralama_Sablonu_EFatura_EArsiv.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 9 AND PARAM_ID = 3 AND USER_REF = -1");
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,9,3,'" + SqlEscape(cOrtakParams.Satis_Modulu_Numaralama_Sablonu_Kagit.ToString()) + "')");

            cMain.cDatabase.ExecuteResult("DELETE FROM " + cMain.cLogo.FirmDbName + "..CNR_PARAMS WHERE PARAM_MODUL = 9 AND PARAM_ID = 4 AND USER_REF = -1");
            // This is the last write. Together with the writes above, it covers every key the load
            // reads.
            cMain.cDatabase.ExecuteResult("INSERT INTO " + cMain.cLogo.FirmDbName + "..CNR_PARAMS (USER_REF,PARAM_MODUL,PARAM_ID,PARAM_VALUE) VALUES (-1,9,4,'" + cOrtakParams.Satis_Modulu_Numaralama_Logo_Kullanilsin.ToString() + "')");
            #endregion
        }
        #endregion

        #region Form Eventleri
        /// <summary>
        /// The lookup's data must be bound before OrtakYetkiYukle attaches the editor to its row,
        /// so the user list is ready when the grid first shows it.
        /// </summary>
        private void frmOrtakParametreler_Load(object sender, EventArgs e)
        {
            lueKullaniciAdi.DataSource = cMain.cLogo.GetCapiUserList();
            // Both the value and the display member are NAME, so the grid stores the user name
            // itself. That name is the text saved under module 1, ID 2, and it is matched again on
            // the next load.
            lueKullaniciAdi.ValueMember = "NAME";
            lueKullaniciAdi.DisplayMember = "NAME";

            // Loading runs on Load rather than in the constructor, so the designer controls and
            // the lookup binding above are in place first.
            OrtakYetkiYukle();

        }

        /// <summary>
        /// Saves without asking for confirmation. The message box and the Close call are reached
        /// only if OrtakYetkiKaydet returns normally.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            OrtakYetkiKaydet();
            MessageBox.Show("Kaydedildi.", "Tamam", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Closing drops the form's copy of the parameters. The next time the form opens, the
            // values are read again from the database.
            this.Close();
        }

        /// <summary>
        /// Cancel writes nothing. Any grid edits live only in cOrtakParams, so they are lost when
        /// the form closes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Answering No leaves the form open with the edits still in place, so the user can
            // still save them.
            if (MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir.\nOnaylıyormusunuz?", "Vazgeç", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach this handler even while a grid editor
        /// has focus.
        /// </summary>
        private void frmOrtakParametreler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // PerformClick runs the same handler as a mouse click, so F2 saves, shows the
                // message and closes exactly like the button.
                btnSave.PerformClick();
            }
            if (e.KeyCode == Keys.F3)
            {
                // F3 goes through btnClose_Click, so it still asks for confirmation before
                // closing.
                btnClose.PerformClick();
            }
        }
        #endregion
    }
}
