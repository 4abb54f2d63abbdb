// Stand-in for SQL Server: runs T-SQL batches over a SQLite file. Statements on tables are parsed
// with ScriptDom and handed to SQLite in its own dialect; IF, BEGIN/END and EXEC('...') are run
// here; CREATE FUNCTION is kept in the file and its body is run by Yorumlayici when SQLite calls it.
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>A result set: column names and rows of long, double, string or null.</summary>
class Tablo
{
    public string[] Kolonlar;
    public List<object[]> Satirlar = new List<object[]>();
}

class Motor
{
    readonly SqliteConnection db;
    List<object> sonuclar;

    public Motor(string dosya)
    {
        bool yeni = !File.Exists(dosya);
        db = new SqliteConnection("Data Source=" + dosya);
        db.Open();
        if (yeni)
            Sqlite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
        // In this stub, OBJECT_ID returns the bare object name as text and never NULL. SQL Server
        // returns an int id, or NULL when no such object exists.
        db.CreateFunction("OBJECT_ID", (string ad) => ad.Split('.').Last().Trim('[', ']'));
        using SqliteDataReader r = new SqliteCommand("SELECT BODY FROM __FUNCTIONS", db).ExecuteReader();
        while (r.Read())
            FonksiyonKaydet((CreateFunctionStatement)Ayristir(r.GetString(0)).Batches[0].Statements[0]);
    }

    /// <summary>Runs a batch; returns a Tablo per result set and an int per row count.</summary>
    public List<object> Calistir(string sql)
    {
        // The lock lets only one batch run at a time across all client threads, whereas SQL Server
        // runs sessions side by side.
        lock (this)
        {
            sonuclar = new List<object>();
            Yigin(sql);
            return sonuclar;
        }
    }

    static TSqlScript Ayristir(string sql)
    {
        TSqlScript betik = (TSqlScript)new TSql160Parser(false).Parse(new StringReader(sql), out IList<ParseError> hatalar);
        if (hatalar.Count > 0)
            throw new Exception("Incorrect syntax near line " + hatalar[0].Line + ": " + hatalar[0].Message);
        return betik;
    }

    void Yigin(string sql)
    {
        foreach (TSqlBatch yigin in Ayristir(sql).Batches)
            foreach (TSqlStatement ifade in yigin.Statements)
                Yurut(ifade);
    }

    void Yurut(TSqlStatement ifade)
    {
        switch (ifade)
        {
            case BeginEndBlockStatement blok:
                foreach (TSqlStatement i in blok.StatementList.Statements) Yurut(i);
                break;
            case IfStatement eger:
                if (Convert.ToInt64(new SqliteCommand("SELECT CASE WHEN " + Cevir(eger.Predicate) + " THEN 1 ELSE 0 END", db).ExecuteScalar()) == 1)
                    Yurut(eger.ThenStatement);
                else if (eger.ElseStatement != null)
                    Yurut(eger.ElseStatement);
                break;
            case ExecuteStatement exec when exec.ExecuteSpecification.ExecutableEntity is ExecutableStringList liste:
                Yigin(string.Concat(liste.Strings.Select(s => ((StringLiteral)s).Value)));
                break;
            case CreateTableStatement tablo:
                // Only column names and a type class are kept; column and table constraints,
                // defaults and NULL rules are dropped. An IDENTITY column becomes SQLite's INTEGER
                // PRIMARY KEY AUTOINCREMENT.
                Sqlite("CREATE TABLE [" + tablo.SchemaObjectName.BaseIdentifier.Value + "] (" + string.Join(", ", tablo.Definition.ColumnDefinitions.Select(k =>
                    "[" + k.ColumnIdentifier.Value + "] " + (k.IdentityOptions != null ? "INTEGER PRIMARY KEY AUTOINCREMENT" : SqliteTuru(k.DataType)))) + ")");
                break;
            case CreateFunctionStatement fonksiyon:
                SqliteCommand ekle = new SqliteCommand("INSERT INTO __FUNCTIONS (NAME, BODY) VALUES (@ad, @govde)", db);
                ekle.Parameters.AddWithValue("@ad", fonksiyon.Name.BaseIdentifier.Value);
                ekle.Parameters.AddWithValue("@govde", Metin(fonksiyon));
                ekle.ExecuteNonQuery();
                FonksiyonKaydet(fonksiyon);
                break;
            case SelectStatement secim:
                using (SqliteDataReader r = new SqliteCommand(Cevir(secim), db).ExecuteReader())
                {
                    Tablo t = new Tablo { Kolonlar = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray() };
                    while (r.Read())
                        t.Satirlar.Add(Enumerable.Range(0, r.FieldCount).Select(k => r.IsDBNull(k) ? null : r.GetValue(k)).ToArray());
                    sonuclar.Add(t);
                }
                break;
            case InsertStatement:
            case UpdateStatement:
            case DeleteStatement:
                sonuclar.Add(new SqliteCommand(Cevir(ifade), db).ExecuteNonQuery());
                break;
            default:
                throw new Exception(ifade.GetType().Name + " is not supported by this server.");
        }
    }

