/*
 * Lists users from Usuario and, on Entrar, reloads the chosen one and checks the password before
 * filling secion and closing with OK.
 */
using System;
using System.Windows.Forms;
using Puerta.clase;

namespace Puerta
{
    /// <summary>
    /// Sign-in: an active user and the password. Only the right password fills the session's
    /// user and permissions.
    /// </summary>
    public partial class FrmEntrada : Form
    {
        public FrmEntrada()
        {
            InitializeComponent();
            usuario.DisplayMember = "nombre";
            usuario.ValueMember = "idusuario";
            // Rows from listaDT need nombre and idusuario columns; DataSource is set after both
            // member names.
            usuario.DataSource = new Usuario(0).listaDT();
        }

        private void entrar_Click(object sender, EventArgs e)
        {
            if (usuario.SelectedValue == null)
                return;
            Usuario u = new Usuario(Convert.ToInt64(usuario.SelectedValue));
            // An empty stored passw refuses every entry, even when the box is also empty.
            if (u.passw == "" || u.passw != filtro.pl(clave.Text))
            {
                MessageBox.Show("Clave incorrecta");
                clave.Text = "";
                return;
            }
            secion.idusuario = u.idusuario;
            secion.permisos = u.permiso;
            DialogResult = DialogResult.OK;
        }
    }
}
