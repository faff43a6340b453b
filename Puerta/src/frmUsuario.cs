/*
 * Edits one system user, loaded by id through Puerta.clase.Usuario. On load it opens an Nvr camera
 * window, builds ten permission check boxes, and fills the fields from the user record. The
 * permission string maps character by character to the boxes: a "1" means checked. The photo can
 * come from the camera or from a file, and both paths flag the change on clsUsuario. grabar_Click
 * validates the input, rebuilds the permission string, and calls graba. Closing the form also
 * closes the camera window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace Puerta
{
    public partial class frmUsuario : Form
    {
        /// <summary>
        /// Created in Load; fconductor_Click and FormClosing use it.
        /// </summary>
        private Nvr Camara2 = null;
        /// <summary>
        /// 0 when the parameterless constructor is used; passed to the Usuario constructor in Load.
        /// </summary>
        private long widusuario = 0;
        public Puerta.clase.Usuario clsUsuario;

        /// <summary>
        /// Only indexes 0 to 9 are filled, in Load.
        /// </summary>
        private CheckBox[] autoriza = new CheckBox[11];
        public frmUsuario()
        {
            InitializeComponent();
        }

        public frmUsuario(long idr)
        {
            InitializeComponent();
            widusuario = idr;
        }

        private void frmUsuario_Load(object sender, EventArgs e)
        {
            Nvr nvr= new Nvr();
            nvr.Show();
            Camara2 = nvr;
            // Invokes the camera form's button8_Click; FormClosing later calls its button9_Click
            // before closing it.
            Camara2.button8_Click(sender, e);

            List<string> txt = new List<string>();
            txt.Add("Reportes Usuarios");
            txt.Add("Boletinar y Pre autorizar Visitas");
            txt.Add("Instrucciones");
            txt.Add("Actualizar Destinos");
            txt.Add("Actualizar Vehicular");
            txt.Add("Actualizar Peatonal");
            txt.Add("Actualizar Usuarios");
            txt.Add("Reportes Administrativos");
            txt.Add("Configuracion");
            txt.Add("Lista Negra");

            for (int i = 0; i < 10; i++)
            {
                autoriza[i] = new CheckBox();
                autoriza[i].AutoSize = true;
                // Stacks the boxes 25 pixels apart from y=160, so box 3 sits at y=235.
                autoriza[i].Location = new System.Drawing.Point(12, 160+(i * 25));
                autoriza[i].FlatStyle = FlatStyle.Flat;
                autoriza[i].Text = txt[i].ToString();
                autoriza[i].Font = new Font(nombre.Font.Name, nombre.Font.Size, nombre.Font.Style, nombre.Font.Unit);
                autoriza[i].BackColor = System.Drawing.SystemColors.Control;
                
                // Also fires when Load sets Checked, so the box colours match the loaded
                // permissions.
                autoriza[i].CheckStateChanged += new EventHandler(autoriza_Click);
                this.Controls.Add(autoriza[i]);
            }

            // Loaded after the boxes exist, because the loop below sets them from the user record.
            clsUsuario = new Puerta.clase.Usuario(widusuario);
            nombre.Text = clsUsuario.nombre;
            observacion.Text = clsUsuario.com;
            passw.Text = clsUsuario.passw.ToString();
            muestra.Checked = true;
            // Only 0 unchecks the box; any other value leaves it checked.
            if (clsUsuario.muestra == 0)
            {
                muestra.Checked = false;
            }

            if (clsUsuario.idfoto > 0)
            {
                clase.fotos fot = new clase.fotos();
                var img = fot.fotoXid(clsUsuario.idfoto);
                if(img!=null) fconductor.Image = img;
            }
            for (int i = 0; i < 10; i++)
            {
                autoriza[i].Checked = false;
                // permiso needs at least ten characters, or Substring throws. For example,
                // "1000000001" checks Reportes Usuarios and Lista Negra.
                if (clsUsuario.permiso.Substring(i, 1) == "1") { autoriza[i].Checked = true; }
            }
        }

        private void autoriza_Click(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            if (ck.Checked)
            {
                ck.BackColor = Color.AliceBlue;
            }
            else
            {
                ck.BackColor = System.Drawing.SystemColors.Control;
            }

        }

        private void cancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void grabar_Click(object sender, EventArgs e)
        {
            nombre.Text = filtro.texto(nombre.Text);
            passw.Text = filtro.pl(passw.Text);
            // The check runs after filtering, so both values must still have at least four
            // characters; "abc" is rejected.
            if (passw.Text.Length < 4 || nombre.Text.Length < 4)
            {
                MessageBox.Show("Escribir nombre o clave");
                return;
            }

            clsUsuario.nombre = filtro.texto(nombre.Text);
            clsUsuario.com = filtro.texto(observacion.Text);
            clsUsuario.passw = filtro.pl(passw.Text);
            if (muestra.Checked)
            {
                clsUsuario.muestra = 1;
            }
            else
            {
                clsUsuario.muestra = 0;
            }

            clsUsuario.permiso = "";
            // Writes one character per box, in the same order that Load reads them.
            for (int i = 0; i < 10; i++) {
                if(!autoriza[i].Checked)clsUsuario.permiso = clsUsuario.permiso + "0";
                if (autoriza[i].Checked) clsUsuario.permiso = clsUsuario.permiso + "1"; 
            }

            clsUsuario.graba();

            // Closing runs FormClosing, which shuts the camera window.
            this.Close();
        }

        private void fconductor_Click(object sender, EventArgs e)
        {
            Camara2.V();
            System.Drawing.Image imagen = Camara2.PICV();
            // Both the displayed image and fotoPer are separate clones of the captured frame.
            fconductor.Image = (Bitmap)imagen.Clone();
            // cambioPer = 1 flags that fotoPer holds a new picture.
            clsUsuario.cambioPer = 1;
            clsUsuario.fotoPer = (Bitmap)fconductor.Image.Clone();
        }

        private void frmUsuario_FormClosing(object sender, FormClosingEventArgs e)
        {
            Camara2.button9_Click(sender, e);
            this.Camara2.Close();
        }

        private void frmUsuario_Shown(object sender, EventArgs e)
        {
            FrmCargando frc = new FrmCargando();
            // Shown non-modally, after this form first appears.
            frc.Show();
        }

        private void importar_Click(object sender, EventArgs e)
        {
            DialogResult res = this.openFileDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                // A copy of the picture, so the file is not kept open.
                using (Image archivo = Image.FromFile(this.openFileDialog1.FileName))
                    fconductor.Image = new Bitmap(archivo);
                clsUsuario.cambioPer = 1;
                // fotoPer is the same Bitmap object that fconductor displays, not a clone.
                clsUsuario.fotoPer = (Bitmap)fconductor.Image;
            }
        }
    }
}
