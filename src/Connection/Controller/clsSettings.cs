using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Connection.Controller
{
    /// <summary>
    /// The connection settings read from the settings file beside the program (Ayarlar.ini, one
    /// "Anahtar=Değer" a line), and the cipher that the stored passwords go through.
    /// </summary>
    public class clsSettings
    {
        public string ServerName { get; set; }
        public string DBName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LogoFirmNo { get; set; }
        public string LogoPeriodNo { get; set; }

        /// <summary>
        /// Reads the named file, or Ayarlar.ini beside the program when the name is "". Returns ""
        /// when every value is read, else the reason.
        /// </summary>
        public string LodSettings(string strDosya)
        {
            if (strDosya == "")
                strDosya = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ayarlar.ini");

            if (!File.Exists(strDosya))
                return "Ayar dosyası bulunamadı : " + strDosya;

            foreach (string strSatir in File.ReadAllLines(strDosya))
            {
                int iEsittir = strSatir.IndexOf('=');
                if (iEsittir < 0)
                    continue;
                string strDeger = strSatir.Substring(iEsittir + 1).Trim();
                switch (strSatir.Substring(0, iEsittir).Trim())
                {
                    case "ServerName": ServerName = strDeger; break;
                    case "DBName": DBName = strDeger; break;
                    case "UserName": UserName = strDeger; break;
                    case "Password": Password = strDeger; break;
                    case "LogoFirmNo": LogoFirmNo = strDeger; break;
                    case "LogoPeriodNo": LogoPeriodNo = strDeger; break;
                }
            }

            if (string.IsNullOrEmpty(ServerName)) return "ServerName boş.";
            if (string.IsNullOrEmpty(DBName)) return "DBName boş.";
            if (string.IsNullOrEmpty(UserName)) return "UserName boş.";
            if (string.IsNullOrEmpty(LogoFirmNo)) return "LogoFirmNo boş.";
            if (string.IsNullOrEmpty(LogoPeriodNo)) return "LogoPeriodNo boş.";
            return "";
        }

        #region Şifreleme

        private static Aes Sifreleyici()
        {
            Aes aes = Aes.Create();
            Rfc2898DeriveBytes anahtar = new Rfc2898DeriveBytes("El_Terminali_Sys", Encoding.UTF8.GetBytes("BRILETIA"), 1000);
            aes.Key = anahtar.GetBytes(32);
            aes.IV = anahtar.GetBytes(16);
            return aes;
        }

        /// <summary>
        /// AES over the UTF-8 bytes, returned as Base64 so that it fits a text column.
        /// </summary>
        public string Encrypt(string strMetin)
        {
            using (Aes aes = Sifreleyici())
            {
                byte[] bMetin = Encoding.UTF8.GetBytes(strMetin);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bMetin, 0, bMetin.Length));
            }
        }

        public string Decrypt(string strSifreli)
        {
            using (Aes aes = Sifreleyici())
            {
                byte[] bSifreli = Convert.FromBase64String(strSifreli);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bSifreli, 0, bSifreli.Length));
            }
        }
        #endregion
    }
}
