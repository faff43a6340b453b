/*
 * Looks up a vehicle by plate and shows two grids: the homes it visited (ld) and its sanctions
 * (lr). placa_KeyPress runs the lookup when Enter is pressed, and sets the shared fields ve and
 * san. refresca and the two frmSancion entry points depend on those fields. limpea clears the
 * sanctions grid and hides the add button whenever the plate is being edited. ExcelDgv writes the
 * visible columns of the sanctions grid to a comma-separated file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using System.IO;

namespace Puerta
{
    public partial class frmSanciones : Form
    {
        /// <summary>
        /// Set by a successful Enter lookup in placa_KeyPress; agregarr_Click and lr_CellClick read
        /// its placa and idvehiculo.
        /// </summary>
        public Puerta.clase.vehiculo ve = null;
        /// <summary>
        /// Created in placa_KeyPress before the first refresca call, which queries it.
        /// </summary>
        public Puerta.clase.clsSanciones san = null;
        public frmSanciones()
        {
            InitializeComponent();
        }

        private void placa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on an empty box stops here, so the Substring(0,1) test below never runs on
            // empty text.
            if (e.KeyChar == '\r' & placa.Text.Length == 0)
                return;

            // Blocks every key except control keys, letters, digits, and a '*' typed as the first
            // character.
            if (!(char.IsControl(e.KeyChar)) & !(char.IsLetterOrDigit(e.KeyChar)) & !(e.KeyChar == '*' & placa.Text.Length == 0))
                e.Handled = true;

            // KeyPress fires before the key is added, so this clears the results as the third
            // character is being typed.
            if (placa.Text.Length == 2)
                limpea();

            if (e.KeyChar == 8)
                limpea();

            // A search needs more than three characters, or a leading '*'; for example "AB1" plus
            // Enter does nothing, but "*AB" plus Enter searches.
            if (e.KeyChar == '\r' && (placa.Text.Length > 3 || placa.Text.Substring(0,1)=="*"))
            {
                placa.Text = filtro.pl(placa.Text);
                ve = new Puerta.clase.vehiculo(placa.Text);
                // Only a positive idvehiculo fills the grids and shows the add button; otherwise
                // the previous grids stay cleared.
                if (ve.idvehiculo > 0)
                {
                    DataTable da = new DataTable();
                    DataTable dd = new DataTable();

                    san = new Puerta.clase.clsSanciones();
                    dd = ve.ltCasasVisitadas();
                    

                    // The data source is detached before the columns are rebuilt. With
                    // AutoGenerateColumns off, only idcasa (hidden) and direccion are shown.
                    ld.DataSource = null;
                    ld.AutoGenerateColumns = false;
                    ld.ColumnCount = 2;
                    ld.Columns[0].Name = "idcasa";
                    ld.Columns[0].DataPropertyName = "idcasa";
                    ld.Columns[0].Visible = false;
                    ld.Columns[1].HeaderText = "direccion";
                    ld.Columns[1].Name = "direccion";
                    ld.Columns[1].DataPropertyName = "direccion";
                    ld.Columns[1].Width = 280;
                    ld.DataSource = dd;

                    refresca();
                    agregarr.Visible = true;
                }
            }
        }

        private void frmSanciones_Load(object sender, EventArgs e)
        {
            placa.Text = "";
            limpea();
        }

        private void limpea()
        {
            agregarr.Visible = false;
            lr.DataSource = null;
        }

        private void agregarr_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt64(ve.idvehiculo) < 1) return;
            // Passes 0 as the id, whereas lr_CellClick passes the id of the clicked row.
            frmSancion fsan = new frmSancion(ve.placa, Convert.ToInt64(0));
            fsan.ShowDialog(this);
            // ShowDialog is modal, so the grid reloads only after the sanction form closes.
            refresca();
        }

        private void refresca()
        {
            DataTable da = new DataTable();
            // Needs ve and san set by a successful lookup in placa_KeyPress.
            da = san.bqSancionesXvehiculo(ve.idvehiculo);
            lr.DataSource = null;

            lr.AutoGenerateColumns = false;
            lr.ColumnCount = 7;
            lr.Columns[0].Name = "id";
            lr.Columns[0].DataPropertyName = "id";
            // The hidden id in column 0 is read by index in lr_CellClick and left out by ExcelDgv
            // because it is not visible.
            lr.Columns[0].Visible = false;

            lr.Columns[1].Name = "recado";
            lr.Columns[1].HeaderText = "Recado";
            lr.Columns[1].Width = 360;
            lr.Columns[1].DataPropertyName = "recado";

            lr.Columns[2].Name = "folio";
            lr.Columns[2].Width = 60;
            lr.Columns[2].HeaderText = "Folio";
            lr.Columns[2].DataPropertyName = "folio";

            lr.Columns[3].Name = "fi";
            lr.Columns[3].HeaderText = "Inicia";
            lr.Columns[3].Width = 80;
            lr.Columns[3].DataPropertyName = "fi";

            lr.Columns[4].Name = "ff";
            lr.Columns[4].Width = 80;
            lr.Columns[4].HeaderText = "Pago";
            lr.Columns[4].DataPropertyName = "ff";

            lr.Columns[5].Name = "ingresos";
            lr.Columns[5].Width = 60;
            lr.Columns[5].HeaderText = "Ingresos";
            lr.Columns[5].DataPropertyName = "ingresos";

            lr.Columns[6].Name = "tipo";
            lr.Columns[6].Width = 80;
            lr.Columns[6].HeaderText = "tipo";
            lr.Columns[6].DataPropertyName = "tipo";

            lr.DataSource = da;
        }

        private void lr_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int n = e.RowIndex;
            // Header clicks give RowIndex -1 and are ignored.
            if (e.RowIndex > -1)
            {
                // A row with no id value becomes "" through Convert.ToString and opens nothing.
                if (Convert.ToString(lr.Rows[e.RowIndex].Cells[0].Value) == "")
                    return;

                int id = Convert.ToInt32(lr.Rows[e.RowIndex].Cells[0].Value.ToString());
                if (id < 0)
                    return;
                frmSancion fsan = new frmSancion(ve.placa, Convert.ToInt64(id));
                fsan.ShowDialog(this);
                refresca();
            }
        }

        private void excel_Click(object sender, EventArgs e)
        {
           SaveFileDialog fichero = new SaveFileDialog();
            fichero.Filter = "Excel (*.csv)|*.csv";
            // The file is written only when the user confirms a name.
            if (fichero.ShowDialog() == DialogResult.OK)
            {
                ExcelDgv(lr, fichero.FileName);
            }
        }

        /// <summary>
        /// Writes a header line and then one line per row, both with only the visible columns in
        /// grid order, separated by commas; a value holding a comma, quote or line break is quoted.
        /// The hidden id column is left out.
        /// </summary>
        public void ExcelDgv(DataGridView dgv, string nombre)
        {
            StringBuilder sb = new StringBuilder();
            IEnumerable<DataGridViewColumn> columnas = dgv.Columns.Cast<DataGridViewColumn>();
            // i marks whether the current line already has a field, so commas go between fields
            // and never before the first one.
            int i = 0;
            for (int x = 0; x <= dgv.Columns.Count - 1; x++) // escribe el encabezado de la tabla
            {
                if (dgv.Columns[x].Visible)
                {
                    if (i == 0)
                    {
                        i = 1;
                        sb.Append(dgv.Columns[x].HeaderText);
                    }
                    else
                    {
                        sb.Append("," + dgv.Columns[x].HeaderText);
                    }
                }
            }
            sb.Append("\r\n");

            i = 0;
            // The loop stops at Rows.Count - 2; with three grid rows, only rows 0 and 1 are
            // written.
            for (int x = 0; x <= dgv.Rows.Count - 2; x++)  // escribe la tabla
            {
                for (int y = 0; y <= dgv.Columns.Count - 1; y++)
                {
                    if (dgv.Columns[y].Visible)
                    {
                        if (i == 0)
                        {
                            i = 1;
                            sb.Append(filtro.csv(dgv.Rows[x].Cells[y].Value.ToString()));
                        }
                        else
                        {
                            sb.Append("," + filtro.csv(dgv.Rows[x].Cells[y].Value.ToString()));
                        }

                    }
                }
                sb.Append("\r\n"); // Nueva linea
                // Reset so the next row starts without a leading comma.
                i = 0;
            }
            StreamWriter output;
            output = new StreamWriter(nombre ?? "");
            output.WriteLine(sb.ToString());
            output.Close();
            MessageBox.Show("Archivo de Excel creado , lo puedes encontrar en " + nombre ?? "");
        }
    }
}
