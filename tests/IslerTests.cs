using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using El_Terminali_Sys.Controller;
using El_Terminali_Sys.View;
using Xunit;

namespace El_Terminali_Sys.Tests
{
    /// <summary>
    /// This attribute ties the class to SunucuKoleksiyonu, which is how the constructor below
    /// receives the shared Sunucu.
    /// </summary>
    [Collection("Sunucu")]
    public class IslerTests
    {
        private readonly Sunucu sunucu;
        private readonly clsMain cMain;

        public IslerTests(Sunucu sunucu)
        {
            this.sunucu = sunucu;
            // The fixture's clsMain has already run Init and loaded seed.sql, so every test starts
            // from that connection and data.
            cMain = sunucu.cMain;
        }

        private string Parametre(int modul, int id)
        {
            // Reads the company-wide value (USER_REF -1) of one parameter; the cancel test expects
            // null when no row exists.
            return cMain.cDatabase.ExecuteDataCell("SELECT PARAM_VALUE FROM CNR_PARAMS WHERE USER_REF = -1 AND PARAM_MODUL = " + modul + " AND PARAM_ID = " + id);
        }

        /// <summary>F2 and F3 reach the form's KeyDown handler as they do from the keyboard.</summary>
        private class frmTus : frmOrtakParametreler
        {
            public frmTus(clsMain cMain) : base(cMain) { }
            /// <summary>
            /// OnKeyDown is protected, so this subclass exposes it; F2 saves and closes, F3 asks to
            /// cancel, as the tests below check.
            /// </summary>
            public void Bas(Keys tus) { OnKeyDown(new KeyEventArgs(tus)); }
        }

        private static clsOrtakParametreler Ac(frmOrtakParametreler frm)
        {
            frm.Show();
            // The cast holds only while the grid is showing a clsOrtakParametreler; tests set its
            // properties and the form saves them.
            return (clsOrtakParametreler)frm.pgcOrtakParameters.SelectedObject;
        }

        #region Başlangıç

        [Fact]
        public void Ikinci_baslangic_tablolari_ve_fonksiyonlari_korur()
        {
            // A report is stored first so that the second Init can be shown not to wipe existing
            // report rows.
            cMain.SetReportValue(clsMain.Raporlar.Fatura_Tasarimi, "<Rapor/>");

            // A separate clsMain runs Init against a database that already has every table and
            // function.
            Assert.True(new clsMain().Init(new Label()));

            string[] nesneler = { "CNR_PARAMS", "BRILETIA_001_ELT_SAYIM_LIST", "BRILETIA_001_ELT_PRO_LIST", "BRILETIA_001_ELT_ITEM_LIST",
                                  "BRILETIA_PRIORTY", "BRILETIA_REPORTS", "BRILETIA_NUMBERTOTEXT", "LG_INTTODATE", "LG_INTTOTIME", "LG_TIMETOINT" };
            foreach (string ad in nesneler)
                Assert.Equal("1", cMain.cDatabase.ExecuteDataCell("SELECT COUNT(*) FROM sys.objects WHERE name = '" + ad + "'"));
            Assert.Equal("<Rapor/>", cMain.GetReportValue(clsMain.Raporlar.Fatura_Tasarimi));
        }

        [Fact]
        public void Baslangic_hatalari_mesajla_biter()
        {
            string ayar = Path.Combine(Sunucu.Klasor, "Ayarlar.ini");
            try
            {
                // Without Ayarlar.ini, Init must report the missing file; the finally block
                // rewrites it with the fixture's port so later tests still connect.
                File.Delete(ayar);
                // bSonuc starts true, so Assert.False proves that Init really returned false.
                bool bSonuc = true;
                Assert.Equal(new[] { "Ayar Hatası!.\nDetay : Ayar dosyası bulunamadı : " + ayar },
                             Sunucu.Yanitla(DialogResult.OK, () => bSonuc = new clsMain().Init(new Label())));
                Assert.False(bSonuc);

                Sunucu.AyarYaz(1);
                bSonuc = true;
                // Single also asserts that exactly one message box was shown.
                string mesaj = Sunucu.Yanitla(DialogResult.OK, () => bSonuc = new clsMain().Init(new Label())).Single();
                Assert.StartsWith("Sunucu Hatası!.\nDetay : ", mesaj);
                Assert.False(bSonuc);
            }
            finally
            {
                Sunucu.AyarYaz(sunucu.Port);
            }
        }

