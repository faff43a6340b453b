/*
 * Presents the Condovive setup window, which shows one of three views picked when the form loads.
 * One is a registration form that stores the account, condominium and key after an online check.
 * Another is a reactivate button, shown when a stored record exists but is off. The third is the
 * main view, used when Program.condoviveactivo is set: three side buttons switch between linking
 * homes, unlinking them from a grid, and turning the feature off. Every change is written through
 * Basedb. Registering, reactivating and deactivating then exit the application, while linking and
 * unlinking reload the lists with cargaHerramientas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Puerta
{
    public partial class FrmCondovive : Form
    {

        public FrmCondovive()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// This becomes false only when the Belnevik homes cannot be fetched in cargaHerramientas.
        /// </summary>
        private bool activo = true;

        private void FrmCondovive_Load(object sender, EventArgs e)
        {
            // Setting the minimum and maximum to the same size as the current one fixes the window
            // at 715 by 470, so the fixed control positions below always fit.
            Size = new Size(715, 470);

            MaximumSize = Size;
            MinimumSize = Size;


            if (Program.condoviveactivo)
            {
                groupBox1.Visible = false;

                btnActivar.Visible = false;
                
                lblnota.Visible = false;

                groupBox2.Visible = true;

                groupBox2.Location = new Point(10, 10);
                groupBox2.Size = new Size(680, 410);

                // Selects the link view first, so exactly one of the three panels is visible and
                // its button highlighted before the data is loaded.
                btnVincular_Click(sender, e);

                // If this load fails it clears activo, and FrmCondovive_Shown then closes the form
                // right after it appears.
                cargaHerramientas();

            }
            else
            {

                // Only the presence of a stored row is checked here, not its activo value. Any row
                // means a past registration exists, so the reactivate option is offered instead of
                // a new registration.
                string query = "select * from condovive";
                Puerta.clase.Basedb basedb = new clase.Basedb();
                DataTable datos = basedb.dtq(query);

                if(datos.Rows.Count > 0)
                {
                    btnActivar.Visible = true;

                    lblnota.Visible = true;

                    groupBox1.Visible = false;

                    groupBox2.Visible = false;
                   
                }
                else
                {
                    groupBox1.Visible = true;

                    groupBox2.Visible = false;

                    btnActivar.Visible = false;

                    lblnota.Visible = false;

                    groupBox1.Location = new Point(10, 10);
                    groupBox1.Size = new Size(680, 410);
                }
                
                
            }
            
        }


        #region alta
        private void btnRegistro_Click(object sender, EventArgs e)
        {
            Puerta.clase.APIJSONcondovive api = new Puerta.clase.APIJSONcondovive();
            // The three fields go to pruebaCondovive in the order account, condominium, key, and
            // nothing is stored unless it returns true.
            if (api.pruebaCondovive(txtBoxCuenta.Text, txtBoxCondominio.Text, txtBoxApiKey.Text))
            {

                // Single quotes in each field are doubled so they survive inside the SQL string
                // literals. The new row is stored already active, with activo = 1.
                string sql = "insert into condovive (apikey,slugcuenta,slugcondominio,activo) values ('" + txtBoxApiKey.Text.Replace("'", "''") + "', '" + txtBoxCuenta.Text.Replace("'", "''") + "', '" + txtBoxCondominio.Text.Replace("'", "''") + "', 1)";

                Puerta.clase.Basedb basedb = new Puerta.clase.Basedb();
                basedb.ejecuta(sql, "condovive");

                MessageBox.Show("Registro Exitoso, Favor de volver a abrir la aplicacion", "Registrado");

                // The form does not switch views after registering; the message asks the user to
                // reopen the application, and the process exits.
                Application.Exit();

            }
            else
            {
                MessageBox.Show("Favor de revisar los datos de inscripcion o tu conexion a internet", "Error");
            }
        }
        #endregion


        #region naveracion_menu
        /// <summary>
        /// Each of the three navigation handlers follows the same steps: show one panel and hide
        /// the other two, give its own button the filled style and the others the outlined style,
        /// then place the panel. Keeping all three calls in each handler is what guarantees that
        /// only one panel and one highlighted button show at a time.
        /// </summary>
        private void btnVincular_Click(object sender, EventArgs e)
        {
            panelVincular.Visible = true;
            panelDesvincular.Visible = false;
            panelDesactivar.Visible = false;

            btnVincularAzul();
            btnDesvincularBlanco();
            btnDesactivarCondoviveBlanco();

            posicionesHerramientasVincular();

        }

        private void btnDesvincular_Click(object sender, EventArgs e)
        {
            panelDesvincular.Visible = true;
            panelVincular.Visible = false;
            panelDesactivar.Visible = false;

            btnVincularBlanco();
            btnDesvincularAzul();
            btnDesactivarCondoviveBlanco();

            posicionesHerramientasDesvincular();
        }

        private void btnDesactivarCondovive_Click(object sender, EventArgs e)
        {
            panelDesactivar.Visible = true;
            panelVincular.Visible = false;
            panelDesvincular.Visible = false;

            btnVincularBlanco();
            btnDesvincularBlanco();
            btnDesactivarCondoviveAzul();

            posicionesHerramientasDesactivar();
        }
        #endregion naveracion_menu



        #region desactivacion_reactivacion
        private void btnActivar_Click(object sender, EventArgs e)
        {
            // There is no WHERE clause, so every row in the condovive table is set active.
            string sql = "update condovive set activo = 1";

            Puerta.clase.Basedb basedb = new Puerta.clase.Basedb();
            basedb.ejecuta(sql, "condovive");

            MessageBox.Show("Reactivacion exitosa, Favor de volver a abrir la aplicacion", "Reactivado");

            Application.Exit();
        }

        private void btnDesactivar_Click(object sender, EventArgs e)
        {
            DialogResult desactivar = MessageBox.Show("Seguro que desea desactivar el bloqueo de tags por medio de condovive?", "ATENCION", MessageBoxButtons.YesNo);
            if (desactivar == DialogResult.Yes)
            {

                // Like reactivation, this has no WHERE clause and sets every condovive row
                // inactive. The application then exits, so the change takes effect when it is next
                // opened.
                string sql = "update condovive set activo = 0";

                Puerta.clase.Basedb basedb = new Puerta.clase.Basedb();
                basedb.ejecuta(sql, "condovive");

                MessageBox.Show("Desactivacion exitosa, Favor de volver a abrir la aplicacion", "Desactivado");

                Application.Exit();

            }

        }

        #endregion desactivacion_reactivacion


        #region botones_cambio_visual

        #region vincular_domicilios_boton

        public void btnVincularAzul()
        {
            btnVincular.BackColor = Color.FromArgb(30, 174, 234);
            btnVincular.FlatAppearance.BorderColor = Color.White;
            btnVincular.ForeColor = Color.White;
            btnVincular.Image = Puerta.Properties.Resources.Real_Estate_50px_White;

            // panel1 is the side marker bar; only its Y is changed, aligning it with the top of
            // the selected button while it stays in its column. The other two filled-style methods
            // do the same.
            panel1.Location = new Point(panel1.Location.X, btnVincular.Location.Y);
        }

        /// <summary>
        /// The outlined style reverses the colours of the filled one. It does not move panel1,
        /// because the filled call for the newly selected button does that.
        /// </summary>
        public void btnVincularBlanco()
        {
            btnVincular.BackColor = Color.White;
            btnVincular.FlatAppearance.BorderColor = Color.FromArgb(30, 174, 234);
            btnVincular.ForeColor = Color.FromArgb(30, 174, 234);
            btnVincular.Image = Puerta.Properties.Resources.Real_Estate_50px_Blue;
        }


        #endregion vincular_domicilios_boton


        #region desvincular_domicilios_boton
        public void btnDesvincularAzul()
        {
            btnDesvincular.BackColor = Color.FromArgb(30, 174, 234);
            btnDesvincular.FlatAppearance.BorderColor = Color.White;
            btnDesvincular.ForeColor = Color.White;
            btnDesvincular.Image = Puerta.Properties.Resources.Close_Window_50px_White;

            panel1.Location = new Point(panel1.Location.X, btnDesvincular.Location.Y);
        }

        public void btnDesvincularBlanco()
        {
            btnDesvincular.BackColor = Color.White;
            btnDesvincular.FlatAppearance.BorderColor = Color.FromArgb(30, 174, 234);
            btnDesvincular.ForeColor = Color.FromArgb(30, 174, 234);
            btnDesvincular.Image = Puerta.Properties.Resources.Close_Window_50px_Blue;
        }
        #endregion desvincular_domicilios_boton


        #region desactivar_condovive_boton
        public void btnDesactivarCondoviveAzul()
        {
            btnDesactivarCondovive.BackColor = Color.FromArgb(30, 174, 234);
            btnDesactivarCondovive.FlatAppearance.BorderColor = Color.White;
            btnDesactivarCondovive.ForeColor = Color.White;
            btnDesactivarCondovive.Image = Puerta.Properties.Resources.Denied_50px_White;

            panel1.Location = new Point(panel1.Location.X, btnDesactivarCondovive.Location.Y);
        }

        public void btnDesactivarCondoviveBlanco()
        {
            btnDesactivarCondovive.BackColor = Color.White;
            btnDesactivarCondovive.FlatAppearance.BorderColor = Color.FromArgb(30, 174, 234);
            btnDesactivarCondovive.ForeColor = Color.FromArgb(30, 174, 234);
            btnDesactivarCondovive.Image = Puerta.Properties.Resources.Denied_50px_Blue;
        }
        #endregion desactivar_condovive_boton


        #endregion botone_cambio_visual

        public void cargaHerramientas()
        {
            
            Puerta.clase.APIJSONcondovive api = new clase.APIJSONcondovive();

            // ValueMember and DisplayMember are set before DataSource, so binding picks up idcasa
            // as the value and direccion as the shown text.
            cmbBoxBelnevik.ValueMember = "idcasa";
            cmbBoxBelnevik.DisplayMember = "direccion";

            try
            {
                cmbBoxBelnevik.DataSource = api.getCasasPuertaKnoCondovive();
            }
            catch
            {
                MessageBox.Show("Favor de revisar tu conexion a internet", "Error");
                activo = false;
                // Returning here leaves the Condovive list and the grid as they were. Shown fires
                // only once, so a failure during a later reload sets activo but leaves the form
                // open.
                return;
            }
            
            List<Puerta.clase.CasaCondovive> casasCondovive = api.getCasasCondovivenoPuertaK();

            cmbBoxCondovive.ValueMember = "contrato";
            cmbBoxCondovive.DisplayMember = "name";
            cmbBoxCondovive.DataSource = casasCondovive;

            // Hiding the link button when either list is empty stops btnVincularDomicilios_Click
            // from being reached without a selection on both sides.
            if (cmbBoxBelnevik.Items.Count == 0 || cmbBoxCondovive.Items.Count == 0)
            {
                btnVincularDomicilios.Visible = false;
            }
            else
            {
                btnVincularDomicilios.Visible = true;
            }

            // Clearing the DataSource first makes the grid rebind from scratch, so its columns are
            // generated again from the new list.
            dgvDesvincular.DataSource = null;
            dgvDesvincular.DataSource = api.getCasasCondovivesiPuertaK();

            // The grid's trailing blank new row is counted in Rows, so a count of 1 means no links
            // exist. In that case the grid is emptied, so no columns are left to show. The third
            // column is hidden but keeps its values, and the click handler reads cells by column
            // name.
            if (dgvDesvincular.Rows.Count > 1)
            {
                dgvDesvincular.Columns[0].Width = 210;
                dgvDesvincular.Columns[1].Width = 210;
                dgvDesvincular.Columns[2].Visible = false;
            }
            else
            {
                dgvDesvincular.DataSource = null;
            }

        }

        #region vincular
        private void btnVincularDomicilios_Click(object sender, EventArgs e)
        {
            DialogResult vincular = MessageBox.Show("Seguro que desea vincular el domicilio " + cmbBoxBelnevik.Text + " de Belnevik con el domicilio " + cmbBoxCondovive.Text + " de Condovive?", "ATENCION", MessageBoxButtons.YesNo);
            if (vincular == DialogResult.Yes)
            {

                // The Condovive contract string has its quotes doubled and is quoted in the SQL.
                // The Belnevik idcasa is written unquoted, as the value selected in the list.
                string sql = "update casas set contratocondovive = '" + cmbBoxCondovive.SelectedValue.ToString().Replace("'", "''") + "' where idcasa = " + cmbBoxBelnevik.SelectedValue.ToString();


                Puerta.clase.Basedb basedb = new Puerta.clase.Basedb();
                basedb.ejecuta(sql, "condovive");

                MessageBox.Show("Vinculación exitosa", "Vinculado");

                

                // Reloading rebuilds both lists and the grid from the API, so the new link shows
                // in the unlink view.
                cargaHerramientas();


            }
        }

        #endregion vincular


        #region posiciones_herramientas

        public void posicionesHerramientasVincular()
        {
            // Each of these methods moves and resizes its panel into the content area to the right
            // of the navigation buttons. The designer leaves the panels as small boxes near the
            // right edge, so this has to run whenever a panel is shown.
            panelVincular.Size = new Size(471, 370);
            panelVincular.Location = new Point(201, 23);

            lblDomicilioCondovive.Location = new Point(88, 131);
            lblDomiciliosBelnevik.Location = new Point(88, 22);
            
            cmbBoxCondovive.Location = new Point(91, 163);
            cmbBoxBelnevik.Location = new Point(91, 54);
            
            btnVincularDomicilios.Location = new Point(91, 253);
        }


        public void posicionesHerramientasDesvincular()
        {
            panelDesvincular.Size = new Size(471, 370);
            panelDesvincular.Location = new Point(201, 23);

            dgvDesvincular.Location = new Point(2, 23);

        }

        public void posicionesHerramientasDesactivar()
        {
            panelDesactivar.Size = new Size(471, 370);
            panelDesactivar.Location = new Point(201, 23);

            btnDesactivar.Location = new Point(107, 166);

        }
        #endregion posiciones_herramientas


        #region desvincular

        private void dgvDesvincular_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            // A negative row index means the header was clicked, and the blank new row holds no
            // link, so nothing is unlinked.
            if (row >= 0 && !dgvDesvincular.Rows[row].IsNewRow)
            {
                // This reads the cells by the column names Belnevik and Condovive, so the grid's
                // data source must keep those names.
                DialogResult desvincular = MessageBox.Show("Seguro que desea desvincular el domicilio " + dgvDesvincular.Rows[row].Cells["Belnevik"].Value.ToString() + " de Belnevik con el domicilio " + dgvDesvincular.Rows[row].Cells["Condovive"].Value.ToString() + " de Condovive?", "ATENCION", MessageBoxButtons.YesNo);
                if (desvincular == DialogResult.Yes)
                {
                    // The match is on the contract value, not on the house id. Every casas row
                    // holding this contract has it cleared to an empty string.
                    string sql = "update casas set contratocondovive = '' where contratocondovive = '" + dgvDesvincular.Rows[row].Cells["contratocondovive"].Value.ToString().Replace("'", "''") + "'";


                    Puerta.clase.Basedb basedb = new Puerta.clase.Basedb();
                    basedb.ejecuta(sql, "condovive");

                    MessageBox.Show("Desvinculación exitosa", "Desvinculado");

                    cargaHerramientas();

                }
            }
        }

        #endregion desvincular

        private void FrmCondovive_Shown(object sender, EventArgs e)
        {
            // Closing is done in Shown rather than Load because activo is cleared by
            // cargaHerramientas during Load. The check runs after the form first appears.
            if (!activo)
            {
                this.Close();
            }
        }
    }
}
