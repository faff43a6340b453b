/*
 * Opens each screen from the main menu, mostly modeless and owned by this window. The pedestrian
 * item chains three forms: Nvr's pedestrian lane takes two snapshots, copies of them go to
 * FrmPeaton as a modal dialog, and frmEtiqueta prints the pass only when a pedestrian id comes
 * back. The Usuarios submenu is rebuilt from the user list every time it opens.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Puerta.clase;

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

        /// <summary>
        /// A walk-in pedestrian: the camera window's pedestrian lane takes the face and the
        /// credential, FrmPeaton saves the pedestrian with both photos, and the pass is printed.
        /// </summary>
        private void peaton_Click(object sender, EventArgs e)
        {
            Image rostro, credencial;
            // The using disposes the camera form on every way out, including the early return when
            // the question is answered No.
            using (Nvr camaras = new Nvr())
            {
                camaras.Show(this);
                // Load has already started the vehicle lane by the time Show returns; this call
                // releases it and starts the pedestrian face and credential cameras in slots 1 and
                // 2.
                camaras.button1_Click(sender, e);
                if (MessageBox.Show("Tomar las fotos del peaton?", "Peaton", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                // The question's wait gives the streams time to deliver frames; a snapshot taken
                // before the first frame leaves the error image in that slot.
                camaras.PR();
                camaras.PC();
                // Clone freezes the frame, because PICPR and PICPC return the live bitmaps that
                // the render loops keep overwriting.
                rostro = (Image)camaras.PICPR().Clone();
                credencial = (Image)camaras.PICPC().Clone();
                camaras.Close();
            }
            using (FrmPeaton peaton = new FrmPeaton("", credencial, 2))
            {
                peaton.p.fotoPer = (Bitmap)rostro;
                peaton.p.cambioPer = 1;
                peaton.p.fotoCred = (Bitmap)credencial;
                peaton.p.cambioCred = 1;
                peaton.ShowDialog(this);
                // An idpeaton of 0 or less means nothing was saved, so no pass is printed.
                if (peaton.idpeaton > 0)
                    new frmEtiqueta(peaton.snombre, "", "", "", "", credencial, rostro, peaton.idpeaton.ToString()).ShowDialog(this);
            }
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
            // The picker's combo is read after the dialog closes; a null value means no house was
            // chosen, and no screen opens.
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

        private void etiqueta_Click(object sender, EventArgs e)
        {
            new frmEtiqueta().Show(this);
        }

        private void camaras_Click(object sender, EventArgs e)
        {
            new Nvr().Show(this);
        }

        /// <summary>The users to open are those of Usuario.ltconBajas, and a new one.</summary>
        private void usuarios_DropDownOpening(object sender, EventArgs e)
        {
            usuarios.DropDownItems.Clear();
            usuarios.DropDownItems.Add("Nuevo usuario", null, (s, a) => new frmUsuario().Show(this));
            foreach (DataRow r in new Usuario(0).ltconBajas().Rows)
            {
                long id = Convert.ToInt64(r["idusuario"]);
                // id is declared inside the loop, so each item's handler captures its own user's
                // id rather than the last one.
                usuarios.DropDownItems.Add(r["nombre"].ToString(), null, (s, a) => new frmUsuario(id).Show(this));
            }
        }
    }
}