        #endregion

        #region Ortak Parametreler

        [Fact]
        public void Ortak_parametreler_kaydedilir_ve_yeniden_acilinca_okunur()
        {
            frmTus frm = new frmTus(cMain);
            clsOrtakParametreler cParams = Ac(frm);
            // 10 categories holding 35 properties in all; adding or removing parameter properties
            // changes these counts.
            Assert.Equal(10, frm.pgcOrtakParameters.Rows.Count);
            Assert.Equal(35, frm.pgcOrtakParameters.Rows.Sum(r => r.ChildRows.Count));

            cParams.Sistem_Parametreleri_Logo_Kullanici_Adi = "AHMET";
            // The apostrophes and Turkish letters check that values are quoted and encoded
            // correctly on the way to and from the database.
            cParams.Sistem_Parametreleri_Logo_Kullanici_Parola = "Gizli'Şifre";
            cParams.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = "120'%";
            cParams.Program_Parametreleri_Program_Kullanim_Sekli = "Masaüstü";
            cParams.Yetkilendirme_Parametreleri_Üretim_Islemini_Kullanabilir = false;
            // F2 saves, shows "Kaydedildi." once and disposes the form.
            Assert.Equal(new[] { "Kaydedildi." }, Sunucu.Yanitla(DialogResult.OK, () => frm.Bas(Keys.F2)));
            Assert.True(frm.IsDisposed);

            // The password is stored encrypted.
            Assert.NotEqual("Gizli'Şifre", Parametre(1, 3));
            Assert.Equal("Gizli'Şifre", cMain.cSettings.Decrypt(Parametre(1, 3)));

            // A new form reads everything back from the database, so this checks the full
            // save-and-load round trip.
            frmOrtakParametreler frm2 = new frmOrtakParametreler(cMain);
            clsOrtakParametreler cOkunan = Ac(frm2);
            Assert.Equal("AHMET", cOkunan.Sistem_Parametreleri_Logo_Kullanici_Adi);
            Assert.Equal("Gizli'Şifre", cOkunan.Sistem_Parametreleri_Logo_Kullanici_Parola);
            Assert.Equal("120'%", cOkunan.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi);
            Assert.Equal("Masaüstü", cOkunan.Program_Parametreleri_Program_Kullanim_Sekli);
            Assert.False(cOkunan.Yetkilendirme_Parametreleri_Üretim_Islemini_Kullanabilir);
            frm2.Close();
        }

        [Fact]
        public void Vazgec_onay_ister_ve_hicbir_sey_yazmaz()
        {
            // Removing the row first lets the Assert.Null at the end prove that cancelling wrote
            // nothing.
            cMain.cDatabase.ExecuteResult("DELETE FROM CNR_PARAMS WHERE PARAM_MODUL = 8 AND PARAM_ID = 1");
            frmTus frm = new frmTus(cMain);
            Ac(frm).Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri = "ONAYLANMADI";

            // Closing with the button asks once for confirmation; answering No leaves the form
            // open.
            Assert.Single(Sunucu.Yanitla(DialogResult.No, () => frm.btnClose.PerformClick()));
            Assert.False(frm.IsDisposed);
            // F3 asks the same question; answering Yes closes the form without saving.
            Assert.Equal(new[] { "Yaptığınız Değişiklikler İptal Edilecektir.\nOnaylıyormusunuz?" }, Sunucu.Yanitla(DialogResult.Yes, () => frm.Bas(Keys.F3)));
            Assert.True(frm.IsDisposed);
            Assert.Null(Parametre(8, 1));
        }

