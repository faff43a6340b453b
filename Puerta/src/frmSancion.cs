/*
 * The constructor loads the plate's vehicle and the sanction, by id, into the controls. grabar
 * checks the folio, copies the controls back into that same clsSanciones object, saves it and
 * closes, while eliminar deletes it and closes.
 */
using System;
using System.Windows.Forms;
using Puerta.clase;

namespace Puerta
{
    /// <summary>
    /// Edits one sanction of a plate's vehicle: id 0 adds a new one. Saving and deleting go
    /// through clsSanciones.
    /// </summary>
    public partial class frmSancion : Form
    {
        private clsSanciones san;
        private vehiculo ve;

        public frmSancion(string placa, long id)
        {
            InitializeComponent();
            ve = new vehiculo(placa);
            san = id > 0 ? new clsSanciones(id) : new clsSanciones();
            lplaca.Text = placa;
            recado.Text = san.recado;
            // A folio of 0 shows as an empty box, and grabar turns an empty box back into 0.
            folio.Text = san.folio > 0 ? san.folio.ToString() : "";
            fi.Value = san.fi;
            ff.Value = san.ff;
            ingresos.Value = san.ingresos;
            // activo 1 multa, 2 pagada, 3 cancelada; index 0 to 2 of the list.
            activo.SelectedIndex = san.activo >= 1 && san.activo <= 3 ? san.activo - 1 : 0;
            eliminar.Enabled = san.id > 0;
        }

        private void grabar_Click(object sender, EventArgs e)
        {
            // Only digits are kept, and the box's MaxLength of 9 keeps a typed folio at most
            // 999,999,999, below int's 2,147,483,647, so Convert.ToInt32 further down cannot
            // overflow.
            string f = filtro.entero(folio.Text);
            if (f.Length > 0 && san.FolioDuplicado(f))
            {
                MessageBox.Show("Folio duplicado");
                return;
            }
            san.idvehiculo = Convert.ToInt32(ve.idvehiculo);
            san.idusuario = Convert.ToInt32(secion.idusuario);
            san.recado = filtro.texto(recado.Text.ToUpper());
            san.folio = f.Length > 0 ? Convert.ToInt32(f) : 0;
            san.fi = fi.Value;
            san.ff = ff.Value;
            san.ingresos = Convert.ToInt32(ingresos.Value);
            // Turns the list index back into the stored code: PAGADA, at index 1, is stored as 2.
            san.activo = Convert.ToInt16(activo.SelectedIndex + 1);
            san.GrabaSanciones();
            Close();
        }

        private void eliminar_Click(object sender, EventArgs e)
        {
            san.EliminaSanciones();
            Close();
        }
    }
}
