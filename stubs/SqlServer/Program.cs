// Stand-in for SQL Server: listens on 127.0.0.1 and speaks the TDS 7.4 that System.Data.SqlClient
// uses (pre-login without encryption, login, SQL batches, result sets, row counts and errors).
// The batches are run by Motor over the SQLite file given on the command line.
// Start: dotnet run --project stubs/SqlServer -- PORT FILE
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = int.Parse(args[0]);
Motor motor = new Motor(args[1]);
TcpListener dinleyici = new TcpListener(IPAddress.Loopback, port);
dinleyici.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
while (true)
{
    TcpClient istemci = dinleyici.AcceptTcpClient();
    new Thread(() => new TdsOturum(istemci.GetStream(), motor).Calis()) { IsBackground = true }.Start();
}

/// <summary>One client connection: reads TDS messages and answers each.</summary>
class TdsOturum
{
    readonly Stream akis;
    readonly Motor motor;
    int paketBoyu = 4096;

    public TdsOturum(Stream akis, Motor motor)
    {
        this.akis = akis;
        this.motor = motor;
    }

    public void Calis()
    {
        try
        {
            while (true)
            {
                (byte tur, byte[] veri) = MesajOku();
                if (tur == 0x12) Gonder(OnGiris());
                else if (tur == 0x10) Gonder(Giris(veri));
                else if (tur == 0x01) Gonder(Toplu(veri));
                else if (tur == 0x06) Gonder(Bitti(0x20));
                else Gonder(Hata("TDS message type " + tur + " is not supported by this server."));
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally { akis.Dispose(); }
    }

    (byte, byte[]) MesajOku()
    {
        MemoryStream mesaj = new MemoryStream();
        byte tur, durum;
        do
        {
            byte[] baslik = Oku(8);
            tur = baslik[0];
            durum = baslik[1];
            mesaj.Write(Oku(((baslik[2] << 8) | baslik[3]) - 8));
        } while ((durum & 0x01) == 0);
        return (tur, mesaj.ToArray());
    }

    byte[] Oku(int n)
    {
        byte[] b = new byte[n];
        akis.ReadExactly(b);
        return b;
    }

    /// <summary>Sends a reply (type 4) split into packets of the agreed size.</summary>
    void Gonder(byte[] veri)
    {
        int bas = 0, no = 1;
        do
        {
            int boy = Math.Min(paketBoyu - 8, veri.Length - bas);
            bool son = bas + boy == veri.Length;
            akis.Write(new byte[] { 0x04, (byte)(son ? 1 : 0), (byte)((boy + 8) >> 8), (byte)(boy + 8), 0, 0, (byte)no++, 0 });
            akis.Write(veri, bas, boy);
            bas += boy;
        } while (bas < veri.Length);
        akis.Flush();
    }

    static byte[] OnGiris()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then their data.
        return new byte[] { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF,
                            15, 0, 0x07, 0xD0, 0, 0, 0x02, 0, 0, 0, 0, 0, 0 };
    }

    /// <summary>
    /// The login reads only the packet size and the database name. The user name and password are
    /// never checked, whereas SQL Server rejects a wrong login. The database name is only echoed
    /// back, since every batch runs on the one SQLite file.
    /// </summary>
    byte[] Giris(byte[] login)
    {
        int istenen = BitConverter.ToInt32(login, 8);
        if (istenen >= 512 && istenen <= 32767) paketBoyu = istenen;
        int dbYer = BitConverter.ToUInt16(login, 68), dbBoy = BitConverter.ToUInt16(login, 70);
        string db = Encoding.Unicode.GetString(login, dbYer, dbBoy * 2);
        Yazici y = new Yazici();
        y.Ortam(1, db, "master");
        y.Ortam(4, paketBoyu.ToString(), "4096");
        y.B(0xE3); y.U16(8); y.B(7); y.B(5); y.Baytlar(Yazici.Harmanlama); y.B(0);
        byte[] ad = Encoding.Unicode.GetBytes("Microsoft SQL Server");
        y.B(0xAD); y.U16(1 + 4 + 1 + ad.Length + 4); y.B(1);
        y.Baytlar(new byte[] { 0x74, 0, 0, 4 });
        y.B((byte)(ad.Length / 2)); y.Baytlar(ad);
        y.Baytlar(new byte[] { 15, 0, 0x07, 0xD0 });
        y.Bitti(0, 0);
        return y.Dizi();
    }

    byte[] Toplu(byte[] veri)
    {
        int basliklar = BitConverter.ToInt32(veri, 0);
        string sql = Encoding.Unicode.GetString(veri, basliklar, veri.Length - basliklar);
        Yazici y = new Yazici();
        try
        {
            foreach (object sonuc in motor.Calistir(sql))
            {
                if (sonuc is Tablo t) y.Tablo(t);
                else y.Bitti(0x11, (int)sonuc, 0xC3);
            }
            y.Bitti(0, 0);
            return y.Dizi();
        }
        catch (Exception ex)
        {
            return Hata(ex.Message);
        }
    }

    static byte[] Hata(string mesaj)
    {
        Yazici y = new Yazici();
        byte[] metin = Encoding.Unicode.GetBytes(mesaj);
        y.B(0xAA); y.U16(4 + 1 + 1 + 2 + metin.Length + 1 + 1 + 4);
        // Every error is sent as number 50000, state 1, class 16, whereas SQL Server sends each
        // error's own number, state and severity.
        y.I32(50000); y.B(1); y.B(16);
        y.U16(mesaj.Length); y.Baytlar(metin);
        y.B(0); y.B(0); y.I32(1);
        y.Bitti(0x02, 0);
        return y.Dizi();
    }

    static byte[] Bitti(int durum)
    {
        Yazici y = new Yazici();
        y.Bitti(durum, 0);
        return y.Dizi();
    }
}

/// <summary>Writes TDS tokens.</summary>
class Yazici
{
    // Latin1_General_CI_AS
    public static readonly byte[] Harmanlama = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream m = new MemoryStream();