        [Fact]
        public void Kaydi_olmayan_ayar_varsayilanini_korur()
        {
            // One of the two rows is stored as 'True' and the other is missing, so both flags
            // reading true shows the missing one keeps its default.
            cMain.cDatabase.ExecuteResult("DELETE FROM CNR_PARAMS WHERE PARAM_MODUL = 3 AND PARAM_ID IN (2, 3)");
            cMain.cDatabase.ExecuteResult("INSERT INTO CNR_PARAMS (USER_REF, PARAM_MODUL, PARAM_ID, PARAM_VALUE) VALUES (-1, 3, 2, 'True')");

            frmOrtakParametreler frm = new frmOrtakParametreler(cMain);
            clsOrtakParametreler cOkunan = Ac(frm);
            Assert.True(cOkunan.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun);
            Assert.True(cOkunan.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun);
            frm.Close();
        }

        #endregion

        [Fact]
        public void Versiyon_ve_guncelleme_kontrolu()
        {
            // The expected update message ends with a space; equal versions give an empty string.
            Assert.Equal("01000000", cMain.GetVersion());
            cMain.AppVersion = cMain.GetVersion();
            cMain.OldVersion = "00090000";
            Assert.Equal("Yeni Sürüm Bulundu. Güncel Sürüm : 01000000 ", cMain.CheckpUpdate());
            cMain.OldVersion = "01000000";
            Assert.Equal("", cMain.CheckpUpdate());
        }

        [Fact]
        public void Birim_listeleri_ve_birim_referansi()
        {
            // The unit set lists ADET, KOLI, KG in this order, while item 1 offers only ADET and
            // KOLI.
            Assert.Equal(new[] { "ADET", "KOLI", "KG" }, cMain.GetUnitSetlList().Rows.Cast<DataRow>().Select(r => r["CODE"].ToString()));
            Assert.Equal(new[] { "ADET", "KOLI" }, cMain.GetItemUnitList(1).Rows.Cast<DataRow>().Select(r => r["CODE"].ToString()));
            Assert.Equal(102, cMain.GetUnitRef("KOLI", 1));
            // KG is not in the unit set of item 1.
            Assert.ThrowsAny<IndexOutOfRangeException>(() => cMain.GetUnitRef("KG", 1));
        }

        [Fact]
        public void Uretim_listesi_yazilir_ve_okunur()
        {
            DataTable dtListe = new DataTable();
            foreach (string kolon in new[] { "ITEM_REF", "UNITSETL_CODE", "AMOUNT", "PRO_ITEM_REF", "PRO_UNITSETL_CODE", "PRO_AMOUNT" })
                dtListe.Columns.Add(kolon);
            // The columns are untyped, so these values travel as text.
            dtListe.Rows.Add(1, "KOLI", 2.5, 2, "KG", 0.75);
            Assert.True(cMain.SetItemProList(dtListe));
            // Writing the same list twice must leave a single row, as the Single below proves: a
            // write replaces the stored list rather than appending.
            Assert.True(cMain.SetItemProList(dtListe));

            DataRow dr = cMain.GetItemProList().Rows.Cast<DataRow>().Single();
            // The unit codes are resolved to references per item: KOLI of item 1 gives 102, KG of
            // item 2 gives 201.
            Assert.Equal(102, Convert.ToInt32(dr["UOMREF"]));
            Assert.Equal(201, Convert.ToInt32(dr["PRO_UOMREF"]));
            Assert.Equal("KOLI", dr["UNITSETL_CODE"]);
            Assert.Equal("KG", dr["PRO_UNITSETL_CODE"]);
            Assert.Equal(0.75, Convert.ToDouble(dr["PRO_AMOUNT"]));

            // KG is not in the unit set of item 1: nothing is written and the stored list stays.
            dtListe.Rows.Clear();
            dtListe.Rows.Add(1, "KG", 1, 2, "KG", 1);
            // The failed write throws before the stored list is touched, so the earlier row with
            // 102 is still read back.
            Assert.ThrowsAny<IndexOutOfRangeException>(() => cMain.SetItemProList(dtListe));
            Assert.Equal(102, Convert.ToInt32(cMain.GetItemProList().Rows.Cast<DataRow>().Single()["UOMREF"]));
        }

