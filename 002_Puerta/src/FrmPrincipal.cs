using System;
using System.Windows.Forms;

namespace Puerta
{
    /// <summary>
    /// The main window: its menu opens each screen with what it needs.
    /// </summary>
    public partial class FrmPrincipal : Form
    {
        public FrmPrincipal()
        {
            InitializeComponent();
        }

        private void reportes_Click(object sender, EventArgs e)
        {
            new FrmReportes().Show(this);
        }

        private void atraerResidente_Click(object sender, EventArgs e)
        {
            atraer(1);
        }

        private void atraerTrabajador_Click(object sender, EventArgs e)
        {
            atraer(2);
        }

        /// <summary>The house comes from the program's house picker (FrmRepCat 1).</summary>
        private void atraer(int tipo)
        {
            FrmRepCat casa = new FrmRepCat(1);
            casa.ShowDialog(this);
            if (casa.dir.SelectedValue == null)
                return;
            new frmAtraer(tipo, Convert.ToInt64(casa.dir.SelectedValue)).Show(this);
        }

        private void dispositivos_Click(object sender, EventArgs e)
        {
            new FrmED().Show(this);
        }

        private void condovive_Click(object sender, EventArgs e)
        {
            new FrmCondovive().Show(this);
        }

        private void sanciones_Click(object sender, EventArgs e)
        {
            new frmSanciones().Show(this);
        }
    }
}
