using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using El_Terminali_Sys.Controller;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace El_Terminali_Sys.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with a new data file, writes Ayarlar.ini
    /// beside the tests so that Init connects to it, runs Init and loads seed.sql.
    /// </summary>
    public class Sunucu : IDisposable
    {
        public static readonly string Klasor = AppDomain.CurrentDomain.BaseDirectory;
        public readonly int Port;
        public readonly clsMain cMain = new clsMain();
        private readonly Process surec;
        private readonly string dosya = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public Sunucu()
        {
            TcpListener bos = new TcpListener(IPAddress.Loopback, 0);
            bos.Start();
            Port = ((IPEndPoint)bos.LocalEndpoint).Port;
            // Port 0 lets the system choose a free port; the listener is stopped so that the
            // server can bind that port.
            bos.Stop();

            string kok = Klasor;
            while (!File.Exists(Path.Combine(kok, "El_Terminali_Sys.sln")))
                kok = Path.GetDirectoryName(kok.TrimEnd('/', '\\'));
            // The output folder's parent name is the build configuration, for example Debug, so
            // the server from the same configuration is started.
            string konfig = new DirectoryInfo(Klasor.TrimEnd('/', '\\')).Parent.Name;
            string sunucu = Path.Combine(kok, "stubs", "SqlServer", "bin", konfig, "net10.0", "SqlServer.dll");
            surec = Process.Start(new ProcessStartInfo("dotnet", "\"" + sunucu + "\" " + Port + " \"" + dosya + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the server prints its first line, which is taken as the sign
            // that it is ready.
            Assert.NotNull(surec.StandardOutput.ReadLine());

            AyarYaz(Port);
            Assert.True(cMain.Init(new Label()));
            cMain.cDatabase.ExecuteResult(File.ReadAllText(Path.Combine(Klasor, "seed.sql")));
        }

        public static void AyarYaz(int port)
        {
            File.WriteAllText(Path.Combine(Klasor, "Ayarlar.ini"),
                "ServerName=127.0.0.1," + port + "\nDBName=ELTERM\nUserName=sa\nPassword=sa\nLogoFirmNo=001\nLogoPeriodNo=01\n");
        }

        public void Dispose()
        {
            surec.Kill();
            surec.WaitForExit();
            File.Delete(dosya);
        }

        /// <summary>
        /// Runs the action, answering every message box that it shows with the given result;
        /// returns the texts of those boxes.
        /// </summary>
        public static List<string> Yanitla(DialogResult cevap, Action eylem)
        {
            List<string> metinler = new List<string>();
            HashSet<Form> goruldu = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, and a modal message box keeps pumping
            // messages, so Tick fires while the box is open.
            using (Timer zamanlayici = new Timer { Interval = 50 })
            {
                zamanlayici.Tick += (s, e) =>
                {
                    // goruldu keeps a box that is still closing from being recorded twice; the
                    // text is read from a private field of the runtime's message box form.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && goruldu.Add(f)).ToList())
                    {
                        metinler.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // Setting DialogResult closes the modal box, and the Show call that opened
                        // it returns this answer.
                        f.DialogResult = cevap;
                    }
                };
                zamanlayici.Start();
                eylem();
            }
            return metinler;
        }
    }

    [CollectionDefinition("Sunucu")]
    public class SunucuKoleksiyonu : ICollectionFixture<Sunucu>
    {
    }
}