        [Fact]
        public void Rapor_tasarimlari_yazilir_okunur_ve_dosya_silinir()
        {
            // Over 9000 characters with a Turkish letter, so the round trip must keep long text
            // and non-ASCII characters intact.
            string strTasarim = "<XtraReportsLayout Text='İrsaliye'>" + new string('x', 9000) + "</XtraReportsLayout>";
            cMain.cDatabase.ExecuteResult("DELETE FROM BRILETIA_REPORTS WHERE REPORT_ID = 1");
            Assert.True(cMain.SetReportValue(clsMain.Raporlar.Irsaliye_Tasarimi, strTasarim));
            Assert.Equal(strTasarim, cMain.GetReportValue(clsMain.Raporlar.Irsaliye_Tasarimi));
            Assert.Equal("", cMain.GetReportValue(clsMain.Raporlar.Fatura_Tasarimi));

            string strDosya = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reports.xml");
            // The folder is created first so that the file can be written and ReportFileDelete has
            // something to remove.
            Directory.CreateDirectory(Path.GetDirectoryName(strDosya));
            File.WriteAllText(strDosya, strTasarim);
            cMain.ReportFileDelete();
            Assert.False(File.Exists(strDosya));
        }

        #region Rapor Verileri

        [Fact]
        public void Irsaliye_rapor_verisi_istenen_irsaliyenin_satirlari()
        {
            DataTable dt = cMain.GetStFicheInfo(1);
            // Fiche 1 yields one row per item line, in the order M001, M002.
            Assert.Equal(new[] { "M001", "M002" }, dt.Rows.Cast<DataRow>().Select(r => r["ITEMS_CODE"].ToString()));
            DataRow dr = dt.Rows[0];
            Assert.Equal("IRS001", dr["STFICHE_FICHENO"]);
            Assert.Equal("13:45:30", dr["STFICHE_TIME_"]);
            // The net total in Turkish words, including the leading space, which the comparison
            // requires exactly.
            Assert.Equal(" Bin İki Yüz Otuz Dört TL Elli Kuruş", dr["NETTOTAL_TEXT"]);
            Assert.Equal("Merkez Depo", dr["CAPIWHOUSE_NAME"]);
            Assert.Equal("Ali Satıcı", dr["SLSMAN_NAME"]);
            Assert.Equal("8690000000011", dr["BARCODE"]);
            Assert.Equal(5.0, Convert.ToDouble(dr["STFICHE_DISCPER"]));
            Assert.Equal(1500.0, Convert.ToDouble(dr["CLCARD_BAKIYE"]));

            DataRow dr2 = cMain.GetStFicheInfo(2).Rows.Cast<DataRow>().Single();
            Assert.Equal("IRS002", dr2["STFICHE_FICHENO"]);
            Assert.Equal("09:02:00", dr2["STFICHE_TIME_"]);
            // Fiche 2 has no salesman, and the column comes back as an empty string rather than
            // null.
            Assert.Equal("", dr2["SLSMAN_NAME"]);
        }

        [Fact]
        public void Fatura_rapor_verisi_istenen_faturanin_satirlari()
        {
            DataTable dt = cMain.GetInvoiceInfo(1);
            Assert.Equal(new[] { "M001", "M002" }, dt.Rows.Cast<DataRow>().Select(r => r["ITEMS_CODE"].ToString()));
            DataRow dr = dt.Rows[0];
            Assert.Equal("FAT001", dr["INVOICE_FICHENO"]);
            Assert.Equal("09:02:00", dr["INVOICE_TIME_"]);
            // The runs of spaces in the words text are part of the expected value and must stay.
            Assert.Equal("İki Milyon   TL  Beş Kuruş", dr["NETTOTAL_TEXT"]);
            Assert.Equal(5.0, Convert.ToDouble(dr["INVOICE_DISCPER"]));

            DataRow dr2 = cMain.GetInvoiceInfo(2).Rows.Cast<DataRow>().Single();
            Assert.Equal("FAT002", dr2["INVOICE_FICHENO"]);
            Assert.Equal("Yirmi Bir TL ", dr2["NETTOTAL_TEXT"]);
        }

        #endregion
    }
}