    void Sqlite(string sql)
    {
        new SqliteCommand(sql, db).ExecuteNonQuery();
    }

    static string SqliteTuru(DataTypeReference tur)
    {
        switch (tur.Name.BaseIdentifier.Value.ToLowerInvariant())
        {
            case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "INTEGER";
            case "float": case "real": case "decimal": case "numeric": case "money": return "REAL";
            // Every other type, such as varchar or datetime, is stored as NOCASE text. SQLite's
            // NOCASE folds only ASCII letters, so text with non-ASCII letters still compares by
            // case, unlike under a case-insensitive SQL Server collation.
            default: return "TEXT COLLATE NOCASE";
        }
    }

    void FonksiyonKaydet(CreateFunctionStatement fonksiyon)
    {
        db.CreateFunction(fonksiyon.Name.BaseIdentifier.Value, (object[] degerler) => new Yorumlayici().Cagir(fonksiyon, degerler));
    }

    static string Metin(TSqlFragment parca)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = parca.FirstTokenIndex; i <= parca.LastTokenIndex; i++)
            sb.Append(parca.ScriptTokenStream[i].Text);
        return sb.ToString();
    }

    /// <summary>
    /// The fragment's text in SQLite's dialect: DB..T, [dbo].[T] and sys.objects become the
    /// bare table name, DBO.F(...) becomes F(...), ISNULL becomes IFNULL, TOP n becomes LIMIT n
    /// and N'...' becomes '...'.
    /// </summary>
    static string Cevir(TSqlFragment parca)
    {
        Cevirici c = new Cevirici(parca.ScriptTokenStream.Count);
        parca.Accept(c);
        StringBuilder sb = new StringBuilder();
        for (int i = parca.FirstTokenIndex; i <= parca.LastTokenIndex; i++)
        {
            TSqlParserToken t = parca.ScriptTokenStream[i];
            sb.Append(c.Yeni[i] ?? (t.TokenType == TSqlTokenType.UnicodeStringLiteral ? t.Text.Substring(1) : t.Text));
            if (c.Sonra.TryGetValue(i, out string ek)) sb.Append(ek);
        }
        return sb.ToString();
    }

    class Cevirici : TSqlFragmentVisitor
    {
        public readonly string[] Yeni;
        public readonly Dictionary<int, string> Sonra = new Dictionary<int, string>();

        public Cevirici(int n) { Yeni = new string[n]; }

        void Sil(int bas, int son)
        {
            for (int i = bas; i <= son; i++) Yeni[i] = "";
        }

        public override void Visit(SchemaObjectName ad)
        {
            Sil(ad.FirstTokenIndex, ad.LastTokenIndex);
            bool sistem = string.Equals(ad.SchemaIdentifier?.Value, "sys", StringComparison.OrdinalIgnoreCase);
            Yeni[ad.FirstTokenIndex] = "[" + (sistem ? "sys_" : "") + ad.BaseIdentifier.Value + "]";
        }

        public override void Visit(FunctionCall f)
        {
            if (f.CallTarget != null)
                Sil(f.CallTarget.FirstTokenIndex, f.FunctionName.FirstTokenIndex - 1);
            if (f.FunctionName.Value.Equals("ISNULL", StringComparison.OrdinalIgnoreCase))
                Yeni[f.FunctionName.FirstTokenIndex] = "IFNULL";
        }

        public override void Visit(QuerySpecification q)
        {
            if (q.TopRowFilter == null) return;
            Sil(q.TopRowFilter.FirstTokenIndex, q.TopRowFilter.LastTokenIndex);
            Sonra.TryGetValue(q.LastTokenIndex, out string ek);
            Sonra[q.LastTokenIndex] = ek + " LIMIT " + Metin(q.TopRowFilter.Expression);
        }
    }
}
