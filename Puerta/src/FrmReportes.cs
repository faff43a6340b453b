/*
 * Presents access reports in one grid. A menu item fetches a DataTable from Reportes or
 * clsReportesTardados, and some items first ask for a key through FrmRepCat, an InputBox or
 * FrmRepFechaHora. Selected lists then rewrite a status column or hide rows in place, and the grid
 * feeds three outputs: a CSV written by ExcelDgv, a landscape print preview, and a PDF built by
 * clsPdf. Printing is split between printDocument1_BeginPrint, which resets the shared row counter
 * and layout arrays, and printDocument1_PrintPage, which runs once per page and resumes from that
 * state. A cell click reads tipoRep and the stored rowIndex, then fills the side labels and photo
 * boxes through one of four muestra methods that look up people and photos in other classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Puerta.clase;

namespace Puerta
{
    /// <summary>
    /// Reports window. Each report handler clears the grid and queries the fi to ff range. It then
    /// binds the result, hides the leading id columns and upper-cases the headers. The four
    /// category menus only set tipoRep, which picks the detail panel a row click fills.
    /// </summary>
    public class FrmReportes : Form
    {
        /// <summary>
        /// Menu values: Visitante Vehicular 1, Visitante Peatonal 2, Peatonal Automatizado 3
        /// (trabajadoresToolStripMenuItem), Vehicular Automatizado 4 (residentesToolStripMenuItem).
        /// It stays 0 until one of them is clicked. Only lt_CellClick reads it.
        /// </summary>
        int tipoRep = 0;//1.- visitante, 2.- peatonal, 3.- trabajador, 4.- residente
        /// <summary>
        /// Start and end of the range that most report handlers pass to their query. Their Value is
        /// read only when a report runs, so changing a date does nothing until a menu item is
        /// clicked again. The Estaban Adentro items and the undated lists ignore both pickers.
        /// </summary>
        DateTimePicker fi;
        DateTimePicker ff;

        /// <summary>
        /// Per-column print layout, with index i belonging to lt.Columns[i]. It is filled on the
        /// first page of a run and cleared in printDocument1_BeginPrint.
        /// </summary>
        ArrayList arrColumnLefts = new ArrayList();
        /// <summary>
        /// Both lists hold boxed ints, which printDocument1_PrintPage reads back with (int) casts.
        /// arrColumnLefts keeps each column's x position and this list keeps its printed width.
        /// </summary>
        ArrayList arrColumnWidths = new ArrayList();

        /// <summary>
        /// Text layout for every header and cell string drawn by printDocument1_PrintPage. It is
        /// rebuilt in printDocument1_BeginPrint, so PrintPage relies on BeginPrint having run first
        /// in the same run.
        /// </summary>
        StringFormat strFormat;
        /// <summary>
        /// Height of the row being printed. It is recomputed from the grid row on each pass of the
        /// row loop; BeginPrint only resets it to 0.
        /// </summary>
        int iCellHeight = 0;
        /// <summary>
        /// Sum of the on-screen widths of the grid columns. BeginPrint sets it, and PrintPage uses
        /// it as the divisor when scaling columns to the page. When the grid has no columns it
        /// stays 0, and the measuring loop then has no column to divide for.
        /// </summary>
        int iTotalWidth = 0;
        /// <summary>
        /// Index of the next grid row to print. It is carried from one PrintPage call to the next.
        /// </summary>
        int iRow = 0;
        /// <summary>
        /// bFirstPage means the column layout still has to be measured. bNewPage means the header
        /// band is due before the next row.
        /// </summary>
        bool bFirstPage = false;
        bool bNewPage = false;
        /// <summary>
        /// Kept across pages. Later pages skip the measuring loop and so draw a header band of the
        /// same height as the first page.
        /// </summary>
        int iHeaderHeight = 0;
        /// <summary>
        /// Row last clicked in lt, read by the muestra methods.
        /// </summary>
        int rowIndex;
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem visitanteVehicularToolStripMenuItem;
        private ToolStripMenuItem visitantePeatonalToolStripMenuItem;
        private ToolStripMenuItem trabajadoresToolStripMenuItem;
        private ToolStripMenuItem residentesToolStripMenuItem;
        private ToolStripMenuItem totalesToolStripMenuItem;
        private ToolStripMenuItem flujoToolStripMenuItem;
        private ToolStripMenuItem estanAdentroToolStripMenuItem;
        private ToolStripMenuItem totalCasaToolStripMenuItem;
        private ToolStripMenuItem flujoCasaToolStripMenuItem;
        private ToolStripMenuItem totalAutoToolStripMenuItem;
        private ToolStripMenuItem flujoAutoToolStripMenuItem;
        private ToolStripMenuItem flujoTipoToolStripMenuItem;
        private ToolStripMenuItem flujoMarcaToolStripMenuItem;
        private ToolStripMenuItem flujoCategoriaToolStripMenuItem;
        private ToolStripMenuItem flujoColorToolStripMenuItem;
        private ToolStripMenuItem flujoNombreToolStripMenuItem;
        private ToolStripMenuItem mensagesDeResidentesToolStripMenuItem;
        private ToolStripMenuItem boletinadoToolStripMenuItem;
        private ToolStripMenuItem visitantesAutorizadosToolStripMenuItem;
        private ToolStripMenuItem ingresosAutorizadosToolStripMenuItem;
        private ToolStripMenuItem logToolStripMenuItem;
        private ToolStripMenuItem flujo2ToolStripMenuItem;
        private ToolStripMenuItem totalesToolStripMenuItem1;
        private ToolStripMenuItem flujoToolStripMenuItem1;
        private ToolStripMenuItem flijo2ToolStripMenuItem;
        private ToolStripMenuItem estanAdentroToolStripMenuItem1;
        private ToolStripMenuItem totalCasaToolStripMenuItem1;
        private ToolStripMenuItem flujoCasaToolStripMenuItem1;
        private ToolStripMenuItem totalPeatonToolStripMenuItem;
        private ToolStripMenuItem flujoPeatonToolStripMenuItem;
        private ToolStripMenuItem flujoCategoriaToolStripMenuItem1;
        private ToolStripMenuItem boletinadoToolStripMenuItem1;
        private ToolStripMenuItem peatonAutorizadoToolStripMenuItem;
        private ToolStripMenuItem ingresoAutorizadoToolStripMenuItem;
        private ToolStripMenuItem totalesToolStripMenuItem2;
        private ToolStripMenuItem flujoToolStripMenuItem2;
        private ToolStripMenuItem estanAdentroToolStripMenuItem2;
        private ToolStripMenuItem totalCasaToolStripMenuItem2;
        private ToolStripMenuItem flujoCasaToolStripMenuItem2;
        private ToolStripMenuItem flujoNombreToolStripMenuItem1;
        private ToolStripMenuItem listaDeTrabajadoresToolStripMenuItem;
        private ToolStripMenuItem trabajadorFrecuenteToolStripMenuItem;
        private ToolStripMenuItem altasATrabajadorToolStripMenuItem;
        private ToolStripMenuItem sinIngresoToolStripMenuItem;
        private ToolStripMenuItem totalesToolStripMenuItem3;
        private ToolStripMenuItem flujoToolStripMenuItem3;
        private ToolStripMenuItem flujoPorAutoToolStripMenuItem;
        private ToolStripMenuItem totalCasaToolStripMenuItem3;
        private ToolStripMenuItem flujoCasaToolStripMenuItem3;
        private ToolStripMenuItem flujoPlacaToolStripMenuItem;
        private ToolStripMenuItem flujoNombreToolStripMenuItem2;
        private ToolStripMenuItem listaDeResidentesToolStripMenuItem;
        private ToolStripMenuItem residentesConTagToolStripMenuItem;
        private ToolStripMenuItem altaResidentesToolStripMenuItem;
        private ToolStripMenuItem residenteSinIngresoToolStripMenuItem;
        private Label titulo;
        private Label label1;
        private Label label2;
        private PictureBox imprime;
        private PictureBox excel;
        private PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private ToolStripMenuItem flujoPorCotoToolStripMenuItem;
        private ToolStripMenuItem flujoPorCotoToolStripMenuItem1;
        private ToolStripMenuItem flujoPorTagToolStripMenuItem;
        private ToolStripMenuItem flujoPorTagToolStripMenuItem1;
        private ToolStripMenuItem cerrarToolStripMenuItem;
        private Label nombre;
        private Label motivo;
        private Label domicilio;
        private PictureBox fcreden;
        private PictureBox fconductor;
        private ToolStripMenuItem cambiosDeVigenciaToolStripMenuItem;
        private ToolStripMenuItem flujoConGafeteToolStripMenuItem;
        private ToolStripMenuItem flujoBotonerasToolStripMenuItem;
        private ToolStripMenuItem totalBotonerasToolStripMenuItem;
        private ToolStripMenuItem usoGuardiasToolStripMenuItem;
        private ToolStripMenuItem flujoEntradaSalidaToolStripMenuItem;
        private ToolStripMenuItem flujoEntradaSalidaToolStripMenuItem1;
        private ToolStripMenuItem tagsInexistentesToolStripMenuItem;
        private ToolStripMenuItem flujoPorCotoToolStripMenuItem2;
        private ToolStripMenuItem estabanAdentroToolStripMenuItem;
        private ToolStripMenuItem estabanAdentroToolStripMenuItem1;
        private ToolStripMenuItem estabanAdentroToolStripMenuItem2;
        private ToolStripMenuItem estabanAdentroToolStripMenuItem3;
        private ToolStripMenuItem variosToolStripMenuItem;
        private ToolStripMenuItem sancionTotalToolStripMenuItem;
        private ToolStripMenuItem sancionEstatusToolStripMenuItem;
        private ToolStripMenuItem sancionCanceladaToolStripMenuItem;
        private ToolStripMenuItem sancionPagadoToolStripMenuItem;
        private ToolStripMenuItem logToolStripMenuItem1;
        private ToolStripMenuItem usoUsuariosToolStripMenuItem;
        private ToolStripMenuItem instruccionesDeDomiciliosToolStripMenuItem;
        private ToolStripMenuItem cambioEstatusTagsToolStripMenuItem;
        /// <summary>
        /// The single grid every report binds to. ExcelDgv, the print handlers and picBoxPdf_Click
        /// all read it rather than the DataTable, so they show the upper-cased headers and any cell
        /// values rewritten after binding.
        /// </summary>
        private DataGridView lt;
        private PictureBox picBoxPdf;


        /// <summary>
        /// Only builds the controls. tipoRep starts at 0, BeginPrint sets up the print state, and
        /// FrmReportes_Load applies the permission check and the final window size.
        /// </summary>
        public FrmReportes()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This item carries the menu text "Flujo Entrada/Salida". flujo2ToolStripMenuItem carries
        /// "Flujo".
        /// </summary>
        private void flujoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every report handler follows this shape. Hiding is skipped when the query returns no
            // rows, so an empty result keeps its id columns visible.
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            // fi.Value and ff.Value are full DateTime values. They carry a time of day as well as
            // the date, even though the Short format shows only the date.
            dtt = r.ltVisitaV(fi.Value, ff.Value);
            // Setting DataSource makes the grid generate one column per DataTable column, in table
            // order. The index-based hiding below relies on that order.
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                // These columns are hidden, not removed. muestravv reads cells 0 to 3 as idcasa,
                // idvisita, idconductor and idalta, so vehicle visitor queries must keep those ids
                // as their first four columns. Pedestrian and automated reports hide three.
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            // Runs even on an empty result, so a zero-row table still gets upper-case headers;
            // only the hiding above depends on rows.
            encabAmayuscula();
        }

        /// <summary>
        /// Shown as "Están Adentro" under Visitante Vehicular. It queries clsReportesTardados
        /// instead of Reportes. The date range, the four hidden id columns and the header step
        /// match the other vehicle visitor reports.
        /// </summary>
        private void estanAdentroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVAdetro(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// Only HeaderText changes. Each column's Name stays the DataTable column name, so lookups
        /// such as Cells["conductor"] and Cells["Destino"] in the muestra methods keep working. CSV
        /// export and printing read HeaderText and so show the upper-case text. This must run after
        /// binding, because the grid creates its columns when DataSource is set.
        /// </summary>
        private void encabAmayuscula()
        {
            // String.ToUpper follows the current culture. A second call changes nothing, because
            // an upper-case header maps to itself. Example: "Destino" becomes "DESTINO" on the
            // first call and stays so on the next.
            for (int i = 0; i < lt.Columns.Count; i++) lt.Columns[i].HeaderText = lt.Columns[i].HeaderText.ToUpper(); 
        }

        /// <summary>
        /// "Totales" under Visitante Vehicular, bound from ltVisitaVTotal over the picker range.
        /// With rows, the four leading id columns that muestravv reads by index leave the view but
        /// stay in the data.
        /// </summary>
        private void totalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVTotal(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// This item carries the menu text "Flujo"; the "Flujo Entrada/Salida" item calls ltVisitaV
        /// instead.
        /// </summary>
        private void flujo2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujo(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// Picking a category only sets the title and tipoRep, and the grid keeps the previous
        /// report. A row click on that report now runs the new category's detail method, which may
        /// look for column names the report lacks.
        /// </summary>
        private void visitanteVehicularToolStripMenuItem_Click(object sender, EventArgs e)
        {
            titulo.Text = "Visitante vehicular";
            tipoRep = 1;
        }

        /// <summary>
        /// "Total Destino" under Visitante Vehicular: ltVisitaVTotalCasa over the picker range,
        /// with the usual four hidden leading columns.
        /// </summary>
        private void totalCasaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVTotalCasa(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Total Auto" under Visitante Vehicular: ltVisitaVTotalAuto over the picker range. It is
        /// the only report whose header upper-casing depends on the result having rows.
        /// </summary>
        private void totalAutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVTotalAuto(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
                // Here encabAmayuscula sits inside the row check, so an empty result keeps its
                // headers as returned.
                encabAmayuscula();
            }
        }

        /// <summary>
        /// "Flujo Destino" under Visitante Vehicular. The pedestrian, Peatonal Automatizado and
        /// Vehicular Automatizado "Flujo Destino" items also open the picker with code 1, and each
        /// passes the chosen value to its own query.
        /// </summary>
        private void flujoCasaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            // FrmRepCat is shown modally and read after it closes; its dir list supplies the key
            // passed to the query. The grid was cleared first, so cancelling leaves it empty.
            FrmRepCat ss = new FrmRepCat(1);
            // Passing this as owner keeps the picker in front of the reports window until it
            // closes, and the handler waits here until then.
            ss.ShowDialog(this);
            // No selected value, or a value of -1, ends the handler with the grid empty and no
            // headers changed.
            if (ss.dir.SelectedValue == null) return;
            // Convert.ToInt64 takes a boxed integer or a numeric string. Any other SelectedValue
            // throws out of the handler, and the grid stays cleared.
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            // The picked key is the third argument, and the pickers still bound the date range.
            // Example: choosing an entry whose value is 25 runs ltVisitaVFlujoCasa with the start
            // date, the end date and 25.
            dtt = r.ltVisitaVFlujoCasa(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Auto (Placa)" under Visitante Vehicular. It asks for a plate and passes it
        /// through filtro.pl. If text remains, it binds ltVisitaVFlujoAuto for that plate over the
        /// date range.
        /// </summary>
        private void flujoAutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Microsoft.VisualBasic InputBox returns an empty string on Cancel. If filtro.pl
            // leaves nothing, the query is skipped and the grid stays empty.
            string placa = Microsoft.VisualBasic.Interaction.InputBox("Teclear PLACA", "Placa", "");
            placa = filtro.pl(placa);
            // The picker-based handlers clear the grid first. Here the grid is cleared only after
            // the prompt closes, so the previous report stays visible while the plate is typed.
            lt.DataSource = null;
            if (placa != "")
            {
                Reportes r = new Reportes();
                DataTable dtt = new DataTable();
                dtt = r.ltVisitaVFlujoAuto(fi.Value, ff.Value, placa);
                lt.DataSource = dtt;
                if (dtt.Rows.Count > 0)
                {
                    lt.Columns[0].Visible = false;
                    lt.Columns[1].Visible = false;
                    lt.Columns[2].Visible = false;
                    lt.Columns[3].Visible = false;
                }
            }
            // Also runs when no plate remains. With DataSource null the grid has no generated
            // columns, and the loop has nothing to change.
            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Tipo" under Visitante Vehicular: picker code 2. The chosen value goes to
        /// ltVisitaVFlujoTipoVeh together with the range.
        /// </summary>
        private void flujoTipoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(2);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoTipoVeh(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Marca" under Visitante Vehicular: picker code 3. The chosen value goes to
        /// ltVisitaVFlujoMarcaVeh.
        /// </summary>
        private void flujoMarcaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(3);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoMarcaVeh(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Motivo" under Visitante Vehicular: picker code 4 and ltVisitaVFlujoMotivo. The
        /// pedestrian "Flujo Motivo" item opens the picker with code 8 instead.
        /// </summary>
        private void flujoCategoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(4);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoMotivo(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Color" under Visitante Vehicular: picker code 5 and ltVisitaVFlujoColor. It is
        /// the only picker handler keyed by list position rather than by value.
        /// </summary>
        private void flujoColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(5);
            ss.ShowDialog(this);
            if (ss.dir.SelectedIndex < -1) return;
            // This picker passes the list position (SelectedIndex), not SelectedValue as the
            // others do. The number handed to ltVisitaVFlujoColor therefore follows the order in
            // which FrmRepCat(5) lists its entries; -1 is the no-selection index.
            long x = Convert.ToInt64(ss.dir.SelectedIndex);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoColor(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Nombre Conductor" under Visitante Vehicular: picker code 6. The chosen value goes
        /// to ltVisitaVFlujoConductor.
        /// </summary>
        private void flujoNombreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(6);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoConductor(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo" under Visitante Peatonal, bound from ltVisitaVFlujop. Pedestrian results hide
        /// three leading columns rather than four, and muestravp reads only cells 0 and 1 of them
        /// by index.
        /// </summary>
        private void flujoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujop(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Totales" under Visitante Peatonal: ltVisitaVTotalP over the range, with three leading
        /// columns hidden.
        /// </summary>
        private void totalesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVTotalP(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// This is the pedestrian "Flujo Entrada/Salida" item.
        /// </summary>
        private void flijo2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaP(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Están Adentro" under Visitante Peatonal. Like the vehicle version it uses
        /// clsReportesTardados, here with ltVisitaPAdetro and three hidden columns.
        /// </summary>
        private void estanAdentroToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPAdetro(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Total Destino" under Visitante Peatonal: ltVisitaPTotalCasa over the range, with three
        /// hidden columns.
        /// </summary>
        private void totalCasaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPTotalCasa(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Destino" under Visitante Peatonal. It shares picker code 1 with the other
        /// destination flows and passes the value to ltVisitaPFlujoCasa.
        /// </summary>
        private void flujoCasaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(1);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPFlujoCasa(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Total Peatón" under Visitante Peatonal: ltVisitaPTotalNombre over the range, with three
        /// hidden columns.
        /// </summary>
        private void totalPeatonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPTotalNombre(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Motivo" under Visitante Peatonal: picker code 8. The chosen value goes to
        /// ltVisitaPFlujoMotivo.
        /// </summary>
        private void flujoCategoriaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(8);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPFlujoMotivo(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Peatón" under Visitante Peatonal: picker code 7. The chosen value goes to
        /// ltVisitaPFlujoNombre.
        /// </summary>
        private void flujoPeatonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(7);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPFlujoNombre(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Totales" under Vehicular Automatizado, whose handlers call the ltResidente queries. It
        /// binds ltResidenteTotal over the range with three hidden columns.
        /// </summary>
        private void totalesToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteTotal(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Totales" under Peatonal Automatizado, whose handlers call the ltTrabajador queries. It
        /// binds ltTrabajadorTotal over the range with three hidden columns.
        /// </summary>
        private void totalesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorTotal(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo" under Vehicular Automatizado: ltResidenteFlujo over the range, with three hidden
        /// columns.
        /// </summary>
        private void flujoToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteFlujo(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// Sets tipoRep to 2, so later row clicks go to muestravp. That method needs "nombre" and
        /// "Destino" columns in whatever report is bound at the time.
        /// </summary>
        private void visitantePeatonalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            titulo.Text = "Visitante peatonal";
            tipoRep = 2;
        }

        /// <summary>
        /// "Flujo Auto (Placa)" under Vehicular Automatizado. It uses the same prompt and filtro.pl
        /// step as the visitor version, binds ltResidenteFlujoAuto and hides three columns.
        /// </summary>
        private void flujoPorAutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string placa = Microsoft.VisualBasic.Interaction.InputBox("Teclear PLACA", "Placa", "");
            placa = filtro.pl(placa);
            lt.DataSource = null;
            if (placa != "")
            {
                Reportes r = new Reportes();
                DataTable dtt = new DataTable();
                dtt = r.ltResidenteFlujoAuto(fi.Value, ff.Value, placa);
                lt.DataSource = dtt;
                if (dtt.Rows.Count > 0)
                {
                    lt.Columns[0].Visible = false;
                    lt.Columns[1].Visible = false;
                    lt.Columns[2].Visible = false;
                }
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Total Destino" under Vehicular Automatizado: ltResidenteTotalCasa over the range.
        /// </summary>
        private void totalCasaToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteTotalCasa(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Destino" under Vehicular Automatizado: picker code 1. The chosen value goes to
        /// ltResidenteFlujoCasa.
        /// </summary>
        private void flujoCasaToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(1);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteFlujoCasa(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Nombre" under Vehicular Automatizado: picker code 9. The chosen value goes to
        /// ltResidenteFlujoNombre.
        /// </summary>
        private void flujoNombreToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(9);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteFlujoNombre(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();

        }

        /// <summary>
        /// "Lista de Conductores" under Vehicular Automatizado. ltResidentes takes no dates, so the
        /// pickers have no effect. Before the headers are upper-cased, column 10 is hidden and
        /// column 9 is rewritten.
        /// </summary>
        private void listaDeResidentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidentes();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                // Column 10 is hidden before the loop. The loop reads the DataTable rather than
                // the grid, so the hidden column's values are still used.
                lt.Columns[10].Visible = false;
                // Column 9 is rewritten from hidden column 10. When column 10 is "NO", column 9
                // becomes "NO". Otherwise "mal uso", "extravio" and "NO" in column 9 become "NO",
                // "Si" is kept, and any other text is left untouched. Matching is exact and
                // case-sensitive. Example: column 9 "extravio" with column 10 "SI" ends up as
                // "NO". The edits go into the bound DataTable, so the grid, the CSV and the
                // printout all show the rewritten text. The table needs at least 11 columns.
                for (int x = 0; x < dtt.Rows.Count; x++)
                {
                    // A DBNull in column 10 reads as an empty string here. That row takes the else
                    // branch, and column 9 is judged on its own text.
                    if (dtt.Rows[x][10].ToString() == "NO")
                    {
                        dtt.Rows[x][9] = "NO";
                    }
                    else
                    {
                        if (dtt.Rows[x][9].ToString() == "Si")
                        {
                            dtt.Rows[x][9] = "Si";
                        }
                        else
                            if (dtt.Rows[x][9].ToString() == "mal uso") dtt.Rows[x][9] = "NO";
                        else
                            if (dtt.Rows[x][9].ToString() == "extravio") dtt.Rows[x][9] = "NO";
                        else
                            if (dtt.Rows[x][9].ToString() == "NO") dtt.Rows[x][9] = "NO";
                    }
                }
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Conductores con Tag" under Vehicular Automatizado: ltResidentesTag, with no date range.
        /// Its status columns sit one place to the right of Lista de Conductores, so column 10 is
        /// rewritten from hidden column 11.
        /// </summary>
        private void residentesConTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidentesTag();
            lt.DataSource = dtt;
            // This guard tests the column count, not the row count. Hiding and rewriting therefore
            // also run on an empty result, as long as the table has at least 11 columns.
            if (dtt.Columns.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[11].Visible = false;
                // Example: column 10 "Si" with column 11 "NO" becomes "NO", because column 11 is
                // tested first. With column 11 "SI" it stays "Si".
                for (int x = 0; x < dtt.Rows.Count; x++)
                {
                    if (dtt.Rows[x][11].ToString() == "NO")
                    {
                        dtt.Rows[x][10] = "NO";
                    }
                    else
                    {
                        if (dtt.Rows[x][10].ToString() == "Si")
                        {
                            dtt.Rows[x][10] = "Si";
                        }
                        else
                            if (dtt.Rows[x][10].ToString() == "mal uso") dtt.Rows[x][10] = "NO";
                        else
                            if (dtt.Rows[x][10].ToString() == "extravio") dtt.Rows[x][10] = "NO";
                        else
                            if (dtt.Rows[x][10].ToString() == "NO") dtt.Rows[x][10] = "NO";
                    }
                }
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Alta Conductores" under Vehicular Automatizado: ltResidentesAlta over the range. It
        /// then hides column 10 and rewrites column 9 the same way as Lista de Conductores.
        /// </summary>
        private void altaResidentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidentesAlta(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[10].Visible = false;
                // Example: column 9 "mal uso" with an empty column 10 becomes "NO". Column 9 "Si"
                // with column 10 "NO" also ends as "NO".
                for (int x = 0; x < dtt.Rows.Count; x++)
                {
                    if (dtt.Rows[x][10].ToString() == "NO")
                    {
                        dtt.Rows[x][9] = "NO";
                    }
                    else
                    {
                        if (dtt.Rows[x][9].ToString() == "Si")
                        {
                            dtt.Rows[x][9] = "Si";
                        }
                        else
                            if (dtt.Rows[x][9].ToString() == "mal uso") dtt.Rows[x][9] = "NO";
                        else
                            if (dtt.Rows[x][9].ToString() == "extravio") dtt.Rows[x][9] = "NO";
                        else
                            if (dtt.Rows[x][9].ToString() == "NO") dtt.Rows[x][9] = "NO";
                    }
                }
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Conductores sin Ingreso" under Vehicular Automatizado: ltResidentesTag0i, which takes
        /// no dates. Only the three leading columns are hidden.
        /// </summary>
        private void residenteSinIngresoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidentesTag0i();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// residentesToolStripMenuItem is the "Vehicular Automatizado" menu; value 4 routes row
        /// clicks to muestraResid.
        /// </summary>
        private void residentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            titulo.Text = "Vehicular  automatizado";
            tipoRep = 4;
        }

        /// <summary>
        /// Exports whatever the grid currently shows. After a cancelled picker the grid has no
        /// columns, and the file holds only line breaks.
        /// </summary>
        private void excel_Click_1(object sender, EventArgs e)
        {

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The filter only limits the dialog's listing and the extension it adds. ExcelDgv
            // receives the returned FileName unchanged.
            saveFileDialog1.Filter = "Excel (*.csv)|*.csv";
            // Shown without an owner. Any result other than OK, such as Cancel, leaves the grid
            // and the disk untouched.
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ExcelDgv(lt, saveFileDialog1.FileName);
            }
        }
        /// <summary>
        /// Reads the grid, not the DataTable. It writes a header line with the HeaderText of
        /// visible columns, then one line per grid row with the same columns. Fields are separated
        /// by commas and lines by CRLF; a value holding a comma, quote or line break is quoted.
        /// Only column visibility filters the output; row visibility is not checked. Example:
        /// visible columns NOMBRE and DESTINO with one data row give
        /// "NOMBRE,DESTINO\r\nvalue1,value2\r\n".
        /// </summary>
        public void ExcelDgv(DataGridView dgv, string nombre)
        {
            StringBuilder sb = new StringBuilder();

            IEnumerable<DataGridViewColumn> cols = dgv.Columns.Cast<DataGridViewColumn>();
            // t marks whether a field has already been written on the current line, so only later
            // fields get a leading comma.
            int t = 0;
            // Header pass. It applies the same Visible test as the data pass, so header names and
            // row fields stay aligned column for column.
            for (int i = 0; i < dgv.Columns.Count; i++)
                if (dgv.Columns[i].Visible)
                {
                    if (t == 0)
                    {
                        t = 1;
                        sb.Append(dgv.Columns[i].HeaderText);
                    }
                    else
                    {
                        sb.Append("," + dgv.Columns[i].HeaderText);
                    }
                }
            sb.Append("\r\n");
            t = 0;      //columnas
            // Count - 1 leaves out the last grid row, the empty new-row entry the grid shows when
            // adding rows is allowed. Example: a 5-row table shows 6 grid rows, and rows 0 to 4
            // are written.
            for (int j = 0; j < dgv.Rows.Count - 1; j++)
            {
                // Data pass, one grid row per line. Example: with columns 0 to 3 hidden and
                // columns 4 and 5 visible, each line holds exactly two fields.
                for (int x = 0; x < dgv.Columns.Count; x++)
                    if (dgv.Columns[x].Visible)
                    {
                        if (t == 0)
                        {
                            t = 1;
                            // A DBNull from the table is written as an empty field. A null Value
                            // throws and ends the export before the file is opened.
                            sb.Append(filtro.csv(dgv.Rows[j].Cells[x].Value.ToString()));
                        }
                        else
                            sb.Append("," + filtro.csv(dgv.Rows[j].Cells[x].Value.ToString()));
                    }
                sb.Append("\r\n");
                t = 0;
            }

            // The file is created or overwritten, not appended to, using the StreamWriter default
            // UTF-8 encoding.
            StreamWriter sw = new StreamWriter(nombre ?? "");
            // WriteLine adds one more line break after the last row's CRLF, so the file ends with
            // an empty line.
            sw.WriteLine(sb.ToString());
            // Close flushes the buffered text and releases the file before the confirmation
            // message appears.
            sw.Close();
            MessageBox.Show("Archivo de Excel creado , lo puedes encontrar en " + nombre ?? "");
        }

        /// <summary>
        /// "Boletinado" under Visitante Vehicular. ltVisitaVBoletinados takes no dates, so the
        /// result is the same whatever the pickers show.
        /// </summary>
        private void boletinadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVBoletinados();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Visitantes Preautorizados" under Visitante Vehicular: ltVisitaVAutorizados, which also
        /// ignores the pickers.
        /// </summary>
        private void visitantesAutorizadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVAutorizados();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Log" under Visitante Vehicular, hidden in the designer. It makes the same two-argument
        /// ltLog call as the Varios "Log" item.
        /// </summary>
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltLog(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Ingresos Preautorizados" under Visitante Vehicular: ltVisitaVFlujoAutorizado over the
        /// range, with four hidden columns.
        /// </summary>
        private void ingresosAutorizadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoAutorizado(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Mensajes de Residentes" under Visitante Vehicular, hidden in the designer. It makes the
        /// same ltRecados call as the Varios "Instrucciones de Destinos" item.
        /// </summary>
        private void mensagesDeResidentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltRecados(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Boletinado" under Visitante Peatonal: ltPeatonBoletinado, with no dates and three
        /// hidden columns.
        /// </summary>
        private void boletinadoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltPeatonBoletinado();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Peatón Preautorizado" under Visitante Peatonal: ltVisitaPAutorizados, with no dates.
        /// Only two leading columns are hidden here, one fewer than in the other pedestrian
        /// reports.
        /// </summary>
        private void peatonAutorizadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPAutorizados();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Ingreso Preautorizado" under Visitante Peatonal: ltVisitaPFlujoAutorizado over the
        /// range, with three hidden columns.
        /// </summary>
        private void ingresoAutorizadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPFlujoAutorizado(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo" under Peatonal Automatizado: ltTrabajadorFlujo over the range, with three hidden
        /// columns.
        /// </summary>
        private void flujoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorFlujo(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Placa" under Vehicular Automatizado, hidden in the designer. After the plate
        /// prompt and the filtro.pl step, it binds ltResidenteFlujoPlaca.
        /// </summary>
        private void flujoPlacaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string placa = Microsoft.VisualBasic.Interaction.InputBox("Teclear PLACA", "Placa", "");
            placa = filtro.pl(placa);
            lt.DataSource = null;
            if (placa != "")
            {
                Reportes r = new Reportes();
                DataTable dtt = new DataTable();
                dtt = r.ltResidenteFlujoPlaca(fi.Value, ff.Value, placa);
                lt.DataSource = dtt;
                if (dtt.Rows.Count > 0)
                {
                    lt.Columns[0].Visible = false;
                    lt.Columns[1].Visible = false;
                    lt.Columns[2].Visible = false;
                }
            }
            encabAmayuscula();
            }

        /// <summary>
        /// "Están Adentro" under Peatonal Automatizado. It binds
        /// clsReportesTardados.ltTrabajadorAdetro, then thins the result by hiding grid rows.
        /// </summary>
        private void estanAdentroToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            // The locals fi and ff hide the date pickers of the same names in this method. The
            // start passed is one day before now, whatever the start picker holds.
            DateTime fi = DateTime.Now.AddDays(-1);
            DateTime ff = DateTime.Now.AddDays(+1);
            // The end comes from the end picker through this.ff.
            dtt = r.ltTrabajadorAdetro(fi, this.ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }
            // Headers are upper-cased before the row filter. The filter reads cells by index, so
            // header text plays no part in it.
            encabAmayuscula();
            // Post-filter on the bound rows, where ids holds the cell 1 id of the previous row. A
            // row whose id matches the row just above is hidden. The first row of each run of ids
            // is hidden unless cell 6 reads exactly "ENTRO". Only adjacent repeats are caught, so
            // the result depends on rows arriving grouped by that id. Example: ids 5, 5, 8 with
            // cell 6 "ENTRO", "ENTRO", "SALIO" leave only the first row shown.
            string ids = "";
            // Stops one short of Rows.Count, skipping the empty new-row entry at the end of the
            // grid.
            for (int x = 0; x < lt.Rows.Count - 1; x++)
            {
                // An exception on a row, such as from a null cell, leaves that row's visibility as
                // it was and skips updating ids for it.
                try
                {
                    if (lt.Rows[x].Cells[1].Value.ToString() == ids)
                    {
                        // Hiding affects display only; the row stays in the bound DataTable.
                        lt.Rows[x].Visible = false;
                    }
                    else
                    {
                        if (lt.Rows[x].Cells[6].Value.ToString() != "ENTRO") lt.Rows[x].Visible = false;
                    }
                    // Updated for hidden and shown rows alike, so each row in a run of equal ids
                    // is compared with the row just above it.
                    ids = lt.Rows[x].Cells[1].Value.ToString();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// "Total Destino" under Peatonal Automatizado: ltTrabajadorTotalCasa over the range.
        /// </summary>
        private void totalCasaToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorTotalCasa(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Destino" under Peatonal Automatizado: picker code 1. The chosen value goes to
        /// ltTrabajadorFlujoCasa.
        /// </summary>
        private void flujoCasaToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(1);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorFlujoCasa(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Peatón Nombre" under Peatonal Automatizado: picker code 10. The chosen value goes
        /// to ltTrabajadorFlujoNombre.
        /// </summary>
        private void flujoNombreToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(10);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorFlujoNombre(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Lista de Peatón" under Peatonal Automatizado. ltTrabajadores takes no dates; column 9
        /// is hidden and column 8 is rewritten from it.
        /// </summary>
        private void listaDeTrabajadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadores();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[9].Visible = false;
                // Same rewrite as the conductor lists, shifted one column left: column 8 is
                // rewritten from hidden column 9. Example: column 8 "mal uso" with column 9 "Si"
                // ends up as "NO".
                for (int x = 0; x < dtt.Rows.Count; x++)
                {
                    // Matching is exact, so "no" or "No" in column 9 does not force column 8 to
                    // "NO".
                    if (dtt.Rows[x][9].ToString() == "NO")
                    {
                        dtt.Rows[x][8] = "NO";
                    }
                    else
                    {
                        if (dtt.Rows[x][8].ToString() == "Si")
                        {
                            dtt.Rows[x][8] = "Si";
                        }
                        else
                            if (dtt.Rows[x][8].ToString() == "mal uso") dtt.Rows[x][8] = "NO";
                        else
                            if (dtt.Rows[x][8].ToString() == "extravio") dtt.Rows[x][8] = "NO";
                        else
                            if (dtt.Rows[x][8].ToString() == "NO") dtt.Rows[x][8] = "NO";
                    }
                }
            }

            encabAmayuscula();

        }

        /// <summary>
        /// "Altas a Peatón" under Peatonal Automatizado: ltTrabajadorAlta over the range, with the
        /// same handling of columns 8 and 9 as Lista de Peatón.
        /// </summary>
        private void altasATrabajadorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorAlta(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[9].Visible = false;
                // Example: column 8 "NO" with column 9 "SI" stays "NO", because the last matched
                // case writes the same text back.
                for (int x = 0; x < dtt.Rows.Count; x++)
                {
                    if (dtt.Rows[x][9].ToString() == "NO")
                    {
                        dtt.Rows[x][8] = "NO";
                    }
                    else
                    {
                        if (dtt.Rows[x][8].ToString() == "Si")
                        {
                            dtt.Rows[x][8] = "Si";
                        }
                        else
                            if (dtt.Rows[x][8].ToString() == "mal uso") dtt.Rows[x][8] = "NO";
                        else
                            if (dtt.Rows[x][8].ToString() == "extravio") dtt.Rows[x][8] = "NO";
                        else
                            if (dtt.Rows[x][8].ToString() == "NO") dtt.Rows[x][8] = "NO";
                    }
                }
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Peatón sin Ingreso" under Peatonal Automatizado: ltTrabajadoresTag0i, with no dates and
        /// three hidden columns.
        /// </summary>
        private void sinIngresoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadoresTag0i();
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }
        /// <summary>
        /// Landscape is set on the document before the preview renders, so BeginPrint and PrintPage
        /// receive landscape MarginBounds.
        /// </summary>
        private void imprime_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog pp = new PrintPreviewDialog();
            printDocument1.DefaultPageSettings.Landscape = true;
            pp.Document = printDocument1;
            // The preview renders by running printDocument1_BeginPrint and then
            // printDocument1_PrintPage once per page.
            pp.ShowDialog();
        }

        /// <summary>
        /// Called once per printed page. State that must survive between pages lives in fields that
        /// printDocument1_BeginPrint resets: the next row, the column layout and whether a header
        /// is due. Setting e.HasMorePages true makes the print system call this again for the next
        /// page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The same fixed title heads every page, whichever report is bound.
            string strHeader = "REPORTE DE INGRESOS Y SALIDAS";
            try
            {
                // iLeftMargin doubles as the running x position while columns are measured.
                // iTopMargin is the running y position while this page is drawn.
                int iLeftMargin = e.MarginBounds.Left;
                int iTopMargin = e.MarginBounds.Top;
                // Set only when a row does not fit. The page that draws the last row leaves it
                // false and so ends the run.
                bool bMorePagesToPrint = false;
                // Holds each column's scaled width in turn while the layout is measured.
                int iTmpWidth = 0;

                // Column layout is measured only while bFirstPage is set, that is on the first
                // call of a run. Later pages reuse arrColumnLefts and arrColumnWidths, so every
                // page keeps the same column positions.
                if (bFirstPage)
                {
                    // Columns are laid out left to right from MarginBounds.Left in lt.Columns
                    // order, with no gap between them.
                    foreach (DataGridViewColumn GridCol in lt.Columns)
                    {
                        // The expression reduces to Width * MarginBounds.Width / iTotalWidth, so
                        // each column keeps its share of the grid width, scaled to the printable
                        // width and rounded down. Example: grid widths 100 and 300 (total 400) on
                        // a 1000-unit margin give 250 and 750.
                        iTmpWidth = (int)Math.Floor((double)GridCol.Width /
                                        iTotalWidth * iTotalWidth *
                                        ((double)e.MarginBounds.Width / iTotalWidth));

                        // Measured with wrapping at the column's printed width, plus 11 of
                        // padding. The value from the last column in the loop is the one that sets
                        // the header band height on every page.
                        iHeaderHeight = (int)(e.Graphics.MeasureString(GridCol.HeaderText,
                                    GridCol.InheritedStyle.Font, iTmpWidth).Height) + 11;

                        // Lefts and widths are stored in lt.Columns order, which matches
                        // GridRow.Cells order. The cell loop below indexes both arrays with its
                        // running counter.
                        arrColumnLefts.Add(iLeftMargin);
                        arrColumnWidths.Add(iTmpWidth);
                        // Example: a left margin of 50 with printed widths 250 and 750 stores
                        // lefts 50 and 300, and the next left would be 1050.
                        iLeftMargin += iTmpWidth;
                    }
                }
                // iRow is a field, so on a new page the loop resumes at the row that did not fit
                // on the previous one.
                while (iRow <= lt.Rows.Count - 1)
                {
                    // Rows are taken from the grid in display order, one per pass, until the page
                    // fills or the rows run out.
                    DataGridViewRow GridRow = lt.Rows[iRow];
                    // Adds five units of vertical padding to the row's on-screen height.
                    iCellHeight = GridRow.Height + 5;
                    // iCount indexes the layout arrays, first for the header band and then for the
                    // cells. It is set to zero before each use.
                    int iCount = 0;
                    // A row that would reach the bottom margin is not drawn, and iRow is not
                    // advanced. The page ends, and that row opens the next page. Example: with
                    // MarginBounds.Top 50 and Height 700, drawing stops once iTopMargin +
                    // iCellHeight reaches 750.
                    if (iTopMargin + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        bNewPage = true;
                        // Clearing bFirstPage keeps the next page from measuring again, which
                        // would append a second set of entries to the column arrays.
                        bFirstPage = false;
                        bMorePagesToPrint = true;
                        break;
                    }
                    else
                    {

                        // BeginPrint and the page break both set bNewPage. The title, date and
                        // column header band are therefore drawn once at the top of each page,
                        // before its first row.
                        if (bNewPage)
                        {
                            // Draw Header
                            e.Graphics.DrawString(strHeader,
                                    new System.Drawing.Font(lt.Font,
                                    FontStyle.Bold),
                                    Brushes.Black, e.MarginBounds.Left,
                                    e.MarginBounds.Top - e.Graphics.MeasureString(strHeader,
                                    new System.Drawing.Font(lt.Font,
                                    FontStyle.Bold),
                                    e.MarginBounds.Width).Height - 13);

                            // This is the print time, not the report's date range. It is drawn
                            // right-aligned at the same height as the title, 13 units above the
                            // top margin.
                            String strDate = DateTime.Now.ToLongDateString() + " " +
                                DateTime.Now.ToShortTimeString();

                            // Example: with MarginBounds.Left 50, Width 1000 and a date string 200
                            // wide, the date is drawn at x 850 and ends on the right margin.
                            e.Graphics.DrawString(strDate,
                                    new System.Drawing.Font(lt.Font,
                                    FontStyle.Bold), Brushes.Black,
                                    e.MarginBounds.Left + (e.MarginBounds.Width -
                                    e.Graphics.MeasureString(strDate,
                                    new System.Drawing.Font(lt.Font,
                                    FontStyle.Bold), e.MarginBounds.Width).Width),
                                    e.MarginBounds.Top - e.Graphics.MeasureString(strHeader,
                                    new System.Drawing.Font(new System.Drawing.Font(lt.Font,
                                    FontStyle.Bold), FontStyle.Bold),
                                    e.MarginBounds.Width).Height - 13);

                            // The header band starts at the margin; the title and date sit above
                            // MarginBounds.
                            iTopMargin = e.MarginBounds.Top;
                            foreach (DataGridViewColumn GridCol in lt.Columns)
                            {
                                // Each header cell is filled, outlined and then labelled, so the
                                // text lands on top of the grey fill.
                                e.Graphics.FillRectangle(new SolidBrush(Color.LightGray),
                                    new Rectangle((int)arrColumnLefts[iCount],
                                    iTopMargin,
                                    (int)arrColumnWidths[iCount], iHeaderHeight));

                                e.Graphics.DrawRectangle(Pens.Black,
                                    new Rectangle((int)arrColumnLefts[iCount],
                                    iTopMargin,
                                    (int)arrColumnWidths[iCount], iHeaderHeight));

                                // strFormat places the header text inside the band whose height
                                // was measured on the first page.
                                e.Graphics.DrawString(GridCol.HeaderText,
                                    GridCol.InheritedStyle.Font,
                                    new SolidBrush(GridCol.InheritedStyle.ForeColor),
                                    new RectangleF((int)arrColumnLefts[iCount], iTopMargin,(int)arrColumnWidths[iCount], iHeaderHeight), strFormat);
                                iCount++;
                            }
                            bNewPage = false;
                            // Rows start below the header band.
                            iTopMargin += iHeaderHeight;
                        }
                        // Reset so the cell loop starts again at the first layout entry.
                        iCount = 0;
                        // Draw Columns Contents
                        foreach (DataGridViewCell Cel in GridRow.Cells)
                        {
                            // A null cell still gets its border drawn below, so the grid lines
                            // stay continuous. strFormat cuts overflowing text with an ellipsis
                            // inside the cell rectangle.
                            if (Cel.Value != null) e.Graphics.DrawString(Cel.Value.ToString(),
                                    Cel.InheritedStyle.Font, new SolidBrush(Cel.InheritedStyle.ForeColor),
                                    new RectangleF((int)arrColumnLefts[iCount], iTopMargin,
                                    (int)arrColumnWidths[iCount], iCellHeight), strFormat);

                            // Drawing Cells Borders 
                            e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount],
                                    iTopMargin,
                                    (int)arrColumnWidths[iCount], iCellHeight));

                            iCount++;
                        }
                    }
                    // Advanced only after a row is drawn. The break above skips this step, so the
                    // undrawn row is retried on the next page.
                    iRow++;
                    // The next row starts directly under this one, so adjacent rows share a border
                    // line. Example: a grid row 22 high gives iCellHeight 27 and moves the pen
                    // down 27.
                    iTopMargin += iCellHeight;
                }

                // If more lines exist, print another page.
                if (bMorePagesToPrint)
                    e.HasMorePages = true;
                else
                    e.HasMorePages = false;
            }
            catch (Exception exc)
            {
                // After an exception HasMorePages keeps its default of false, so the run stops
                // after this page.
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs once per print or preview run, before the first PrintPage. Without this reset, a
        /// second preview would start at the old iRow. So would a print started from the preview,
        /// and both would append to the old column arrays.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;
                // Text is left-aligned and vertically centred; EllipsisCharacter trims text that
                // does not fit its cell rectangle.
                strFormat.Trimming = StringTrimming.EllipsisCharacter;

                arrColumnLefts.Clear();
                arrColumnWidths.Clear();
                iCellHeight = 0;
                iRow = 0;
                bFirstPage = true;
                bNewPage = true;


                // Calculating Total Widths
                iTotalWidth = 0;
                // Sum of the on-screen widths of every column. It is the divisor for the
                // proportional widths in printDocument1_PrintPage.
                foreach (DataGridViewColumn dgvGridCol in lt.Columns)
                {
                    // Example: columns 100 and 300 wide give 400, the total used by the scaling
                    // example in printDocument1_PrintPage.
                    iTotalWidth += dgvGridCol.Width;
                    // Under Mono a column's InheritedStyle has no font or colour of the grid's, and PrintPage draws with it.
                    if (dgvGridCol.InheritedStyle.Font == null)
                    {
                        dgvGridCol.DefaultCellStyle.Font = lt.Font;
                        dgvGridCol.DefaultCellStyle.ForeColor = lt.ForeColor;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// "Flujo por Coto" under Visitante Vehicular: picker code 11. The chosen value goes to
        /// ltVisitaVFlujoCaseta, and four columns are hidden.
        /// </summary>
        private void flujoPorCotoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(11);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoCaseta(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo por Coto" under Visitante Peatonal: picker code 11 and ltVisitaPFlujoCaseta, with
        /// three hidden columns.
        /// </summary>
        private void flujoPorCotoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(11);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaPFlujoCaseta(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }


        /// <summary>
        /// "Flujo por Tag" under Vehicular Automatizado. The typed tag number is passed to
        /// ltResidenteFlujoTag as a string.
        /// </summary>
        private void flujoPorTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the placa reports: if nothing is left after filtro.entero, the query
            // is skipped and the grid stays empty.
            string tag = Microsoft.VisualBasic.Interaction.InputBox("Teclear Numero Tag", "TAG", "");
            tag = filtro.entero(tag);
            lt.DataSource = null;
            if (tag != "")
            {
                Reportes r = new Reportes();
                DataTable dtt = new DataTable();
                dtt = r.ltResidenteFlujoTag(fi.Value, ff.Value, tag);
                lt.DataSource = dtt;
                if (dtt.Rows.Count > 0)
                {
                    lt.Columns[0].Visible = false;
                    lt.Columns[1].Visible = false;
                    lt.Columns[2].Visible = false;
                }
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo por Tag" under Peatonal Automatizado. It uses the same prompt and filtro.entero
        /// step and passes the result to ltTrabajadorFlujoTag.
        /// </summary>
        private void flujoPorTagToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string tag = Microsoft.VisualBasic.Interaction.InputBox("Teclear Numero Tag", "TAG", "");
            tag = filtro.entero(tag);
            lt.DataSource = null;
            if (tag != "")
            {
                Reportes r = new Reportes();
                DataTable dtt = new DataTable();
                dtt = r.ltTrabajadorFlujoTag(fi.Value, ff.Value, tag);
                lt.DataSource = dtt;
                if (dtt.Rows.Count > 0)
                {
                    lt.Columns[0].Visible = false;
                    lt.Columns[1].Visible = false;
                    lt.Columns[2].Visible = false;
                }
            }
            encabAmayuscula();
        }

        /// <summary>
        /// Runs once before the form is first shown, so the items it hides can't be reached from
        /// the menu. Items left out of the list, such as each menu's Totales entry and the whole
        /// Varios menu, stay as the designer set them.
        /// </summary>
        private void FrmReportes_Load(object sender, EventArgs e)
        {
            // The character at index 7 of secion.permisos gates the per-item reports. "0" hides
            // them; any other character leaves the designer visibility. Substring throws if
            // permisos is shorter than 8 characters, and Load does not catch it.
            if (secion.permisos.Substring(7, 1) == "0")
            {
                flujoAutoToolStripMenuItem.Visible = false;
                flujoCasaToolStripMenuItem.Visible = false;
                flujoCategoriaToolStripMenuItem.Visible = false;
                flujoCasaToolStripMenuItem1.Visible = false;
                flujoCasaToolStripMenuItem2.Visible = false;
                flujoCasaToolStripMenuItem3.Visible = false;
                flujoCategoriaToolStripMenuItem.Visible = false;
                flujoCategoriaToolStripMenuItem1.Visible = false;
                flujoColorToolStripMenuItem.Visible = false;
                flujoMarcaToolStripMenuItem.Visible = false;
                flujoNombreToolStripMenuItem.Visible = false;
                flujoNombreToolStripMenuItem1.Visible = false;
                flujoNombreToolStripMenuItem2.Visible = false;
                flujoPlacaToolStripMenuItem.Visible = false;
                flujoPorAutoToolStripMenuItem.Visible = false;
                flujoPorTagToolStripMenuItem.Visible = false;
                flujoPorTagToolStripMenuItem1.Visible = false;
                flujoTipoToolStripMenuItem.Visible = false;
                visitantesAutorizadosToolStripMenuItem.Visible = false;
                ingresoAutorizadoToolStripMenuItem.Visible = false;
                ingresosAutorizadosToolStripMenuItem.Visible = false;
                peatonAutorizadoToolStripMenuItem.Visible = false;
                listaDeResidentesToolStripMenuItem.Visible = false;
                listaDeTrabajadoresToolStripMenuItem.Visible = false;
                altaResidentesToolStripMenuItem.Visible = false;
                altasATrabajadorToolStripMenuItem.Visible = false;
                flujoToolStripMenuItem.Visible = false;
                flijo2ToolStripMenuItem.Visible = false;
                totalCasaToolStripMenuItem.Visible = false;
                totalCasaToolStripMenuItem1.Visible = false;
                totalCasaToolStripMenuItem2.Visible = false;
                totalCasaToolStripMenuItem3.Visible = false;
                totalPeatonToolStripMenuItem.Visible = false;
                flujoPeatonToolStripMenuItem.Visible = false;
                flujoToolStripMenuItem3.Visible = false;
                residentesConTagToolStripMenuItem.Visible = false;
            }
            // Sets the outer window size at load, replacing the size that follows from the
            // designer's ClientSize of 1350x708.
            Size = new Size(1358, 751);

        }

        /// <summary>
        /// The "Salir" item closes this window.
        /// </summary>
        private void cerrarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// rowIndex is kept in a field for the muestra methods. A header click arrives as -1, which
        /// they reject. With tipoRep at 0, before any category menu is clicked, no case matches and
        /// nothing is shown. The Varios menu has no click handler, so its reports keep whatever
        /// tipoRep was set last.
        /// </summary>
        private void lt_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            rowIndex = e.RowIndex;

            switch (tipoRep)
            {
                case 1:
                    muestravv();
                    break;
                case 2:
                    muestravp();
                    break;
                case 3:
                    muestraTrab();
                    break;
                case 4:
                    muestraResid();
                    break;
            }


        }

        /// <summary>
        /// Fills the side panel for a vehicle visitor row. It needs columns named conductor,
        /// Destino and motivo, and ids in cells 0 to 3. A missing column or failed lookup throws
        /// into the empty catch. Labels set before that point keep their new text, and the rest
        /// keep their old text.
        /// </summary>
        private void muestravv()
        {
            long idfConductor = 0;
            long idfCredencial = 0;
            long idvisita = 0;
            long idalta = 0;
            long idconductor = 0;
            long idcasa = 0;
            if (rowIndex < 0) return;
            // Convert.ToString gives "" for null and DBNull. The empty new-row entry and rows
            // without an id in cell 0 are therefore ignored.
            if (Convert.ToString(lt.Rows[rowIndex].Cells[0].Value) == "") return;
            try
            {
                // A DBNull value reads as an empty string, so a blank name or destination clears
                // the label instead of throwing.
                nombre.Text = lt.Rows[rowIndex].Cells["conductor"].Value.ToString();
                domicilio.Text = lt.Rows[rowIndex].Cells["Destino"].Value.ToString();
                // Contains tests column names, so a report without a motivo column shows an empty
                // reason instead of throwing. The conductor and Destino lookups above have no such
                // check.
                motivo.Text = lt.Columns.Contains("motivo") ? Convert.ToString(lt.Rows[rowIndex].Cells["motivo"].Value) : "";
                // An empty or non-numeric id in cells 0 to 3 makes Convert.ToInt32 throw into the
                // catch, after the three labels were already set.
                idcasa = Convert.ToInt32(lt.Rows[rowIndex].Cells[0].Value.ToString());
                idvisita = Convert.ToInt32(lt.Rows[rowIndex].Cells[1].Value.ToString());
                idconductor = Convert.ToInt32(lt.Rows[rowIndex].Cells[2].Value.ToString());
                idalta = Convert.ToInt32(lt.Rows[rowIndex].Cells[3].Value.ToString());

                Conductor cc = new Conductor();
                DataTable dtt = new DataTable();
                dtt = cc.ConductorXid(idconductor);
                // Rows[0] throws when no conductor is found. That exception reaches the catch
                // before the photo boxes are reset, so the previous row's photos stay shown.
                idfConductor = Convert.ToInt32(dtt.Rows[0]["idfoto1"].ToString());
                // Placeholders are set before loading. A photo id of 0 or less, or a null bitmap,
                // then shows the placeholder instead of the previous row's photo.
                fconductor.Image = Puerta.Properties.Resources.Rostro;
                fcreden.Image = Puerta.Properties.Resources.credencial;
                idfCredencial = Convert.ToInt32(dtt.Rows[0]["idfoto2"].ToString());
                // Example: idfoto1 12 and idfoto2 0 load photo 12 into the face box and leave the
                // credential box on its placeholder.
                if (idfConductor > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfConductor);
                    if (mapaBits != null) fconductor.Image = mapaBits;
                }

                if (idfCredencial > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfCredencial);
                    if (mapaBits != null) fcreden.Image = mapaBits;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Fills the side panel for a pedestrian visitor row, with the same reset-then-load order
        /// for the two photo boxes as muestravv.
        /// </summary>
        private void muestravp()
        {
            long idfConductor = 0;
            long idfCredencial = 0;
            long idcasa = 0;
            long pea = 0;
            if (rowIndex < 0) return;
            if (Convert.ToString(lt.Rows[rowIndex].Cells[0].Value) == "") return;
            try
            {
                // Pedestrian reports name this column "nombre"; vehicle reports use "conductor".
                nombre.Text = lt.Rows[rowIndex].Cells["nombre"].Value.ToString();
                domicilio.Text = lt.Rows[rowIndex].Cells["Destino"].Value.ToString();
                motivo.Text = lt.Columns.Contains("motivo") ? Convert.ToString(lt.Rows[rowIndex].Cells["motivo"].Value) : "";
                idcasa = Convert.ToInt32(lt.Rows[rowIndex].Cells[0].Value.ToString());
                // Cell 1 holds the pedestrian id passed to peaton, which supplies both photo ids.
                pea = Convert.ToInt32(lt.Rows[rowIndex].Cells[1].Value.ToString());
                Puerta.clase.peaton pp = new Puerta.clase.peaton(pea);
                Puerta.clase.visitap pv = new Puerta.clase.visitap(idcasa);
                idcasa = pv.idcasa;
                idfConductor = pp.idfotoPer;
                // The placeholders are set only after both constructors return. If either throws,
                // the labels show this row while the photo boxes keep the previous row's images.
                fconductor.Image = Puerta.Properties.Resources.Rostro;
                fcreden.Image = Puerta.Properties.Resources.credencial;
                idfCredencial = pp.idfotoCred;
                if (idfConductor > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfConductor);
                    if (mapaBits != null) fconductor.Image = mapaBits;
                }

                if (idfCredencial > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfCredencial);
                    if (mapaBits != null) fcreden.Image = mapaBits;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the side panel for an automated pedestrian row. It needs columns nombre, Destino
        /// and oficio, and the worker id in cell 1.
        /// </summary>
        private void muestraTrab()
        {
            long idffoto = 0;
            long idfCredencial = 0;
            long idtrab = 0;
            long idcasa = 0;
            if (rowIndex < 0) return;
            if (Convert.ToString(lt.Rows[rowIndex].Cells[0].Value) == "") return;
            try
            {
                // The name and destination labels are set before the oficio read, which has no
                // Contains check. If that column is missing, they show this row while motivo and
                // the photos keep the previous one.
                nombre.Text = lt.Rows[rowIndex].Cells["nombre"].Value.ToString();
                domicilio.Text = lt.Rows[rowIndex].Cells["Destino"].Value.ToString();
                // Worker rows show the "oficio" column in the motivo label.
                motivo.Text = lt.Rows[rowIndex].Cells["oficio"].Value.ToString();
                idcasa = Convert.ToInt32(lt.Rows[rowIndex].Cells[0].Value.ToString());
                idtrab = Convert.ToInt32(lt.Rows[rowIndex].Cells[1].Value.ToString());
                trabajadores tr = new trabajadores(idtrab);
                idffoto = tr.idfoto;
                fconductor.Image = Puerta.Properties.Resources.Rostro;
                fcreden.Image = Puerta.Properties.Resources.credencial;
                idfCredencial = tr.idfoto2;
                if (idffoto > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idffoto);
                    if (mapaBits != null) fconductor.Image = mapaBits;
                }

                if (idfCredencial > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfCredencial);
                    if (mapaBits != null) fcreden.Image = mapaBits;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the side panel for an automated vehicle row. It needs columns nombre, Destino and
        /// motivo, and the resident id in cell 1.
        /// </summary>
        private void muestraResid()
        {
            long idfoto = 0;
            long idfCredencial = 0;
            long idres = 0;
            long idcasa = 0;
            if (rowIndex < 0) return;
            if (Convert.ToString(lt.Rows[rowIndex].Cells[0].Value) == "") return;
            try
            {
                nombre.Text = lt.Rows[rowIndex].Cells["nombre"].Value.ToString();
                domicilio.Text = lt.Rows[rowIndex].Cells["Destino"].Value.ToString();
                motivo.Text = lt.Columns.Contains("motivo") ? Convert.ToString(lt.Rows[rowIndex].Cells["motivo"].Value) : "";
                idcasa = Convert.ToInt32(lt.Rows[rowIndex].Cells[0].Value.ToString());
                idres = Convert.ToInt32(lt.Rows[rowIndex].Cells[1].Value.ToString());
                // If this constructor throws, the catch leaves the previous photos in place while
                // the three labels already show this row.
                residentes rr = new residentes(idres);

                idfoto = rr.idfoto;
                fconductor.Image = Puerta.Properties.Resources.Rostro;
                fcreden.Image = Puerta.Properties.Resources.credencial;
                // -1 never passes the > 0 test, so for these rows the credential box always keeps
                // its placeholder.
                idfCredencial = -1;
                if (idfoto > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfoto);
                    if (mapaBits != null) fconductor.Image = mapaBits;
                }

                if (idfCredencial > 0)
                {
                    fotos ffo = new fotos();
                    Bitmap mapaBits = ffo.fotoXid(idfCredencial);
                    if (mapaBits != null) fcreden.Image = mapaBits;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// trabajadoresToolStripMenuItem is the "Peatonal Automatizado" menu; value 3 routes row
        /// clicks to muestraTrab.
        /// </summary>
        private void trabajadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            titulo.Text = "Peaton automatizado";
            tipoRep = 3;
        }

        /// <summary>
        /// "Cambio de Vigencia" under Peatonal Automatizado. The result is bound like the other log
        /// reports, with four hidden columns.
        /// </summary>
        private void cambiosDeVigenciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            // Same log query as the Log report plus one argument. This handler and
            // cambioEstatusTags differ only in that argument: 7 here, 3 there.
            dtt = r.ltLog(fi.Value, ff.Value, 7);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();

        }

        /// <summary>
        /// "Flujo con Gafete" under Visitante Vehicular: ltVisitaVFlujoGafete over the range, with
        /// four hidden columns.
        /// </summary>
        private void flujoConGafeteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaVFlujoGafete(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Botoneras" under Visitante Vehicular, hidden in the designer. It binds
        /// ltVisitaBotonera over the range with its own column layout.
        /// </summary>
        private void flujoBotonerasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaBotonera(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                // Requires at least 11 columns. Columns 3, 4, 7 and 8 stay visible, plus any
                // beyond 10, and column 8 is widened to 300.
                lt.Columns[5].Visible = false;
                lt.Columns[6].Visible = false;
                lt.Columns[9].Visible = false;
                lt.Columns[10].Visible = false;
                lt.Columns[8].Width = 300;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Total Botoneras" under Visitante Vehicular, hidden in the designer:
        /// ltVisitaBotoneraTotal. With no rows, the first column keeps its generated width.
        /// </summary>
        private void totalBotonerasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltVisitaBotoneraTotal(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                // Nothing is hidden here; only the first column is widened.
                lt.Columns[0].Width = 300;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Uso guardias" under Visitante Vehicular, hidden in the designer. It makes the same
        /// ltLogis call as the Varios "Uso Usuarios" item.
        /// </summary>
        private void usoGuardiasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltLogis(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Entrada/Salida" under Vehicular Automatizado: ltResidenteFlujoes over the range.
        /// </summary>
        private void flujoEntradaSalidaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteFlujoes(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo Entrada/Salida" under Peatonal Automatizado: ltTrabajadorFlujoes over the range.
        /// </summary>
        private void flujoEntradaSalidaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTrabajadorFlujoes(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Tags Inexistentes" under Vehicular Automatizado: ltTaginexistente over the range, with
        /// three hidden columns.
        /// </summary>
        private void tagsInexistentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltTaginexistente(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Flujo por Coto" under Vehicular Automatizado: picker code 11. The chosen value goes to
        /// ltResidenteFlujoCaseta.
        /// </summary>
        private void flujoPorCotoToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            FrmRepCat ss = new FrmRepCat(11);
            ss.ShowDialog(this);
            if (ss.dir.SelectedValue == null) return;
            long x = Convert.ToInt64(ss.dir.SelectedValue);
            if (x == -1) return;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltResidenteFlujoCaseta(fi.Value, ff.Value, x);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Estaban Adentro" under Visitante Vehicular, hidden in the designer. It hides four
        /// columns like the other vehicle visitor reports.
        /// </summary>
        private void estabanAdentroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            // The "Estaban Adentro" reports ignore fi and ff. The query takes the fecha string
            // read from FrmRepFechaHora after it closes.
            FrmRepFechaHora f = new FrmRepFechaHora();
            // The dialog's result is not checked, so fecha is read and the query runs after a
            // cancel too.
            f.ShowDialog();
            string ffi = f.fecha;
            dtt = r.ltVisitaVadentro(ffi);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }
        /// <summary>
        /// "Estaban Adentro" under Visitante Peatonal, hidden in the designer. It uses the same
        /// date-and-time prompt, then ltVisitaPadentro with three hidden columns.
        /// </summary>
        private void estabanAdentroToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            FrmRepFechaHora f = new FrmRepFechaHora();
            f.ShowDialog();
            string ffi = f.fecha;
            dtt = r.ltVisitaPadentro(ffi);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Estaban Adentro" under Peatonal Automatizado, hidden in the designer. It uses the same
        /// prompt, then ltTrabajadorFlujoesAdentro.
        /// </summary>
        private void estabanAdentroToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            FrmRepFechaHora f = new FrmRepFechaHora();
            f.ShowDialog();
            string ffi = f.fecha;
            dtt = r.ltTrabajadorFlujoesAdentro(ffi);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Estaban Adentro" under Vehicular Automatizado, hidden in the designer. It uses the same
        /// prompt, then ltResidenteFlujoesAdentro.
        /// </summary>
        private void estabanAdentroToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            clsReportesTardados r = new clsReportesTardados();
            DataTable dtt = new DataTable();
            FrmRepFechaHora f = new FrmRepFechaHora();
            f.ShowDialog();
            string ffi = f.fecha;
            dtt = r.ltResidenteFlujoesAdentro(ffi);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// "Sancion total" under Varios, hidden in the designer: ltSancionesTotal over the range.
        /// The four sanction handlers share one column layout and differ only in the query.
        /// </summary>
        private void sancionTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltSancionesTotal(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                // Only column 0 is hidden. Setting columns 1 to 6 to true matches the default for
                // newly bound columns. The table needs at least 7 columns.
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = true;
                lt.Columns[2].Visible = true;
                lt.Columns[3].Visible = true;
                lt.Columns[4].Visible = true;
                // All four sanction reports widen column 4 to 200.
                lt.Columns[4].Width = 200;
                lt.Columns[5].Visible = true;
                lt.Columns[6].Visible = true;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Sancion activas" under Varios, hidden in the designer: ltSancionesActivas over the
        /// range.
        /// </summary>
        private void sancionEstatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltSancionesActivas(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = true;
                lt.Columns[2].Visible = true;
                lt.Columns[3].Visible = true;
                lt.Columns[4].Visible = true;
                lt.Columns[4].Width = 200;
                lt.Columns[5].Visible = true;
                lt.Columns[6].Visible = true;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Sancion cancelada" under Varios, hidden in the designer: ltSancionesCanceladas over the
        /// range.
        /// </summary>
        private void sancionCanceladaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltSancionesCanceladas(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = true;
                lt.Columns[2].Visible = true;
                lt.Columns[3].Visible = true;
                lt.Columns[4].Visible = true;
                lt.Columns[4].Width = 200;
                lt.Columns[5].Visible = true;
                lt.Columns[6].Visible = true;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Sancion pagado" under Varios, hidden in the designer: ltSancionesPagadas over the
        /// range.
        /// </summary>
        private void sancionPagadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltSancionesPagadas(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = true;
                lt.Columns[2].Visible = true;
                lt.Columns[3].Visible = true;
                lt.Columns[4].Visible = true;
                lt.Columns[4].Width = 200;
                lt.Columns[5].Visible = true;
                lt.Columns[6].Visible = true;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Log" under Varios: ltLog over the range with no third argument, and four hidden
        /// columns.
        /// </summary>
        private void logToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltLog(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Uso Usuarios" under Varios: ltLogis over the range, with four hidden columns.
        /// </summary>
        private void usoUsuariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltLogis(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        /// <summary>
        /// "Instrucciones de Destinos" under Varios: ltRecados over the range, with four hidden
        /// columns.
        /// </summary>
        private void instruccionesDeDomiciliosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltRecados(fi.Value, ff.Value);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }

            encabAmayuscula();
        }

        private void trabajadorFrecuenteToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// "Cambio estatus Automatizados" under Varios: ltLog with third argument 3, and four
        /// hidden columns.
        /// </summary>
        private void cambioEstatusTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lt.DataSource = null;
            Reportes r = new Reportes();
            DataTable dtt = new DataTable();
            dtt = r.ltLog(fi.Value, ff.Value, 3);
            lt.DataSource = dtt;
            if (dtt.Rows.Count > 0)
            {
                lt.Columns[0].Visible = false;
                lt.Columns[1].Visible = false;
                lt.Columns[2].Visible = false;
                lt.Columns[3].Visible = false;
            }
            encabAmayuscula();
        }

        /// <summary>
        /// Hands the grid, with its current headers and layout, to clsPdf.DgvApdf along with two
        /// fixed strings. That method decides what the PDF contains and where it goes.
        /// </summary>
        private void picBoxPdf_Click(object sender, EventArgs e)
        {
            // DataSource is null after a cancelled picker or an empty placa or tag, and then no
            // PDF is made.
            if (lt.DataSource != null)
            {

                clsPdf p = new clsPdf();
                p.DgvApdf(lt, "prueba pdf", "Reporte de visitas");
            }
        }

        /// <summary>
        /// Standard form teardown: it disposes components when disposing is true, then lets the
        /// base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It creates the menus, grid, date pickers, labels, picture boxes and
        /// print objects, and places every control. It attaches each menu item's Click and the two
        /// print events to the handlers above. Several items start hidden, and FrmReportes_Load may
        /// hide more.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportes));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.visitanteVehicularToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujo2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estanAdentroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalCasaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoCasaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalAutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoAutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoTipoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoMarcaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoCategoriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoNombreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mensagesDeResidentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boletinadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitantesAutorizadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ingresosAutorizadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPorCotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoConGafeteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoBotonerasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalBotonerasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usoGuardiasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estabanAdentroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitantePeatonalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.flijo2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estanAdentroToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.totalCasaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoCasaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.totalPeatonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPeatonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoCategoriaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.boletinadoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.peatonAutorizadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ingresoAutorizadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPorCotoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.estabanAdentroToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.trabajadoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.estanAdentroToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.totalCasaToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoCasaToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.trabajadorFrecuenteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoNombreToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.listaDeTrabajadoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.altasATrabajadorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sinIngresoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPorTagToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cambiosDeVigenciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoEntradaSalidaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estabanAdentroToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.residentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalesToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPorAutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.totalCasaToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoCasaToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPlacaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoNombreToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.listaDeResidentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.residentesConTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.altaResidentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.residenteSinIngresoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPorTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoEntradaSalidaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tagsInexistentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flujoPorCotoToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.estabanAdentroToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.variosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sancionTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sancionEstatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sancionCanceladaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sancionPagadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.usoUsuariosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instruccionesDeDomiciliosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cambioEstatusTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cerrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lt = new System.Windows.Forms.DataGridView();
            this.titulo = new System.Windows.Forms.Label();
            this.fi = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ff = new System.Windows.Forms.DateTimePicker();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.nombre = new System.Windows.Forms.Label();
            this.motivo = new System.Windows.Forms.Label();
            this.domicilio = new System.Windows.Forms.Label();
            this.picBoxPdf = new System.Windows.Forms.PictureBox();
            this.fcreden = new System.Windows.Forms.PictureBox();
            this.fconductor = new System.Windows.Forms.PictureBox();
            this.imprime = new System.Windows.Forms.PictureBox();
            this.excel = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPdf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fcreden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fconductor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imprime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excel)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visitanteVehicularToolStripMenuItem,
            this.visitantePeatonalToolStripMenuItem,
            this.trabajadoresToolStripMenuItem,
            this.residentesToolStripMenuItem,
            this.variosToolStripMenuItem,
            this.cerrarToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1350, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // visitanteVehicularToolStripMenuItem
            // 
            this.visitanteVehicularToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.totalesToolStripMenuItem,
            this.flujo2ToolStripMenuItem,
            this.flujoToolStripMenuItem,
            this.estanAdentroToolStripMenuItem,
            this.totalCasaToolStripMenuItem,
            this.flujoCasaToolStripMenuItem,
            this.totalAutoToolStripMenuItem,
            this.flujoAutoToolStripMenuItem,
            this.flujoTipoToolStripMenuItem,
            this.flujoMarcaToolStripMenuItem,
            this.flujoCategoriaToolStripMenuItem,
            this.flujoColorToolStripMenuItem,
            this.flujoNombreToolStripMenuItem,
            this.mensagesDeResidentesToolStripMenuItem,
            this.boletinadoToolStripMenuItem,
            this.visitantesAutorizadosToolStripMenuItem,
            this.ingresosAutorizadosToolStripMenuItem,
            this.logToolStripMenuItem,
            this.flujoPorCotoToolStripMenuItem,
            this.flujoConGafeteToolStripMenuItem,
            this.flujoBotonerasToolStripMenuItem,
            this.totalBotonerasToolStripMenuItem,
            this.usoGuardiasToolStripMenuItem,
            this.estabanAdentroToolStripMenuItem});
            this.visitanteVehicularToolStripMenuItem.Name = "visitanteVehicularToolStripMenuItem";
            this.visitanteVehicularToolStripMenuItem.Size = new System.Drawing.Size(115, 20);
            this.visitanteVehicularToolStripMenuItem.Text = "Visitante Vehicular";
            this.visitanteVehicularToolStripMenuItem.Click += new System.EventHandler(this.visitanteVehicularToolStripMenuItem_Click);
            // 
            // totalesToolStripMenuItem
            // 
            this.totalesToolStripMenuItem.Name = "totalesToolStripMenuItem";
            this.totalesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.totalesToolStripMenuItem.Text = "Totales";
            this.totalesToolStripMenuItem.Click += new System.EventHandler(this.totalesToolStripMenuItem_Click);
            // 
            // flujo2ToolStripMenuItem
            // 
            this.flujo2ToolStripMenuItem.Name = "flujo2ToolStripMenuItem";
            this.flujo2ToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujo2ToolStripMenuItem.Text = "Flujo";
            this.flujo2ToolStripMenuItem.Click += new System.EventHandler(this.flujo2ToolStripMenuItem_Click);
            // 
            // flujoToolStripMenuItem
            // 
            this.flujoToolStripMenuItem.Name = "flujoToolStripMenuItem";
            this.flujoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoToolStripMenuItem.Text = "Flujo Entrada/Salida";
            this.flujoToolStripMenuItem.Click += new System.EventHandler(this.flujoToolStripMenuItem_Click);
            // 
            // estanAdentroToolStripMenuItem
            // 
            this.estanAdentroToolStripMenuItem.Name = "estanAdentroToolStripMenuItem";
            this.estanAdentroToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.estanAdentroToolStripMenuItem.Text = "Están Adentro";
            this.estanAdentroToolStripMenuItem.Click += new System.EventHandler(this.estanAdentroToolStripMenuItem_Click);
            // 
            // totalCasaToolStripMenuItem
            // 
            this.totalCasaToolStripMenuItem.Name = "totalCasaToolStripMenuItem";
            this.totalCasaToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.totalCasaToolStripMenuItem.Text = "Total Destino";
            this.totalCasaToolStripMenuItem.Click += new System.EventHandler(this.totalCasaToolStripMenuItem_Click);
            // 
            // flujoCasaToolStripMenuItem
            // 
            this.flujoCasaToolStripMenuItem.Name = "flujoCasaToolStripMenuItem";
            this.flujoCasaToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoCasaToolStripMenuItem.Text = "Flujo Destino";
            this.flujoCasaToolStripMenuItem.Click += new System.EventHandler(this.flujoCasaToolStripMenuItem_Click);
            // 
            // totalAutoToolStripMenuItem
            // 
            this.totalAutoToolStripMenuItem.Name = "totalAutoToolStripMenuItem";
            this.totalAutoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.totalAutoToolStripMenuItem.Text = "Total Auto";
            this.totalAutoToolStripMenuItem.Click += new System.EventHandler(this.totalAutoToolStripMenuItem_Click);
            // 
            // flujoAutoToolStripMenuItem
            // 
            this.flujoAutoToolStripMenuItem.Name = "flujoAutoToolStripMenuItem";
            this.flujoAutoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoAutoToolStripMenuItem.Text = "Flujo Auto (Placa)";
            this.flujoAutoToolStripMenuItem.Click += new System.EventHandler(this.flujoAutoToolStripMenuItem_Click);
            // 
            // flujoTipoToolStripMenuItem
            // 
            this.flujoTipoToolStripMenuItem.Name = "flujoTipoToolStripMenuItem";
            this.flujoTipoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoTipoToolStripMenuItem.Text = "Flujo Tipo";
            this.flujoTipoToolStripMenuItem.Click += new System.EventHandler(this.flujoTipoToolStripMenuItem_Click);
            // 
            // flujoMarcaToolStripMenuItem
            // 
            this.flujoMarcaToolStripMenuItem.Name = "flujoMarcaToolStripMenuItem";
            this.flujoMarcaToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoMarcaToolStripMenuItem.Text = "Flujo Marca";
            this.flujoMarcaToolStripMenuItem.Click += new System.EventHandler(this.flujoMarcaToolStripMenuItem_Click);
            // 
            // flujoCategoriaToolStripMenuItem
            // 
            this.flujoCategoriaToolStripMenuItem.Name = "flujoCategoriaToolStripMenuItem";
            this.flujoCategoriaToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoCategoriaToolStripMenuItem.Text = "Flujo Motivo";
            this.flujoCategoriaToolStripMenuItem.Click += new System.EventHandler(this.flujoCategoriaToolStripMenuItem_Click);
            // 
            // flujoColorToolStripMenuItem
            // 
            this.flujoColorToolStripMenuItem.Name = "flujoColorToolStripMenuItem";
            this.flujoColorToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoColorToolStripMenuItem.Text = "Flujo Color";
            this.flujoColorToolStripMenuItem.Click += new System.EventHandler(this.flujoColorToolStripMenuItem_Click);
            // 
            // flujoNombreToolStripMenuItem
            // 
            this.flujoNombreToolStripMenuItem.Name = "flujoNombreToolStripMenuItem";
            this.flujoNombreToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoNombreToolStripMenuItem.Text = "Flujo Nombre Conductor";
            this.flujoNombreToolStripMenuItem.Click += new System.EventHandler(this.flujoNombreToolStripMenuItem_Click);
            // 
            // mensagesDeResidentesToolStripMenuItem
            // 
            this.mensagesDeResidentesToolStripMenuItem.Name = "mensagesDeResidentesToolStripMenuItem";
            this.mensagesDeResidentesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.mensagesDeResidentesToolStripMenuItem.Text = "Mensajes de Residentes";
            this.mensagesDeResidentesToolStripMenuItem.Visible = false;
            this.mensagesDeResidentesToolStripMenuItem.Click += new System.EventHandler(this.mensagesDeResidentesToolStripMenuItem_Click);
            // 
            // boletinadoToolStripMenuItem
            // 
            this.boletinadoToolStripMenuItem.Name = "boletinadoToolStripMenuItem";
            this.boletinadoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.boletinadoToolStripMenuItem.Text = "Boletinado";
            this.boletinadoToolStripMenuItem.Click += new System.EventHandler(this.boletinadoToolStripMenuItem_Click);
            // 
            // visitantesAutorizadosToolStripMenuItem
            // 
            this.visitantesAutorizadosToolStripMenuItem.Name = "visitantesAutorizadosToolStripMenuItem";
            this.visitantesAutorizadosToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.visitantesAutorizadosToolStripMenuItem.Text = "Visitantes Preautorizados";
            this.visitantesAutorizadosToolStripMenuItem.Click += new System.EventHandler(this.visitantesAutorizadosToolStripMenuItem_Click);
            // 
            // ingresosAutorizadosToolStripMenuItem
            // 
            this.ingresosAutorizadosToolStripMenuItem.Name = "ingresosAutorizadosToolStripMenuItem";
            this.ingresosAutorizadosToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.ingresosAutorizadosToolStripMenuItem.Text = "Ingresos Preautorizados";
            this.ingresosAutorizadosToolStripMenuItem.Click += new System.EventHandler(this.ingresosAutorizadosToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.logToolStripMenuItem.Text = "Log";
            this.logToolStripMenuItem.Visible = false;
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // flujoPorCotoToolStripMenuItem
            // 
            this.flujoPorCotoToolStripMenuItem.Name = "flujoPorCotoToolStripMenuItem";
            this.flujoPorCotoToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoPorCotoToolStripMenuItem.Text = "Flujo por Coto";
            this.flujoPorCotoToolStripMenuItem.Click += new System.EventHandler(this.flujoPorCotoToolStripMenuItem_Click);
            // 
            // flujoConGafeteToolStripMenuItem
            // 
            this.flujoConGafeteToolStripMenuItem.Name = "flujoConGafeteToolStripMenuItem";
            this.flujoConGafeteToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoConGafeteToolStripMenuItem.Text = "Flujo con Gafete";
            this.flujoConGafeteToolStripMenuItem.Click += new System.EventHandler(this.flujoConGafeteToolStripMenuItem_Click);
            // 
            // flujoBotonerasToolStripMenuItem
            // 
            this.flujoBotonerasToolStripMenuItem.Name = "flujoBotonerasToolStripMenuItem";
            this.flujoBotonerasToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.flujoBotonerasToolStripMenuItem.Text = "Flujo Botoneras";
            this.flujoBotonerasToolStripMenuItem.Visible = false;
            this.flujoBotonerasToolStripMenuItem.Click += new System.EventHandler(this.flujoBotonerasToolStripMenuItem_Click);
            // 
            // totalBotonerasToolStripMenuItem
            // 
            this.totalBotonerasToolStripMenuItem.Name = "totalBotonerasToolStripMenuItem";
            this.totalBotonerasToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.totalBotonerasToolStripMenuItem.Text = "Total Botoneras";
            this.totalBotonerasToolStripMenuItem.Visible = false;
            this.totalBotonerasToolStripMenuItem.Click += new System.EventHandler(this.totalBotonerasToolStripMenuItem_Click);
            // 
            // usoGuardiasToolStripMenuItem
            // 
            this.usoGuardiasToolStripMenuItem.Name = "usoGuardiasToolStripMenuItem";
            this.usoGuardiasToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.usoGuardiasToolStripMenuItem.Text = "Uso guardias";
            this.usoGuardiasToolStripMenuItem.Visible = false;
            this.usoGuardiasToolStripMenuItem.Click += new System.EventHandler(this.usoGuardiasToolStripMenuItem_Click);
            // 
            // estabanAdentroToolStripMenuItem
            // 
            this.estabanAdentroToolStripMenuItem.Name = "estabanAdentroToolStripMenuItem";
            this.estabanAdentroToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.estabanAdentroToolStripMenuItem.Text = "Estaban Adentro";
            this.estabanAdentroToolStripMenuItem.Visible = false;
            this.estabanAdentroToolStripMenuItem.Click += new System.EventHandler(this.estabanAdentroToolStripMenuItem_Click);
            // 
            // visitantePeatonalToolStripMenuItem
            // 
            this.visitantePeatonalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.totalesToolStripMenuItem1,
            this.flujoToolStripMenuItem1,
            this.flijo2ToolStripMenuItem,
            this.estanAdentroToolStripMenuItem1,
            this.totalCasaToolStripMenuItem1,
            this.flujoCasaToolStripMenuItem1,
            this.totalPeatonToolStripMenuItem,
            this.flujoPeatonToolStripMenuItem,
            this.flujoCategoriaToolStripMenuItem1,
            this.boletinadoToolStripMenuItem1,
            this.peatonAutorizadoToolStripMenuItem,
            this.ingresoAutorizadoToolStripMenuItem,
            this.flujoPorCotoToolStripMenuItem1,
            this.estabanAdentroToolStripMenuItem1});
            this.visitantePeatonalToolStripMenuItem.Name = "visitantePeatonalToolStripMenuItem";
            this.visitantePeatonalToolStripMenuItem.Size = new System.Drawing.Size(113, 20);
            this.visitantePeatonalToolStripMenuItem.Text = "Visitante Peatonal";
            this.visitantePeatonalToolStripMenuItem.Click += new System.EventHandler(this.visitantePeatonalToolStripMenuItem_Click);
            // 
            // totalesToolStripMenuItem1
            // 
            this.totalesToolStripMenuItem1.Name = "totalesToolStripMenuItem1";
            this.totalesToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.totalesToolStripMenuItem1.Text = "Totales";
            this.totalesToolStripMenuItem1.Click += new System.EventHandler(this.totalesToolStripMenuItem1_Click);
            // 
            // flujoToolStripMenuItem1
            // 
            this.flujoToolStripMenuItem1.Name = "flujoToolStripMenuItem1";
            this.flujoToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.flujoToolStripMenuItem1.Text = "Flujo";
            this.flujoToolStripMenuItem1.Click += new System.EventHandler(this.flujoToolStripMenuItem1_Click);
            // 
            // flijo2ToolStripMenuItem
            // 
            this.flijo2ToolStripMenuItem.Name = "flijo2ToolStripMenuItem";
            this.flijo2ToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.flijo2ToolStripMenuItem.Text = "Flujo Entrada/Salida";
            this.flijo2ToolStripMenuItem.Click += new System.EventHandler(this.flijo2ToolStripMenuItem_Click);
            // 
            // estanAdentroToolStripMenuItem1
            // 
            this.estanAdentroToolStripMenuItem1.Name = "estanAdentroToolStripMenuItem1";
            this.estanAdentroToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.estanAdentroToolStripMenuItem1.Text = "Están Adentro";
            this.estanAdentroToolStripMenuItem1.Click += new System.EventHandler(this.estanAdentroToolStripMenuItem1_Click);
            // 
            // totalCasaToolStripMenuItem1
            // 
            this.totalCasaToolStripMenuItem1.Name = "totalCasaToolStripMenuItem1";
            this.totalCasaToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.totalCasaToolStripMenuItem1.Text = "Total Destino";
            this.totalCasaToolStripMenuItem1.Click += new System.EventHandler(this.totalCasaToolStripMenuItem1_Click);
            // 
            // flujoCasaToolStripMenuItem1
            // 
            this.flujoCasaToolStripMenuItem1.Name = "flujoCasaToolStripMenuItem1";
            this.flujoCasaToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.flujoCasaToolStripMenuItem1.Text = "Flujo Destino";
            this.flujoCasaToolStripMenuItem1.Click += new System.EventHandler(this.flujoCasaToolStripMenuItem1_Click);
            // 
            // totalPeatonToolStripMenuItem
            // 
            this.totalPeatonToolStripMenuItem.Name = "totalPeatonToolStripMenuItem";
            this.totalPeatonToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.totalPeatonToolStripMenuItem.Text = "Total Peatón";
            this.totalPeatonToolStripMenuItem.Click += new System.EventHandler(this.totalPeatonToolStripMenuItem_Click);
            // 
            // flujoPeatonToolStripMenuItem
            // 
            this.flujoPeatonToolStripMenuItem.Name = "flujoPeatonToolStripMenuItem";
            this.flujoPeatonToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.flujoPeatonToolStripMenuItem.Text = "Flujo Peatón";
            this.flujoPeatonToolStripMenuItem.Click += new System.EventHandler(this.flujoPeatonToolStripMenuItem_Click);
            // 
            // flujoCategoriaToolStripMenuItem1
            // 
            this.flujoCategoriaToolStripMenuItem1.Name = "flujoCategoriaToolStripMenuItem1";
            this.flujoCategoriaToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.flujoCategoriaToolStripMenuItem1.Text = "Flujo Motivo";
            this.flujoCategoriaToolStripMenuItem1.Click += new System.EventHandler(this.flujoCategoriaToolStripMenuItem1_Click);
            // 
            // boletinadoToolStripMenuItem1
            // 
            this.boletinadoToolStripMenuItem1.Name = "boletinadoToolStripMenuItem1";
            this.boletinadoToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.boletinadoToolStripMenuItem1.Text = "Boletinado";
            this.boletinadoToolStripMenuItem1.Click += new System.EventHandler(this.boletinadoToolStripMenuItem1_Click);
            // 
            // peatonAutorizadoToolStripMenuItem
            // 
            this.peatonAutorizadoToolStripMenuItem.Name = "peatonAutorizadoToolStripMenuItem";
            this.peatonAutorizadoToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.peatonAutorizadoToolStripMenuItem.Text = "Peatón Preautorizado";
            this.peatonAutorizadoToolStripMenuItem.Click += new System.EventHandler(this.peatonAutorizadoToolStripMenuItem_Click);
            // 
            // ingresoAutorizadoToolStripMenuItem
            // 
            this.ingresoAutorizadoToolStripMenuItem.Name = "ingresoAutorizadoToolStripMenuItem";
            this.ingresoAutorizadoToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.ingresoAutorizadoToolStripMenuItem.Text = "Ingreso Preautorizado";
            this.ingresoAutorizadoToolStripMenuItem.Click += new System.EventHandler(this.ingresoAutorizadoToolStripMenuItem_Click);
            // 
            // flujoPorCotoToolStripMenuItem1
            // 
            this.flujoPorCotoToolStripMenuItem1.Name = "flujoPorCotoToolStripMenuItem1";
            this.flujoPorCotoToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.flujoPorCotoToolStripMenuItem1.Text = "Flujo por Coto";
            this.flujoPorCotoToolStripMenuItem1.Click += new System.EventHandler(this.flujoPorCotoToolStripMenuItem1_Click);
            // 
            // estabanAdentroToolStripMenuItem1
            // 
            this.estabanAdentroToolStripMenuItem1.Name = "estabanAdentroToolStripMenuItem1";
            this.estabanAdentroToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.estabanAdentroToolStripMenuItem1.Text = "Estaban Adentro";
            this.estabanAdentroToolStripMenuItem1.Visible = false;
            this.estabanAdentroToolStripMenuItem1.Click += new System.EventHandler(this.estabanAdentroToolStripMenuItem1_Click);
            // 
            // trabajadoresToolStripMenuItem
            // 
            this.trabajadoresToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.totalesToolStripMenuItem2,
            this.flujoToolStripMenuItem2,
            this.estanAdentroToolStripMenuItem2,
            this.totalCasaToolStripMenuItem2,
            this.flujoCasaToolStripMenuItem2,
            this.trabajadorFrecuenteToolStripMenuItem,
            this.flujoNombreToolStripMenuItem1,
            this.listaDeTrabajadoresToolStripMenuItem,
            this.altasATrabajadorToolStripMenuItem,
            this.sinIngresoToolStripMenuItem,
            this.flujoPorTagToolStripMenuItem1,
            this.cambiosDeVigenciaToolStripMenuItem,
            this.flujoEntradaSalidaToolStripMenuItem,
            this.estabanAdentroToolStripMenuItem2});
            this.trabajadoresToolStripMenuItem.Name = "trabajadoresToolStripMenuItem";
            this.trabajadoresToolStripMenuItem.Size = new System.Drawing.Size(143, 20);
            this.trabajadoresToolStripMenuItem.Text = "Peatonal Automatizado";
            this.trabajadoresToolStripMenuItem.Click += new System.EventHandler(this.trabajadoresToolStripMenuItem_Click);
            // 
            // totalesToolStripMenuItem2
            // 
            this.totalesToolStripMenuItem2.Name = "totalesToolStripMenuItem2";
            this.totalesToolStripMenuItem2.Size = new System.Drawing.Size(217, 22);
            this.totalesToolStripMenuItem2.Text = "Totales";
            this.totalesToolStripMenuItem2.Click += new System.EventHandler(this.totalesToolStripMenuItem2_Click);
            // 
            // flujoToolStripMenuItem2
            // 
            this.flujoToolStripMenuItem2.Name = "flujoToolStripMenuItem2";
            this.flujoToolStripMenuItem2.Size = new System.Drawing.Size(217, 22);
            this.flujoToolStripMenuItem2.Text = "Flujo";
            this.flujoToolStripMenuItem2.Click += new System.EventHandler(this.flujoToolStripMenuItem2_Click);
            // 
            // estanAdentroToolStripMenuItem2
            // 
            this.estanAdentroToolStripMenuItem2.Name = "estanAdentroToolStripMenuItem2";
            this.estanAdentroToolStripMenuItem2.Size = new System.Drawing.Size(217, 22);
            this.estanAdentroToolStripMenuItem2.Text = "Están Adentro";
            this.estanAdentroToolStripMenuItem2.Click += new System.EventHandler(this.estanAdentroToolStripMenuItem2_Click);
            // 
            // totalCasaToolStripMenuItem2
            // 
            this.totalCasaToolStripMenuItem2.Name = "totalCasaToolStripMenuItem2";
            this.totalCasaToolStripMenuItem2.Size = new System.Drawing.Size(217, 22);
            this.totalCasaToolStripMenuItem2.Text = "Total Destino";
            this.totalCasaToolStripMenuItem2.Click += new System.EventHandler(this.totalCasaToolStripMenuItem2_Click);
            // 
            // flujoCasaToolStripMenuItem2
            // 
            this.flujoCasaToolStripMenuItem2.Name = "flujoCasaToolStripMenuItem2";
            this.flujoCasaToolStripMenuItem2.Size = new System.Drawing.Size(217, 22);
            this.flujoCasaToolStripMenuItem2.Text = "Flujo Destino";
            this.flujoCasaToolStripMenuItem2.Click += new System.EventHandler(this.flujoCasaToolStripMenuItem2_Click);
            // 
            // trabajadorFrecuenteToolStripMenuItem
            // 
            this.trabajadorFrecuenteToolStripMenuItem.Name = "trabajadorFrecuenteToolStripMenuItem";
            this.trabajadorFrecuenteToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.trabajadorFrecuenteToolStripMenuItem.Text = "Total Peatón Automatizado";
            this.trabajadorFrecuenteToolStripMenuItem.Visible = false;
            this.trabajadorFrecuenteToolStripMenuItem.Click += new System.EventHandler(this.trabajadorFrecuenteToolStripMenuItem_Click);
            // 
            // flujoNombreToolStripMenuItem1
            // 
            this.flujoNombreToolStripMenuItem1.Name = "flujoNombreToolStripMenuItem1";
            this.flujoNombreToolStripMenuItem1.Size = new System.Drawing.Size(217, 22);
            this.flujoNombreToolStripMenuItem1.Text = "Flujo Peatón Nombre";
            this.flujoNombreToolStripMenuItem1.Click += new System.EventHandler(this.flujoNombreToolStripMenuItem1_Click);
            // 
            // listaDeTrabajadoresToolStripMenuItem
            // 
            this.listaDeTrabajadoresToolStripMenuItem.Name = "listaDeTrabajadoresToolStripMenuItem";
            this.listaDeTrabajadoresToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.listaDeTrabajadoresToolStripMenuItem.Text = "Lista de Peatón";
            this.listaDeTrabajadoresToolStripMenuItem.Click += new System.EventHandler(this.listaDeTrabajadoresToolStripMenuItem_Click);
            // 
            // altasATrabajadorToolStripMenuItem
            // 
            this.altasATrabajadorToolStripMenuItem.Name = "altasATrabajadorToolStripMenuItem";
            this.altasATrabajadorToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.altasATrabajadorToolStripMenuItem.Text = "Altas a Peatón";
            this.altasATrabajadorToolStripMenuItem.Click += new System.EventHandler(this.altasATrabajadorToolStripMenuItem_Click);
            // 
            // sinIngresoToolStripMenuItem
            // 
            this.sinIngresoToolStripMenuItem.Name = "sinIngresoToolStripMenuItem";
            this.sinIngresoToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.sinIngresoToolStripMenuItem.Text = "Peatón sin Ingreso";
            this.sinIngresoToolStripMenuItem.Click += new System.EventHandler(this.sinIngresoToolStripMenuItem_Click);
            // 
            // flujoPorTagToolStripMenuItem1
            // 
            this.flujoPorTagToolStripMenuItem1.Name = "flujoPorTagToolStripMenuItem1";
            this.flujoPorTagToolStripMenuItem1.Size = new System.Drawing.Size(217, 22);
            this.flujoPorTagToolStripMenuItem1.Text = "Flujo por Tag";
            this.flujoPorTagToolStripMenuItem1.Click += new System.EventHandler(this.flujoPorTagToolStripMenuItem1_Click);
            // 
            // cambiosDeVigenciaToolStripMenuItem
            // 
            this.cambiosDeVigenciaToolStripMenuItem.Name = "cambiosDeVigenciaToolStripMenuItem";
            this.cambiosDeVigenciaToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.cambiosDeVigenciaToolStripMenuItem.Text = "Cambio de Vigencia";
            this.cambiosDeVigenciaToolStripMenuItem.Click += new System.EventHandler(this.cambiosDeVigenciaToolStripMenuItem_Click);
            // 
            // flujoEntradaSalidaToolStripMenuItem
            // 
            this.flujoEntradaSalidaToolStripMenuItem.Name = "flujoEntradaSalidaToolStripMenuItem";
            this.flujoEntradaSalidaToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.flujoEntradaSalidaToolStripMenuItem.Text = "Flujo Entrada/Salida";
            this.flujoEntradaSalidaToolStripMenuItem.Click += new System.EventHandler(this.flujoEntradaSalidaToolStripMenuItem_Click);
            // 
            // estabanAdentroToolStripMenuItem2
            // 
            this.estabanAdentroToolStripMenuItem2.Name = "estabanAdentroToolStripMenuItem2";
            this.estabanAdentroToolStripMenuItem2.Size = new System.Drawing.Size(217, 22);
            this.estabanAdentroToolStripMenuItem2.Text = "Estaban Adentro";
            this.estabanAdentroToolStripMenuItem2.Visible = false;
            this.estabanAdentroToolStripMenuItem2.Click += new System.EventHandler(this.estabanAdentroToolStripMenuItem2_Click);
            // 
            // residentesToolStripMenuItem
            // 
            this.residentesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.totalesToolStripMenuItem3,
            this.flujoToolStripMenuItem3,
            this.flujoPorAutoToolStripMenuItem,
            this.totalCasaToolStripMenuItem3,
            this.flujoCasaToolStripMenuItem3,
            this.flujoPlacaToolStripMenuItem,
            this.flujoNombreToolStripMenuItem2,
            this.listaDeResidentesToolStripMenuItem,
            this.residentesConTagToolStripMenuItem,
            this.altaResidentesToolStripMenuItem,
            this.residenteSinIngresoToolStripMenuItem,
            this.flujoPorTagToolStripMenuItem,
            this.flujoEntradaSalidaToolStripMenuItem1,
            this.tagsInexistentesToolStripMenuItem,
            this.flujoPorCotoToolStripMenuItem2,
            this.estabanAdentroToolStripMenuItem3});
            this.residentesToolStripMenuItem.Name = "residentesToolStripMenuItem";
            this.residentesToolStripMenuItem.Size = new System.Drawing.Size(145, 20);
            this.residentesToolStripMenuItem.Text = "Vehicular Automatizado";
            this.residentesToolStripMenuItem.Click += new System.EventHandler(this.residentesToolStripMenuItem_Click);
            // 
            // totalesToolStripMenuItem3
            // 
            this.totalesToolStripMenuItem3.Name = "totalesToolStripMenuItem3";
            this.totalesToolStripMenuItem3.Size = new System.Drawing.Size(202, 22);
            this.totalesToolStripMenuItem3.Text = "Totales";
            this.totalesToolStripMenuItem3.Click += new System.EventHandler(this.totalesToolStripMenuItem3_Click);
            // 
            // flujoToolStripMenuItem3
            // 
            this.flujoToolStripMenuItem3.Name = "flujoToolStripMenuItem3";
            this.flujoToolStripMenuItem3.Size = new System.Drawing.Size(202, 22);
            this.flujoToolStripMenuItem3.Text = "Flujo";
            this.flujoToolStripMenuItem3.Click += new System.EventHandler(this.flujoToolStripMenuItem3_Click);
            // 
            // flujoPorAutoToolStripMenuItem
            // 
            this.flujoPorAutoToolStripMenuItem.Name = "flujoPorAutoToolStripMenuItem";
            this.flujoPorAutoToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.flujoPorAutoToolStripMenuItem.Text = "Flujo Auto (Placa)";
            this.flujoPorAutoToolStripMenuItem.Click += new System.EventHandler(this.flujoPorAutoToolStripMenuItem_Click);
            // 
            // totalCasaToolStripMenuItem3
            // 
            this.totalCasaToolStripMenuItem3.Name = "totalCasaToolStripMenuItem3";
            this.totalCasaToolStripMenuItem3.Size = new System.Drawing.Size(202, 22);
            this.totalCasaToolStripMenuItem3.Text = "Total Destino";
            this.totalCasaToolStripMenuItem3.Click += new System.EventHandler(this.totalCasaToolStripMenuItem3_Click);
            // 
            // flujoCasaToolStripMenuItem3
            // 
            this.flujoCasaToolStripMenuItem3.Name = "flujoCasaToolStripMenuItem3";
            this.flujoCasaToolStripMenuItem3.Size = new System.Drawing.Size(202, 22);
            this.flujoCasaToolStripMenuItem3.Text = "Flujo Destino";
            this.flujoCasaToolStripMenuItem3.Click += new System.EventHandler(this.flujoCasaToolStripMenuItem3_Click);
            // 
            // flujoPlacaToolStripMenuItem
            // 
            this.flujoPlacaToolStripMenuItem.Name = "flujoPlacaToolStripMenuItem";
            this.flujoPlacaToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.flujoPlacaToolStripMenuItem.Text = "Flujo Placa";
            this.flujoPlacaToolStripMenuItem.Visible = false;
            this.flujoPlacaToolStripMenuItem.Click += new System.EventHandler(this.flujoPlacaToolStripMenuItem_Click);
            // 
            // flujoNombreToolStripMenuItem2
            // 
            this.flujoNombreToolStripMenuItem2.Name = "flujoNombreToolStripMenuItem2";
            this.flujoNombreToolStripMenuItem2.Size = new System.Drawing.Size(202, 22);
            this.flujoNombreToolStripMenuItem2.Text = "Flujo Nombre";
            this.flujoNombreToolStripMenuItem2.Click += new System.EventHandler(this.flujoNombreToolStripMenuItem2_Click);
            // 
            // listaDeResidentesToolStripMenuItem
            // 
            this.listaDeResidentesToolStripMenuItem.Name = "listaDeResidentesToolStripMenuItem";
            this.listaDeResidentesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.listaDeResidentesToolStripMenuItem.Text = "Lista de Conductores";
            this.listaDeResidentesToolStripMenuItem.Click += new System.EventHandler(this.listaDeResidentesToolStripMenuItem_Click);
            // 
            // residentesConTagToolStripMenuItem
            // 
            this.residentesConTagToolStripMenuItem.Name = "residentesConTagToolStripMenuItem";
            this.residentesConTagToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.residentesConTagToolStripMenuItem.Text = "Conductores con Tag";
            this.residentesConTagToolStripMenuItem.Click += new System.EventHandler(this.residentesConTagToolStripMenuItem_Click);
            // 
            // altaResidentesToolStripMenuItem
            // 
            this.altaResidentesToolStripMenuItem.Name = "altaResidentesToolStripMenuItem";
            this.altaResidentesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.altaResidentesToolStripMenuItem.Text = "Alta Conductores";
            this.altaResidentesToolStripMenuItem.Click += new System.EventHandler(this.altaResidentesToolStripMenuItem_Click);
            // 
            // residenteSinIngresoToolStripMenuItem
            // 
            this.residenteSinIngresoToolStripMenuItem.Name = "residenteSinIngresoToolStripMenuItem";
            this.residenteSinIngresoToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.residenteSinIngresoToolStripMenuItem.Text = "Conductores sin Ingreso";
            this.residenteSinIngresoToolStripMenuItem.Click += new System.EventHandler(this.residenteSinIngresoToolStripMenuItem_Click);
            // 
            // flujoPorTagToolStripMenuItem
            // 
            this.flujoPorTagToolStripMenuItem.Name = "flujoPorTagToolStripMenuItem";
            this.flujoPorTagToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.flujoPorTagToolStripMenuItem.Text = "Flujo por Tag";
            this.flujoPorTagToolStripMenuItem.Click += new System.EventHandler(this.flujoPorTagToolStripMenuItem_Click);
            // 
            // flujoEntradaSalidaToolStripMenuItem1
            // 
            this.flujoEntradaSalidaToolStripMenuItem1.Name = "flujoEntradaSalidaToolStripMenuItem1";
            this.flujoEntradaSalidaToolStripMenuItem1.Size = new System.Drawing.Size(202, 22);
            this.flujoEntradaSalidaToolStripMenuItem1.Text = "Flujo Entrada/Salida";
            this.flujoEntradaSalidaToolStripMenuItem1.Click += new System.EventHandler(this.flujoEntradaSalidaToolStripMenuItem1_Click);
            // 
            // tagsInexistentesToolStripMenuItem
            // 
            this.tagsInexistentesToolStripMenuItem.Name = "tagsInexistentesToolStripMenuItem";
            this.tagsInexistentesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.tagsInexistentesToolStripMenuItem.Text = "Tags Inexistentes";
            this.tagsInexistentesToolStripMenuItem.Click += new System.EventHandler(this.tagsInexistentesToolStripMenuItem_Click);
            // 
            // flujoPorCotoToolStripMenuItem2
            // 
            this.flujoPorCotoToolStripMenuItem2.Name = "flujoPorCotoToolStripMenuItem2";
            this.flujoPorCotoToolStripMenuItem2.Size = new System.Drawing.Size(202, 22);
            this.flujoPorCotoToolStripMenuItem2.Text = "Flujo por Coto";
            this.flujoPorCotoToolStripMenuItem2.Click += new System.EventHandler(this.flujoPorCotoToolStripMenuItem2_Click);
            // 
            // estabanAdentroToolStripMenuItem3
            // 
            this.estabanAdentroToolStripMenuItem3.Name = "estabanAdentroToolStripMenuItem3";
            this.estabanAdentroToolStripMenuItem3.Size = new System.Drawing.Size(202, 22);
            this.estabanAdentroToolStripMenuItem3.Text = "Estaban Adentro";
            this.estabanAdentroToolStripMenuItem3.Visible = false;
            this.estabanAdentroToolStripMenuItem3.Click += new System.EventHandler(this.estabanAdentroToolStripMenuItem3_Click);
            // 
            // variosToolStripMenuItem
            // 
            this.variosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sancionTotalToolStripMenuItem,
            this.sancionEstatusToolStripMenuItem,
            this.sancionCanceladaToolStripMenuItem,
            this.sancionPagadoToolStripMenuItem,
            this.logToolStripMenuItem1,
            this.usoUsuariosToolStripMenuItem,
            this.instruccionesDeDomiciliosToolStripMenuItem,
            this.cambioEstatusTagsToolStripMenuItem});
            this.variosToolStripMenuItem.Name = "variosToolStripMenuItem";
            this.variosToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.variosToolStripMenuItem.Text = "Varios";
            // 
            // sancionTotalToolStripMenuItem
            // 
            this.sancionTotalToolStripMenuItem.Name = "sancionTotalToolStripMenuItem";
            this.sancionTotalToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sancionTotalToolStripMenuItem.Text = "Sancion total";
            this.sancionTotalToolStripMenuItem.Visible = false;
            this.sancionTotalToolStripMenuItem.Click += new System.EventHandler(this.sancionTotalToolStripMenuItem_Click);
            // 
            // sancionEstatusToolStripMenuItem
            // 
            this.sancionEstatusToolStripMenuItem.Name = "sancionEstatusToolStripMenuItem";
            this.sancionEstatusToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sancionEstatusToolStripMenuItem.Text = "Sancion activas";
            this.sancionEstatusToolStripMenuItem.Visible = false;
            this.sancionEstatusToolStripMenuItem.Click += new System.EventHandler(this.sancionEstatusToolStripMenuItem_Click);
            // 
            // sancionCanceladaToolStripMenuItem
            // 
            this.sancionCanceladaToolStripMenuItem.Name = "sancionCanceladaToolStripMenuItem";
            this.sancionCanceladaToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sancionCanceladaToolStripMenuItem.Text = "Sancion cancelada";
            this.sancionCanceladaToolStripMenuItem.Visible = false;
            this.sancionCanceladaToolStripMenuItem.Click += new System.EventHandler(this.sancionCanceladaToolStripMenuItem_Click);
            // 
            // sancionPagadoToolStripMenuItem
            // 
            this.sancionPagadoToolStripMenuItem.Name = "sancionPagadoToolStripMenuItem";
            this.sancionPagadoToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sancionPagadoToolStripMenuItem.Text = "Sancion pagado";
            this.sancionPagadoToolStripMenuItem.Visible = false;
            this.sancionPagadoToolStripMenuItem.Click += new System.EventHandler(this.sancionPagadoToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem1
            // 
            this.logToolStripMenuItem1.Name = "logToolStripMenuItem1";
            this.logToolStripMenuItem1.Size = new System.Drawing.Size(239, 22);
            this.logToolStripMenuItem1.Text = "Log";
            this.logToolStripMenuItem1.Click += new System.EventHandler(this.logToolStripMenuItem1_Click);
            // 
            // usoUsuariosToolStripMenuItem
            // 
            this.usoUsuariosToolStripMenuItem.Name = "usoUsuariosToolStripMenuItem";
            this.usoUsuariosToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.usoUsuariosToolStripMenuItem.Text = "Uso Usuarios";
            this.usoUsuariosToolStripMenuItem.Click += new System.EventHandler(this.usoUsuariosToolStripMenuItem_Click);
            // 
            // instruccionesDeDomiciliosToolStripMenuItem
            // 
            this.instruccionesDeDomiciliosToolStripMenuItem.Name = "instruccionesDeDomiciliosToolStripMenuItem";
            this.instruccionesDeDomiciliosToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.instruccionesDeDomiciliosToolStripMenuItem.Text = "Instrucciones de Destinos";
            this.instruccionesDeDomiciliosToolStripMenuItem.Click += new System.EventHandler(this.instruccionesDeDomiciliosToolStripMenuItem_Click);
            // 
            // cambioEstatusTagsToolStripMenuItem
            // 
            this.cambioEstatusTagsToolStripMenuItem.Name = "cambioEstatusTagsToolStripMenuItem";
            this.cambioEstatusTagsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.cambioEstatusTagsToolStripMenuItem.Text = "Cambio estatus Automatizados";
            this.cambioEstatusTagsToolStripMenuItem.Click += new System.EventHandler(this.cambioEstatusTagsToolStripMenuItem_Click);
            // 
            // cerrarToolStripMenuItem
            // 
            this.cerrarToolStripMenuItem.Name = "cerrarToolStripMenuItem";
            this.cerrarToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.cerrarToolStripMenuItem.Text = "Salir";
            this.cerrarToolStripMenuItem.Click += new System.EventHandler(this.cerrarToolStripMenuItem_Click);
            // 
            // lt
            // 
            this.lt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lt.Location = new System.Drawing.Point(8, 68);
            this.lt.Name = "lt";
            this.lt.RowTemplate.ReadOnly = true;
            this.lt.Size = new System.Drawing.Size(1093, 633);
            this.lt.TabIndex = 85;
            this.lt.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lt_CellClick);
            // 
            // titulo
            // 
            this.titulo.AutoSize = true;
            this.titulo.BackColor = System.Drawing.SystemColors.Control;
            this.titulo.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titulo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.titulo.Location = new System.Drawing.Point(12, 29);
            this.titulo.Name = "titulo";
            this.titulo.Size = new System.Drawing.Size(101, 24);
            this.titulo.TabIndex = 86;
            this.titulo.Text = "REPORTES";
            // 
            // fi
            // 
            this.fi.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fi.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fi.Location = new System.Drawing.Point(330, 30);
            this.fi.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.fi.Name = "fi";
            this.fi.Size = new System.Drawing.Size(103, 26);
            this.fi.TabIndex = 88;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(292, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 24);
            this.label1.TabIndex = 89;
            this.label1.Text = "de";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(470, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 24);
            this.label2.TabIndex = 91;
            this.label2.Text = "a";
            // 
            // ff
            // 
            this.ff.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ff.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ff.Location = new System.Drawing.Point(508, 31);
            this.ff.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.ff.Name = "ff";
            this.ff.Size = new System.Drawing.Size(103, 26);
            this.ff.TabIndex = 90;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // nombre
            // 
            this.nombre.AutoSize = true;
            this.nombre.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nombre.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.nombre.Location = new System.Drawing.Point(1107, 473);
            this.nombre.Name = "nombre";
            this.nombre.Size = new System.Drawing.Size(73, 22);
            this.nombre.TabIndex = 114;
            this.nombre.Text = "NOMBRE";
            // 
            // motivo
            // 
            this.motivo.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.motivo.Location = new System.Drawing.Point(1111, 524);
            this.motivo.Name = "motivo";
            this.motivo.Size = new System.Drawing.Size(214, 96);
            this.motivo.TabIndex = 113;
            this.motivo.Text = "motivo";
            // 
            // domicilio
            // 
            this.domicilio.AutoSize = true;
            this.domicilio.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.domicilio.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.domicilio.Location = new System.Drawing.Point(1107, 502);
            this.domicilio.Name = "domicilio";
            this.domicilio.Size = new System.Drawing.Size(79, 22);
            this.domicilio.TabIndex = 112;
            this.domicilio.Text = "DESTINO:";
            // 
            // picBoxPdf
            // 
            this.picBoxPdf.Image = Puerta.Properties.Resources.pdf;
            this.picBoxPdf.Location = new System.Drawing.Point(1121, 26);
            this.picBoxPdf.Name = "picBoxPdf";
            this.picBoxPdf.Size = new System.Drawing.Size(136, 34);
            this.picBoxPdf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxPdf.TabIndex = 115;
            this.picBoxPdf.TabStop = false;
            this.picBoxPdf.Click += new System.EventHandler(this.picBoxPdf_Click);
            // 
            // fcreden
            // 
            this.fcreden.Image = Puerta.Properties.Resources.credencialsinclic;
            this.fcreden.Location = new System.Drawing.Point(1111, 272);
            this.fcreden.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fcreden.Name = "fcreden";
            this.fcreden.Size = new System.Drawing.Size(214, 197);
            this.fcreden.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fcreden.TabIndex = 111;
            this.fcreden.TabStop = false;
            // 
            // fconductor
            // 
            this.fconductor.Image = Puerta.Properties.Resources.Rostrosinclic;
            this.fconductor.Location = new System.Drawing.Point(1111, 68);
            this.fconductor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fconductor.Name = "fconductor";
            this.fconductor.Size = new System.Drawing.Size(214, 197);
            this.fconductor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fconductor.TabIndex = 110;
            this.fconductor.TabStop = false;
            // 
            // imprime
            // 
            this.imprime.Image = Puerta.Properties.Resources.imprimir;
            this.imprime.Location = new System.Drawing.Point(965, 26);
            this.imprime.Name = "imprime";
            this.imprime.Size = new System.Drawing.Size(136, 34);
            this.imprime.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imprime.TabIndex = 92;
            this.imprime.TabStop = false;
            this.imprime.Click += new System.EventHandler(this.imprime_Click);
            // 
            // excel
            // 
            this.excel.Image = Puerta.Properties.Resources.excel;
            this.excel.Location = new System.Drawing.Point(810, 26);
            this.excel.Name = "excel";
            this.excel.Size = new System.Drawing.Size(136, 34);
            this.excel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.excel.TabIndex = 87;
            this.excel.TabStop = false;
            this.excel.Click += new System.EventHandler(this.excel_Click_1);
            // 
            // FrmReportes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1350, 708);
            this.Controls.Add(this.picBoxPdf);
            this.Controls.Add(this.nombre);
            this.Controls.Add(this.motivo);
            this.Controls.Add(this.domicilio);
            this.Controls.Add(this.fcreden);
            this.Controls.Add(this.fconductor);
            this.Controls.Add(this.imprime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ff);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fi);
            this.Controls.Add(this.excel);
            this.Controls.Add(this.titulo);
            this.Controls.Add(this.lt);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReportes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reportes";
            this.Load += new System.EventHandler(this.FrmReportes_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPdf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fcreden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fconductor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imprime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
