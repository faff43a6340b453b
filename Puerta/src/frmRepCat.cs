/*
 * Shows one combo box whose label and contents depend on the mode number given to the constructor,
 * and lets the guard pick one item from it. Fixed lists (vehicle types, makes, visit reasons,
 * colors, devices) are loaded when the form loads. The name and address modes stay empty until
 * Enter is pressed in the box, which runs a search with the typed text and rebinds the results.
 * The key of the chosen row is kept in the public combo's Tag, which is updated after each search
 * and on each user pick, so a caller can read Tag and Text once the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Puerta
{
    public partial class FrmRepCat : Form
    {
        /// <summary>
        /// Mode number that picks both the label and data source in Load and the search run on
        /// Enter. With the parameterless constructor it stays 0, which matches no case, so the
        /// label keeps its designer text and the box stays empty.
        /// </summary>
        private int Tipo;
        public FrmRepCat()
        {
            InitializeComponent();
        }
        public FrmRepCat(int tipo)
        {
            InitializeComponent();
            this.Tipo = tipo;
        }

        private void FrmRepCat_Load(object sender, EventArgs e)
        {
            // Modes 1, 6, 7, 9 and 10 only change the label here; their lists are filled by the
            // search in dir_KeyPress.
            switch (this.Tipo)
            {
                case 1:
                    this.label10.Text = "Seleccionar domicilio";
                    break;
                case 2:
                    this.label10.Text = "Seleccionar Tipo de vehiculo";
                    Puerta.clase.conceptos objO2 = new Puerta.clase.conceptos();
                    DataTable dt2 = new DataTable();
                    dt2 = objO2.tipoAuto();
                    // ValueMember and DisplayMember are set before DataSource, so the table is
                    // attached with its idconcepto and concepto columns already chosen.
                    this.dir.ValueMember = "idconcepto";
                    this.dir.DisplayMember = "concepto";
                    this.dir.DataSource = dt2;
                    break;
                case 3:
                    this.label10.Text = "Seleccionar Marca de vehiculo";
                    Puerta.clase.conceptos objO3 = new Puerta.clase.conceptos();
                    DataTable dt3 = new DataTable();
                    dt3 = objO3.marcas();
                    this.dir.ValueMember = "idconcepto";
                    this.dir.DisplayMember = "concepto";
                    this.dir.DataSource = dt3;
                    break;
                case 4:
                    //Ir por motivo de visita a residente.
                    this.label10.Text = "Seleccionar Motivo de visita";
                    Puerta.clase.conceptos objO4 = new Puerta.clase.conceptos();
                    DataTable dt4 = new DataTable();
                    dt4 = objO4.motivosV();
                    this.dir.ValueMember = "idconcepto";
                    this.dir.DisplayMember = "concepto";
                    this.dir.DataSource = dt4;
                    break;
                case 5:
                    this.label10.Text = "Seleccionar Color de vehiculo";
                    // The box must have no DataSource before listaColor adds to Items, because
                    // WinForms rejects changes to Items on a data-bound combo; the colors are
                    // plain strings, not table rows.
                    this.dir.DataSource = null;
                    this.dir.ValueMember = "idconcepto";
                    this.dir.DisplayMember = "concepto";
                    listaColor();
                    break;
                case 6:
                    this.label10.Text = "Seleccionar nombre conductor";
                    break;
                case 7:
                    this.label10.Text = "Seleccionar nombre peaton";
                    break;
                case 8:
                    //Ir por motivo de visita a peatón.
                    this.label10.Text = "Seleccionar Motivo de visita";
                    Puerta.clase.conceptos objO5 = new Puerta.clase.conceptos();
                    DataTable dt5 = new DataTable();
                    dt5 = objO5.motivosP();
                    this.dir.ValueMember = "idconcepto";
                    this.dir.DisplayMember = "concepto";
                    this.dir.DataSource = dt5;
                    break;
                case 9:
                    this.label10.Text = "Seleccionar nombre conductor";
                    break;
                case 10:
                    this.label10.Text = "Seleccionar nombre trabajador";
                    break;
                case 11:
                    this.label10.Text = "Seleccionar Coto";
                    // Devices come from clsDispositivos.caseta and are keyed by iddispositivo and
                    // shown by nombre, not by the concept columns used above.
                    this.dir.DataSource = null;
                    Puerta.clase.clsDispositivos objAc = new Puerta.clase.clsDispositivos();
                    DataTable dtc = new DataTable();
                    dtc = objAc.caseta();
                    this.dir.ValueMember = "iddispositivo";
                    this.dir.DisplayMember = "nombre";
                    this.dir.DataSource = dtc;
                    break;
            }
        }

        /// <summary>
        /// Fills the box with a fixed list of 15 color names in display order. It appends, so
        /// calling it twice would duplicate them.
        /// </summary>
        private void listaColor()
        {
            this.dir.Items.Add("Sin color");
            this.dir.Items.Add("Blanco");
            this.dir.Items.Add("Negro");
            this.dir.Items.Add("Gris");
            this.dir.Items.Add("Plata");
            this.dir.Items.Add("Azul marino");
            this.dir.Items.Add("Azul agua");
            this.dir.Items.Add("Morado");
            this.dir.Items.Add("Café");
            this.dir.Items.Add("Rojo");
            this.dir.Items.Add("Naranja");
            this.dir.Items.Add("Dorado");
            this.dir.Items.Add("Amarillo");
            this.dir.Items.Add("Verde");
            this.dir.Items.Add("Rosa");
        }

        private void dir_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 13 is Enter; any other key only edits the text. Each search mode replaces
            // the box's whole list with the rows that match the typed text.
            if (e.KeyChar == 13)
            {
                // The search text is read before the old table is unbound, which can clear it.
                string texto = this.dir.Text;
                switch (this.Tipo)
                {
                    case 1:
                        // DataSource is cleared first because WinForms checks a new ValueMember
                        // against the table still bound, and setting idcasa while a table without
                        // that column is attached would throw.
                        this.dir.DataSource = null;
                        Puerta.clase.casas objCo = new Puerta.clase.casas();
                        DataTable dt = new DataTable();
                        dt = objCo.listado(texto);
                        this.dir.ValueMember = "idcasa";
                        this.dir.DisplayMember = "direccion";
                        this.dir.DataSource = dt;
                        break;
                    case 6:
                        this.dir.DataSource = null;
                        Puerta.clase.Conductor objC = new Puerta.clase.Conductor();
                        DataTable dtCon = new DataTable();
                        dtCon = objC.ltXnombre(texto, 0);
                        this.dir.ValueMember = "idconductor";
                        this.dir.DisplayMember = "conductor";
                        this.dir.DataSource = dtCon;
                        break;
                    case 7:
                        this.dir.DataSource = null;
                        Puerta.clase.peaton objP = new Puerta.clase.peaton(0);
                        DataTable dtPeaton = new DataTable();
                        dtPeaton = objP.ltXnombre(texto);
                        this.dir.ValueMember = "idpeaton";
                        this.dir.DisplayMember = "nombre";
                        this.dir.DataSource = dtPeaton;
                        break;
                    case 9:
                        //Nombre resi en dir.
                        this.dir.DataSource = null;
                        // Mode 9 searches residentes by name and binds idresidente and nombre.
                        Puerta.clase.residentes objR = new Puerta.clase.residentes(0);
                        DataTable dtr = new DataTable();
                        dtr = objR.ltXnombre(texto);
                        this.dir.ValueMember = "idresidente";
                        this.dir.DisplayMember = "nombre";
                        this.dir.DataSource = dtr;
                        break;
                    case 10:
                        this.dir.DataSource = null;
                        Puerta.clase.trabajadores objT = new Puerta.clase.trabajadores(0);
                        DataTable dtT = new DataTable();
                        dtT = objT.ltXnombre(texto);
                        this.dir.ValueMember = "idtrabajador";
                        this.dir.DisplayMember = "nombre";
                        this.dir.DataSource = dtT;
                        break;
                    // Modes 2 to 5, 8 and 11 run no search, so for them Enter only copies the
                    // current selection into Tag below.
                    case 11:
                        break;
                }
                // The new results' first row is the selection now.
                this.dir.Tag = this.dir.SelectedValue;
            }
        }

        /// <summary>
        /// Aceptar only closes the form. The selection is already in dir.Tag and dir.Text, so
        /// closing with the window's own close button leaves the same values.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dir_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on user picks, not on rebinding, so Tag holds
            // the key of the last item the guard chose, or of the first row of a new search.
            this.dir.Tag = this.dir.SelectedValue;
        }
    }
}