    public void B(byte b) => m.WriteByte(b);
    public void Baytlar(byte[] b) => m.Write(b);
    public void U16(int v) => Baytlar(BitConverter.GetBytes((ushort)v));
    public void I32(int v) => Baytlar(BitConverter.GetBytes(v));
    public byte[] Dizi() => m.ToArray();

    void BMetin(string s)
    {
        B((byte)s.Length);
        Baytlar(Encoding.Unicode.GetBytes(s));
    }

    public void Ortam(byte tur, string yeni, string eski)
    {
        B(0xE3); U16(3 + 2 * (yeni.Length + eski.Length)); B(tur);
        BMetin(yeni); BMetin(eski);
    }

    /// <summary>DONE; SqlClient counts the rows of a statement other than SELECT (0xC1) as affected.</summary>
    public void Bitti(int durum, long sayi, int komut = 0xC1)
    {
        B(0xFD); U16(durum); U16(komut); Baytlar(BitConverter.GetBytes(sayi));
    }

    /// <summary>
    /// COLMETADATA, then a ROW per row, then DONE with the count. Each column is sent as int,
    /// bigint or float when all its values are such numbers, else as nvarchar(max).
    /// </summary>
    public void Tablo(Tablo t)
    {
        char[] turler = new char[t.Kolonlar.Length];
        for (int k = 0; k < turler.Length; k++)
        {
            IEnumerable<object> degerler = t.Satirlar.Select(s => s[k]).Where(d => d != null);
            // Column types come from the values sent, whereas SQL Server sends the declared column
            // types. Values 1 and 2.5 make a float column; 5000000000 makes bigint; 1 and 2 make
            // int. A column holding only NULLs, or a result with no rows, becomes nvarchar(max).
            turler[k] = !degerler.Any() || !degerler.All(d => d is long || d is double) ? 'S'
                      : degerler.Any(d => d is double) ? 'F'
                      : degerler.All(d => (long)d >= int.MinValue && (long)d <= int.MaxValue) ? 'I' : 'L';
        }
        B(0x81); U16(turler.Length);
        for (int k = 0; k < turler.Length; k++)
        {
            I32(0); U16(0x0001);
            switch (turler[k])
            {
                case 'I': B(0x26); B(4); break;
                case 'L': B(0x26); B(8); break;
                case 'F': B(0x6D); B(8); break;
                default: B(0xE7); U16(0xFFFF); Baytlar(Harmanlama); break;
            }
            BMetin(t.Kolonlar[k]);
        }
        foreach (object[] satir in t.Satirlar)
        {
            B(0xD1);
            for (int k = 0; k < turler.Length; k++)
            {
                object d = satir[k];
                if (turler[k] == 'S')
                {
                    if (d == null) { Baytlar(BitConverter.GetBytes(ulong.MaxValue)); continue; }
                    byte[] metin = Encoding.Unicode.GetBytes(Convert.ToString(d, System.Globalization.CultureInfo.InvariantCulture));
                    Baytlar(BitConverter.GetBytes((ulong)metin.Length));
                    if (metin.Length > 0) { I32(metin.Length); Baytlar(metin); }
                    I32(0);
                }
                else if (d == null) B(0);
                else if (turler[k] == 'I') { B(4); I32((int)(long)d); }
                else if (turler[k] == 'L') { B(8); Baytlar(BitConverter.GetBytes((long)d)); }
                else { B(8); Baytlar(BitConverter.GetBytes(Convert.ToDouble(d))); }
            }
        }
        Bitti(0x11, t.Satirlar.Count);
    }
}
