// Stand-in for SQL Server: runs the body of a scalar function with SQL Server's rules for the
// statements, types and built-in functions that such a body uses.
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

class Yorumlayici
{
    /// <summary>A variable: a typed scalar, or a table variable with its rows.</summary>
    class Degisken
    {
        public DataTypeReference Tur;
        public object Deger;
        public IList<ColumnDefinition> Kolonlar;
        public List<Dictionary<string, object>> Satirlar;
    }

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly Dictionary<string, Degisken> degiskenler = new Dictionary<string, Degisken>(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, object> satir;
    object donus;
    bool dondu;

    public object Cagir(CreateFunctionStatement fonksiyon, object[] degerler)
    {
        for (int i = 0; i < fonksiyon.Parameters.Count; i++)
        {
            ProcedureParameter p = fonksiyon.Parameters[i];
            degiskenler[p.VariableName.Value] = new Degisken { Tur = p.DataType, Deger = Donustur(degerler[i] is DBNull ? null : degerler[i], p.DataType) };
        }
        foreach (TSqlStatement ifade in fonksiyon.StatementList.Statements)
            Yurut(ifade);
        object sonuc = Donustur(donus, ((ScalarFunctionReturnType)fonksiyon.ReturnType).DataType);
        if (sonuc is decimal d) return (double)d;
        if (sonuc is DateTime t) return t.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
        return sonuc;
    }

    void Yurut(TSqlStatement ifade)
    {
        if (dondu) return;
        switch (ifade)
        {
            case BeginEndBlockStatement blok:
                foreach (TSqlStatement i in blok.StatementList.Statements) Yurut(i);
                break;
            case DeclareVariableStatement tanim:
                foreach (DeclareVariableElement e in tanim.Declarations)
                    degiskenler[e.VariableName.Value] = new Degisken { Tur = e.DataType, Deger = e.Value == null ? null : Donustur(Deger(e.Value), e.DataType) };
                break;
            case DeclareTableVariableStatement tablo:
                degiskenler[tablo.Body.VariableName.Value] = new Degisken { Kolonlar = tablo.Body.Definition.ColumnDefinitions, Satirlar = new List<Dictionary<string, object>>() };
                break;
            case InsertStatement ekle:
                Ekle(ekle.InsertSpecification);
                break;
            case SetVariableStatement ata:
                Ata(ata.Variable.Name, Deger(ata.Expression));
                break;
            case SelectStatement secim:
                foreach (SelectSetVariable ata in ((QuerySpecification)secim.QueryExpression).SelectElements)
                    Ata(ata.Variable.Name, Deger(ata.Expression));
                break;
            case IfStatement eger:
                if (Dogru(eger.Predicate)) Yurut(eger.ThenStatement);
                else if (eger.ElseStatement != null) Yurut(eger.ElseStatement);
                break;
            case ReturnStatement don:
                donus = don.Expression == null ? null : Deger(don.Expression);
                dondu = true;
                break;
            default:
                // Any other statement, such as WHILE, throws in this stub, whereas SQL Server runs
                // WHILE in a function body.
                throw new Exception(ifade.GetType().Name + " is not supported in a function by this server.");
        }
    }

    void Ata(string ad, object deger)
    {
        Degisken d = degiskenler[ad];
        d.Deger = Donustur(deger, d.Tur);
    }

    /// <summary>INSERT INTO @table (columns) VALUES (...), with its IDENTITY column filled.</summary>
    void Ekle(InsertSpecification ekle)
    {
        Degisken tablo = degiskenler[((VariableTableReference)ekle.Target).Variable.Name];
        foreach (RowValue degerler in ((ValuesInsertSource)ekle.InsertSource).RowValues)
        {
            Dictionary<string, object> yeni = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (ColumnDefinition k in tablo.Kolonlar)
                yeni[k.ColumnIdentifier.Value] = k.IdentityOptions == null ? null
                    : Islem(BinaryExpressionType.Add, Deger(k.IdentityOptions.IdentitySeed), Islem(BinaryExpressionType.Multiply, (long)tablo.Satirlar.Count, Deger(k.IdentityOptions.IdentityIncrement)));
            for (int i = 0; i < ekle.Columns.Count; i++)
            {
                string ad = ekle.Columns[i].MultiPartIdentifier.Identifiers.Last().Value;
                yeni[ad] = Donustur(Deger(degerler.ColumnValues[i]), tablo.Kolonlar.First(k => k.ColumnIdentifier.Value.Equals(ad, StringComparison.OrdinalIgnoreCase)).DataType);
            }
            tablo.Satirlar.Add(yeni);
        }
    }

    object Deger(ScalarExpression ifade)
    {
        switch (ifade)
        {
            case IntegerLiteral i: return long.Parse(i.Value, Inv);
            case NumericLiteral n: return decimal.Parse(n.Value, Inv);
            case StringLiteral s: return s.Value;
            case NullLiteral: return null;
            case VariableReference v: return degiskenler[v.Name].Deger;
            case ParenthesisExpression p: return Deger(p.Expression);
            case UnaryExpression u: return u.UnaryExpressionType == UnaryExpressionType.Negative ? Islem(BinaryExpressionType.Subtract, 0L, Deger(u.Expression)) : Deger(u.Expression);
            case ColumnReferenceExpression c: return satir[c.MultiPartIdentifier.Identifiers.Last().Value];
            case BinaryExpression b: return Islem(b.BinaryExpressionType, Deger(b.FirstExpression), Deger(b.SecondExpression));
            case CastCall c: return Donustur(Deger(c.Parameter), c.DataType);
            case ConvertCall c: return Donustur(Deger(c.Parameter), c.DataType, c.Style == null ? 0 : Convert.ToInt32(Deger(c.Style)));
            case FunctionCall f: return Fonksiyon(f.FunctionName.Value.ToUpperInvariant(), f.Parameters.Select(Deger).ToArray());
            case ScalarSubquery q: return AltSorgu((QuerySpecification)q.QueryExpression);
            default: throw new Exception(ifade.GetType().Name + " is not supported in a function by this server.");
        }
    }

    /// <summary>SELECT expression FROM @table WHERE ...: the first matching row's value, or NULL.</summary>
    object AltSorgu(QuerySpecification sorgu)
    {
        Degisken tablo = degiskenler[((VariableTableReference)sorgu.FromClause.TableReferences[0]).Variable.Name];
        Dictionary<string, object> onceki = satir;
        try
        {
            foreach (Dictionary<string, object> s in tablo.Satirlar)
            {
                satir = s;
                if (sorgu.WhereClause == null || Dogru(sorgu.WhereClause.SearchCondition))
                    return Deger(((SelectScalarExpression)sorgu.SelectElements[0]).Expression);
            }
            return null;
        }
        finally { satir = onceki; }
    }

    bool Dogru(BooleanExpression ifade)
    {
        switch (ifade)
        {
            case BooleanParenthesisExpression p: return Dogru(p.Expression);
            case BooleanNotExpression n: return !Dogru(n.Expression);
            case BooleanBinaryExpression b:
                return b.BinaryExpressionType == BooleanBinaryExpressionType.And ? Dogru(b.FirstExpression) && Dogru(b.SecondExpression) : Dogru(b.FirstExpression) || Dogru(b.SecondExpression);
            case BooleanComparisonExpression c:
                int? k = Karsilastir(Deger(c.FirstExpression), Deger(c.SecondExpression));
                // A NULL side gives false at once, so NOT around such a comparison gives true in
                // this stub; SQL Server treats NOT UNKNOWN as UNKNOWN.
                if (k == null) return false;
                switch (c.ComparisonType)
                {
                    case BooleanComparisonType.Equals: return k == 0;
                    case BooleanComparisonType.GreaterThan: return k > 0;
                    case BooleanComparisonType.LessThan: return k < 0;
                    case BooleanComparisonType.GreaterThanOrEqualTo: return k >= 0;
                    case BooleanComparisonType.LessThanOrEqualTo: return k <= 0;
                    default: return k != 0;
                }
            default: throw new Exception(ifade.GetType().Name + " is not supported in a function by this server.");
        }
    }

    /// <summary>Text against text ignores case and trailing spaces; text against a number is read as that number.</summary>
    static int? Karsilastir(object a, object b)
    {
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return string.Compare(sa.TrimEnd(' '), sb.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        if (a is DateTime || b is DateTime) return Tarih(a).CompareTo(Tarih(b));
        if (a is double || b is double) return Convert.ToDouble(a, Inv).CompareTo(Convert.ToDouble(b, Inv));
        return Convert.ToDecimal(a, Inv).CompareTo(Convert.ToDecimal(b, Inv));
    }

    /// <summary>+ joins two texts; otherwise text is read as the other side's number, and the result takes the wider type.</summary>
    static object Islem(BinaryExpressionType islem, object a, object b)
    {
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb)
        {
            if (islem == BinaryExpressionType.Add) return sa + sb;
            throw new Exception("The data types varchar and varchar are incompatible in the " + islem + " operator.");
        }
        if (a is string) a = Sayiya(a, b);
        if (b is string) b = Sayiya(b, a);
        Type genis = a is double || b is double ? typeof(double) : a is decimal || b is decimal ? typeof(decimal) : typeof(long);
        dynamic x = Convert.ChangeType(a, genis, Inv), y = Convert.ChangeType(b, genis, Inv);
        switch (islem)
        {
            case BinaryExpressionType.Add: return x + y;
            case BinaryExpressionType.Subtract: return x - y;
            case BinaryExpressionType.Multiply: return x * y;
            case BinaryExpressionType.Divide:
                if (y == 0) throw new Exception("Divide by zero error encountered.");
                return x / y;
            default: return x % y;
        }
    }

    static object Sayiya(object metin, object ornek)
    {
        string s = ((string)metin).Trim();
        try
        {
            if (ornek is long) return long.Parse(s, Inv);
            if (ornek is decimal) return decimal.Parse(s, Inv);
            return double.Parse(s, Inv);
        }
        catch (FormatException)
        {
            throw new Exception("Conversion failed when converting the varchar value '" + s + "' to a number.");
        }
    }

    static string Yazi(object deger)
    {
        if (deger is DateTime t) return t.ToString("MMM d yyyy h:mmtt", Inv);
        return Convert.ToString(deger, Inv);
    }

    static object Fonksiyon(string ad, object[] p)
    {
        if (p.Any(d => d == null)) return null;
        switch (ad)
        {
            case "LEN":
                return (long)Yazi(p[0]).TrimEnd(' ').Length;
            case "SUBSTRING":
                // Characters from position start to start + length - 1, of those that exist.
                string s = Yazi(p[0]);
                long bas = Convert.ToInt64(p[1]), boy = Convert.ToInt64(p[2]);
                if (boy < 0) throw new Exception("Invalid length parameter passed to the substring function.");
                long ilk = Math.Max(bas, 1), son = Math.Min(bas + boy, s.Length + 1);
                return ilk < son ? s.Substring((int)ilk - 1, (int)(son - ilk)) : "";
            case "REPLACE":
                return Yazi(p[0]).Replace(Yazi(p[1]), Yazi(p[2]), StringComparison.OrdinalIgnoreCase);
            default:
                // Any other built-in that reaches here, such as UPPER or ABS, throws in this stub,
                // unlike SQL Server.
                throw new Exception("'" + ad + "' is not a recognized built-in function name.");
        }
    }

    static DateTime Tarih(object deger)
    {
        if (deger is DateTime t) return t;
        string s = Yazi(deger).Trim();
        if (DateTime.TryParseExact(s, new[] { "H:m:s", "H:m", "H:m:s.fff" }, Inv, DateTimeStyles.None, out t))
            return new DateTime(1900, 1, 1) + t.TimeOfDay;
        if (DateTime.TryParseExact(s, new[] { "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy-M-d H:m:s.fff", "yyyyMMdd", "yyyy.M.d", "M/d/yyyy", "d-M-yyyy" }, Inv, DateTimeStyles.None, out t))
            return t;
        throw new Exception("Conversion failed when converting date and/or time from character string.");
    }

    /// <summary>CAST, CONVERT and assignment to a declared type.</summary>
    static object Donustur(object deger, DataTypeReference tur, int bicim = 0)
    {
        if (deger == null) return null;
        IList<Literal> p = (tur as ParameterizedDataTypeReference)?.Parameters ?? new List<Literal>();
        switch (tur.Name.BaseIdentifier.Value.ToLowerInvariant())
        {
            // No range check is made and bit keeps the number unchanged, whereas SQL Server raises
            // an overflow for out-of-range integers and casts any nonzero value to bit as 1.
            case "int": case "bigint": case "smallint": case "tinyint": case "bit":
                if (deger is string si) return long.Parse(si.Trim(), Inv);
                return (long)Math.Truncate(Convert.ToDecimal(deger, Inv));
            case "decimal": case "numeric": case "money":
                int olcek = p.Count > 1 ? int.Parse(p[1].Value, Inv) : tur.Name.BaseIdentifier.Value.ToLowerInvariant() == "money" ? 4 : 0;
                decimal d = deger is string sd ? decimal.Parse(sd.Trim(), Inv) : Convert.ToDecimal(deger, Inv);
                return decimal.Parse(Math.Round(d, olcek, MidpointRounding.AwayFromZero).ToString("F" + olcek, Inv), Inv);
            case "float": case "real":
                return deger is string sf ? double.Parse(sf.Trim(), Inv) : Convert.ToDouble(deger, Inv);
            case "datetime": case "smalldatetime": case "date": case "datetime2":
                // date keeps the time of day here, while SQL Server drops it.
                return Tarih(deger);
            default:
                string s = deger is DateTime t && bicim == 108 ? t.ToString("HH:mm:ss", Inv) : Yazi(deger);
                // A missing length is 30 here even in a declaration, whereas SQL Server uses 30
                // only in CAST and CONVERT and 1 in a declaration.
                int uzunluk = p.Count == 0 ? 30 : p[0] is MaxLiteral ? int.MaxValue : int.Parse(p[0].Value, Inv);
                return s.Length > uzunluk ? s.Substring(0, uzunluk) : s;
        }
    }
}
