using System;
using System.Drawing;
using System.Windows.Forms;
using El_Terminali_Sys.Controller;
using El_Terminali_Sys.View;

namespace El_Terminali_Sys
{
    static class Program
    {
        /// <summary>
        /// Shows a small start window whose label Init writes its steps to; on a successful start
        /// the shared-parameters screen opens, otherwise the program ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            clsMain cMain = new clsMain();
            Form frmGiris = new Form { Text = cMain.AppName, ClientSize = new Size(320, 60), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog };
            Label lblBilgi = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            frmGiris.Controls.Add(lblBilgi);
            frmGiris.Show();

            bool bGiris = cMain.Init(lblBilgi);
            frmGiris.Close();

            if (bGiris)
                Application.Run(new frmOrtakParametreler(cMain));
        }
    }
}
