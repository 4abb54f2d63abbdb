/*
 * Holds a program's shared settings as one flat object of string and bool auto-properties, each
 * tagged with Category, DisplayName and Description attributes from System.ComponentModel so that
 * a property-grid style editor can group, label and explain them. The class does no loading,
 * saving or validation; it only stores values and, through Init, puts them back to one fixed
 * default set. A new instance starts with null strings and false flags, so callers that expect
 * empty strings or the enabled permission flags must call Init before reading.
 */
namespace El_Terminali_Sys.Controller
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Plain settings holder with no constructor logic and no cross-field checks, so any two
    /// properties can hold values that their descriptions treat as conflicting.
    /// </summary>
    public class clsOrtakParametreler
    {
        /// <summary>
        /// Properties that share the same Category text are shown under one heading, so editing a
        /// Category string moves that property to another group; the first four properties share
        /// this one.
        /// </summary>
        [Category("Sistem Parametreleri"), DisplayName("Kullanıcı Adı"), Description("Kullanıcı Adı")]
        public string Sistem_Parametreleri_Logo_Kullanici_Adi { get; set; }

        /// <summary>
        /// Kept as a plain string like every other property here; Init sets it to an empty string,
        /// and nothing in this class transforms its value.
        /// </summary>
        [Category("Sistem Parametreleri"), DisplayName("Kullanıcı Parola"), Description("Kullanıcı Parola")]
        public string Sistem_Parametreleri_Logo_Kullanici_Parola { get; set; }

        [Category("Sistem Parametreleri"), DisplayName("Object.Dll Kullanılsın"), Description("Object.Dll Kullanılsın")]
        public bool Sistem_Parametreleri_Object_Dll_Kullan { get; set; }

        /// <summary>
        /// Only the file name is stored; its description ties it to a split between two program
        /// setups, but choosing or opening the file happens outside this class, and Init leaves it
        /// empty.
        /// </summary>
        [Category("Sistem Parametreleri"), DisplayName("CFG Dosyası Adı"), Description("Resmi / Gayri Resmi Program Ayrımı Yapılmışsa, Yazılacak Veri Tabanı CFG Dosyası Adı.")]
        public string Sistem_Parametreleri_Logo_CFG_Dosyasi_Adi { get; set; }

        /// <summary>
        /// Although its name and description speak of a number, it is typed as string, so any
        /// numeric conversion happens outside this class; after Init it is empty.
        /// </summary>
        [Category("Fiyat Stok için Ambar No"), DisplayName("Ambar No"), Description("Fiyat Stok için Ambar Noyu Tuttar.")]
        public string Fiyat_Stok_Ambar_No { get; set; }

        /// <summary>
        /// Its description makes it depend on Sistem_Parametreleri_Object_Dll_Kullan and names what
        /// is saved when it is false, yet this class does not enforce that link, so both flags can
        /// be set independently.
        /// </summary>
        [Category("Program Parametreleri"), DisplayName("Ürün Satış İşleminde Fatura Kaydedilsin"), Description("Object.Dll Kullanılsın Evet Olduğunda Çalışır. Hayır İse İrsaliye Kaydedilir.")]
        public bool Program_Parametreleri_Urun_Satis_Isleminde_Fatura_Kaydedilsin { get; set; }

        [Category("Program Parametreleri"), DisplayName("İrsaliyelerde Toplam Tutar Görünsün"), Description("İrsaliyelerde Toplam Tutar Görünsün.")]
        public bool Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun { get; set; }
        
        /// <summary>
        /// Free text rather than an enum; Init sets it to "Barkod", so any code comparing against
        /// it must match that exact text and case.
        /// </summary>
        [Category("Program Parametreleri"), DisplayName("Barkod Okutulduğunda Odaklanacak Yer"), Description("Barkod Okutulduğunda Odaklanacak Yer")]
        public string Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer { get; set; }

        /// <summary>
        /// Also free text, defaulting to "El Terminali" in Init; a value outside what readers
        /// compare against is accepted without error here.
        /// </summary>
        [Category("Program Parametreleri"), DisplayName("Program Kullanım Şekli"), Description("Program Kullanım Şekli")]
        public string Program_Parametreleri_Program_Kullanim_Sekli { get; set; }

        /// <summary>
        /// After Init it is an empty string; its description asks for a table with LOGICALREF and
        /// LABEL columns, but the name is only stored and never checked against a schema.
        /// </summary>
        [Category("Program Parametreleri"), DisplayName("Birimli Barkod Tablosu"), Description("Dolu ise Birimli Barkod bilgisi bu tablodan alınır. Birimli barkod ile ürün seçilir. Tabloda LOGICALREF (Okutulacak barkod) ve LABEL (Birimli barkod) kolonları olmalıdır. LABEL alanı ile Birimli Barkod bilgisi eşleştirilir.")]
        public string Program_Parametreleri_Birimli_Barkod_Tablosu { get; set; }

        [Category("Program Parametreleri"), DisplayName("Lot kodu kullanılsın"), Description("Malzeme kodu yerine lot kodu ile işlem yapılması sağlanır.")]
        public bool Program_Parametreleri_Lot_Kodu_Kullanilsin { get; set; }

        /// <summary>
        /// Stored verbatim, wildcard included, as in the description's example 120%; the
        /// purchase-side filter further down is a separate property with its own value.
        /// </summary>
        [Category("Satış Modülü Parametreleri"), DisplayName("Cari Hesap Kodu Filtresi"), Description("Cari Hesap Listesine Filtre Koyar. Örnek Kullanım : 120%")]
        public string Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi { get; set; }

        /// <summary>
        /// This flag and the next one are independent; Init sets this one to false and the next to
        /// true, so out of the box only the dispatch-note screen opens a new line per distinct
        /// barcode.
        /// </summary>
        [Category("Satış Modülü Parametreleri"), DisplayName("Sipariş sevkederken her farklı barkod yeni satır açsın"), Description("Sipariş sevkederken okutulan her farklı barkod için yeni satır oluşturur. Barkodları irsaliye satırlarında Hareket Özel Kod 2 alanına yazarak tekrar okunmaması sağlanır.")]
        public bool Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun { get; set; }

        [Category("Satış Modülü Parametreleri"), DisplayName("İrsaliye ekranında her farklı barkod yeni satır açsın"), Description("İrsaliye ekranında okutulan her farklı barkod için yeni satır oluşturur. Barkodları irsaliye satırlarında Hareket Özel Kod 2 alanına yazarak tekrar okunmaması sağlanır.")]
        public bool Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun { get; set; }

        /// <summary>
        /// Four numbering settings follow; nothing here decides which wins when both automatic
        /// flags are true, and the two number strings start empty after Init.
        /// </summary>
        [Category("Satış Modülü Numaralama Şablonu"), DisplayName("Otomatik Numaralama Kriteri"), Description("Satış irsaliyelerinde otomatik olarak numaralama olsun veya kendimiz belirleyelim.")]
        public bool Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara { get; set; }

        [Category("Satış Modülü Numaralama Şablonu"), DisplayName("E-Fatura - E-Arşiv Numaralama"), Description("Satış işlemlerinde eğer cari hesap e-fatura veya e-arşiv kullanıcısı ise burada belirtilen numaradan devam eder.")]
        public string Satis_Modulu_Numaralama_Sablonu_EFatura_EArsiv { get; set; }

        [Category("Satış Modülü Numaralama Şablonu"), DisplayName("Kağıt Numaralama"), Description("Satış işlemlerinde eğer cari hesap e-fatura veya e-arşiv kullanıcısı değil ise burada belirtilen numaradan devam eder.")]
        public string Satis_Modulu_Numaralama_Sablonu_Kagit { get; set; }

        [Category("Satış Modülü Numaralama Şablonu"), DisplayName("Logodan Otomatik Alsın"), Description("Satış işlemlerinde eğer burası işaretli ise sistem kendisi numara verecek.")]
        public bool Satis_Modulu_Numaralama_Logo_Kullanilsin { get; set; }

        [Category("Satınalma Parametreleri"), DisplayName("Cari Hesap Kodu Filtresi"), Description("Cari Hesap Listesine Filtre Koyar. Örnek Kullanım : 320%")]
        public string Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi { get; set; }

        /// <summary>
        /// Both order-closing flags say in their descriptions that they need the Object.Dll flag
        /// set; Init turns them off and this class does not tie them to that flag.
        /// </summary>
        [Category("Sipariş Parametreleri"), DisplayName("Satış İşleminde Açık Siparişler Kapatılsın"), Description("Fifo Mantığına Göre Açık Satış Siparişleri Kapatılır. (Object.dll Evet Olduğunda Çalışır.)")]
        public bool Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin { get; set; }

        [Category("Sipariş Parametreleri"), DisplayName("İki Gün Öncesindeki Siparişler Otomotik Kapatılacak."), Description("İki Gün Öncesinden Bekleyen Açık Sipariş Varsa Hepsini Kapatır. (Object.dll Evet Olduğunda Çalışır.)")]
        public bool Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak { get; set; }

        /// <summary>
        /// Eleven permission flags follow; Init sets each to true, so an initialised object allows
        /// every operation, while an instance never passed through Init has them all false.
        /// </summary>
        [Category("Yetkilendirme Parametreleri"), DisplayName("Alış Faturası İşlemini Kullanabilir"), Description("Alış Faturası İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Alis_Fatura_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Satış Faturası İşlemini Kullanabilir"), Description("Satış Faturası İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Satis_Fatura_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Alış İrsaliye İşlemini Kullanabilir"), Description("Alış İrsaliye İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Satış İrsaliye İşlemini Kullanabilir"), Description("Satış İrsaliye İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Alış İade Ürün İşlemini Kullanabilir"), Description("Alış İade Ürün İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Satış İade Ürün İşlemini Kullanabilir"), Description("Satış İade Ürün İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Ürün Sayım İşlemini Kullanabilir"), Description("Ürün Sayım İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Depolar Arası Sevk İşlemini Kullanabilir"), Description("Depolar Arası Sevk İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir { get; set; }

        /// <summary>
        /// The identifier contains the non-ASCII letter Ü, so any code or serialised key naming
        /// this property must use that exact spelling.
        /// </summary>
        [Category("Yetkilendirme Parametreleri"), DisplayName("Üretim İşlemini Kullanabilir"), Description("Üretim İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Üretim_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Sipariş Sevk İşlemini Kullanabilir"), Description("Sipariş Sevk İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Siparis_Sevk_Islemini_Kullanabilir { get; set; }

        [Category("Yetkilendirme Parametreleri"), DisplayName("Barkod Tanımlama İşlemini Kullanabilir"), Description("Barkod Tanımlama İşlemini Kullanabilir.")]
        public bool Yetkilendirme_Parametreleri_Barkod_Tanimlama_Islemini_Kullanabilir { get; set; }

        [Category("Birim Fiyat Parametreleri"), DisplayName("Satış İrsaliyesi & Faturası Kaydedilirken Birim Fiyat Kaydedilsin"), Description("Satış İrsaliyesi & Faturası Kaydedilirken Birim Fiyat Bilgisinin Kaydedilmesini Sağlar.")]
        public bool Birim_Fiyat_Parametreleri_Satis_Irsaliyesi_Kaydedilirken_Birim_Fiyat_Kaydedilsin { get; set; }

        /// <summary>
        /// Stored as text with no format check; Init leaves it empty.
        /// </summary>
        [Category("Birim Fiyat Parametreleri"), DisplayName("Tanımlı Satış Fiyatı Ticari İşlem Grubu Parametresi"), Description("Tanımlı Satış Fiyatı Getirilirken Kullanılacak Ticari İşlem Grubu Değerini Belirtir.")]
        public string Birim_Fiyat_Parametreleri_Tanimli_Satis_Fiyati_Ticari_Islem_Grubu_Parametresi { get; set; }

        /// <summary>
        /// Category and DisplayName repeat almost the same text; the description's example value
        /// ONAYLANMADI is not applied, since Init sets an empty string.
        /// </summary>
        [Category("Sayım malzeme fişleri ÖzelKodu Öndeğeri"), DisplayName("Sayım malzeme fişleri ÖzelKodu Öndeğeri Parametresi"), Description("Sayım sonucu oluşan malzeme fişlerinin özel kodu bu değere göre oluşuyor.Örn: ONAYLANMADI")]
        public string Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri { get; set; }

        /// <summary>
        /// Overwrites every property with a fixed default and reads none of them, so it discards
        /// earlier values and gives the same state no matter how often it is called.
        /// </summary>
        public void Init()
        {
            // Strings are reset to empty rather than null, so after Init callers can use string
            // members on them without a null check.
            this.Sistem_Parametreleri_Logo_Kullanici_Adi = "";
            this.Sistem_Parametreleri_Logo_Kullanici_Parola = "";
            this.Sistem_Parametreleri_Object_Dll_Kullan = false;
            this.Sistem_Parametreleri_Logo_CFG_Dosyasi_Adi = "";
            this.Fiyat_Stok_Ambar_No = "";

            this.Program_Parametreleri_Urun_Satis_Isleminde_Fatura_Kaydedilsin = false;
            this.Program_Parametreleri_Irsaliyelerde_Toplam_Tutar_Gorunsun = false;
            // These are the only two properties given non-empty string defaults; every other
            // string ends up empty.
            this.Program_Parametreleri_Barkod_Okutuldugunda_Odaklanacak_Yer = "Barkod";
            this.Program_Parametreleri_Program_Kullanim_Sekli = "El Terminali";
            this.Program_Parametreleri_Birimli_Barkod_Tablosu = "";
            this.Program_Parametreleri_Lot_Kodu_Kullanilsin = false;

            this.Satis_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = "";
            this.Satis_Modulu_Parametreleri_SiparisSevk_Barkodlar_Satir_Olustursun = false;
            // Of the two barcode-per-line flags only this one starts true, matching the note above
            // on the property declarations.
            this.Satis_Modulu_Parametreleri_Irsaliye_Barkodlar_Satir_Olustursun = true;
            this.Satis_Modulu_Numaralama_Sablonu_Otomatik_Numara = false;
            this.Satis_Modulu_Numaralama_Sablonu_Kagit = "";
            this.Satis_Modulu_Numaralama_Sablonu_EFatura_EArsiv = "";
            this.Satis_Modulu_Numaralama_Logo_Kullanilsin = false;

            this.Satinalma_Modulu_Parametreleri_Cari_Hesap_Kodu_Filtresi = "";

            this.Siparis_Parametreleri_Satis_Isleminde_Acik_Siparisler_Kapatilsin = false;
            this.Siparis_Parametreleri_Iki_Gun_Oncesindeki_Siparisler_Otomotik_Kapatilacak = false;

            // Assigned in a different order from the declarations, but all eleven permission
            // properties are covered and all become true.
            this.Yetkilendirme_Parametreleri_Alis_Iade_Urun_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Alis_Irsaliye_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Barkod_Tanimlama_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Depolar_Arasi_Sevk_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Satis_Iade_Urun_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Satis_Irsaliye_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Siparis_Sevk_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Urun_Sayim_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Üretim_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Satis_Fatura_Islemini_Kullanabilir = true;
            this.Yetkilendirme_Parametreleri_Alis_Fatura_Islemini_Kullanabilir = true;

            // Price saving starts off and the trade-group text starts empty, so by default no unit
            // price flag is set after Init.
            this.Birim_Fiyat_Parametreleri_Satis_Irsaliyesi_Kaydedilirken_Birim_Fiyat_Kaydedilsin = false;
            this.Birim_Fiyat_Parametreleri_Tanimli_Satis_Fiyati_Ticari_Islem_Grubu_Parametresi = "";

            // Last assignment; with it every declared property has been given a value, so none
            // keeps its earlier content after Init returns.
            this.Sayim_Malzeme_Fisleri_OzelKodu_OnDegeri = "";
        }
    }
}
