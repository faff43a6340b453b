/*
 * Matches a typed or OCR-read name against a list of people and shows the best match's name, two
 * photos and reason for listing. The credential image passed to the constructor is shown in fp,
 * and Tocr can read a name from it once the form is visible. Every change to nombre's text of more
 * than 3 characters rescores the rows of ln1, which are bound on Load from clsLn.Listado, and
 * passes the best row to muestra. Clicking a row also calls muestra. Saving cleans the name and,
 * for tipo 2, writes a peaton record whose id idpeaton returns after the form closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Puerta.clase;
namespace Puerta
{
    public class FrmPeaton : System.Windows.Forms.Form
    {
        private string OCR;
        Puerta.clase.clsLn l = new Puerta.clase.clsLn();
        public Puerta.clase.peaton p = new Puerta.clase.peaton(0);
        long widpeaton;
        int tipo = 0;
        String wnombre = "";
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private PictureBox fcreden;
        private PictureBox fconductor;
        private Label label7;
        public TextBox nombre;
        private Label posible;
        private Label motivo;
        private Label label2;
        private DataGridView ln1;
        private System.ComponentModel.IContainer components = null;
        private PictureBox fp;

        /// <summary>
        /// crede is shown in fp and later read by Tocr. itipo decides whether saving writes a
        /// record. widpeaton starts at 0, so closing without saving reports no id.
        /// </summary>
        public FrmPeaton(String OCR2,System.Drawing.Image crede,int itipo)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            widpeaton = 0;
            tipo = itipo;
            fp.Image = crede;
            OCR = OCR2;
		}
        /// <summary>
        /// Holds the id returned by p.graba, or 0 when no record was written.
        /// </summary>
        public long idpeaton
        {
            get
            {
                return widpeaton;
            }
        }
        /// <summary>
        /// A value set before the form loads becomes the starting name. Saving overwrites it with
        /// the cleaned, uppercased name.
        /// </summary>
        public string snombre
        {
            get
            {
                return wnombre;
            }
            set
            {
                wnombre = value;
            }
        }
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Assigning nombre.Text raises nombre_TextChanged, so the match and shown photos can
            // be recomputed before the form closes.
            nombre.Text=filtro.texto(nombre.Text);
            nombre.Text = nombre.Text.ToUpper();
            wnombre = nombre.Text.ToUpper();
            // Only tipo 2 saves. For any other tipo, and when the duplicate is declined, idpeaton
            // stays 0.
            if (tipo == 2) //peatones
            {
                p.nombre =nombre.Text ;
                if (p.duplicado(nombre.Text))
                {
                    DialogResult respuesta = MessageBox.Show("Ya existe peaton con ese nombre lo duplico?\n\r O favor de seleccionarlo", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (respuesta==DialogResult.Yes)
                    {
                        widpeaton= p.graba();
                    }
                }
                else
                {
                    widpeaton = p.graba();
                }

            }
            // The form closes on every path, whether or not a record was written.
            this.Close();
        }

        private void peaton_Load(object sender, System.EventArgs e)
        {
            // ln1 has no rows yet at this point, so the TextChanged raised by this assignment
            // finds no match.
            nombre.Text = OCR;
            // Saving stays disabled until nombre_KeyPress sees a name longer than five characters.
            button1.Enabled = false;
            DataTable dt = new DataTable();
            // Listado supplies the table the grid shows, replacing the empty one created above.
            dt = l.Listado();
            ln1.DataSource = dt;
            if (dt.Rows.Count > 0)
            {
                // Column 0 is the row id, 1 the name, 2 and 3 photo ids, 4 the list type, and 5
                // the id used for type 1.
                ln1.Columns[0].Visible=false;
                ln1.Columns[2].Visible=false;
                ln1.Columns[3].Visible=false;
                ln1.Columns[4].Visible = false;
                ln1.Columns[5].Visible = false;
                ln1.Columns[1].Width=300;
            }
            motivo.Text = "";
            // Setting Text here runs nombre_TextChanged with the grid already bound, so a name
            // preset through snombre is matched at once. With no preset name the OCR text set at
            // the start of this method stays.
            nombre.Text = string.IsNullOrEmpty(wnombre) ? OCR : wnombre;
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void nombre_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Length is checked before the pressed key is added, so the button enables on the key
            // after the sixth character. Text set by OCR or on load does not enable it.
            if (nombre.Text.Length > 5)
            {
                button1.Enabled = true;
                // Enter saves through the button, so it follows the same click path and only works
                // once the button is enabled.
                if (e.KeyChar == '\r') 
                {
                    button1.PerformClick();
                }

            }
        }

        private void nombre_TextChanged(object sender, System.EventArgs e)
        {
            // The text is cleaned by filtro.texto after uppercasing and split on single spaces, so
            // the words compared are the same form that saving stores.
            if ( nombre.Text.Length > 3 )
            {
                String n =filtro.texto(nombre.Text.ToUpper());
                String[] ss = n.Split(' ');
                int indice = 0;
                int contador = 0;
                int cantidad = 0;
                int Idx = 0;
                // Each row scores one point per word of the typed name found inside its name cell.
                // For example, "JUAN PEREZ" against "JUAN PEREZ LOPEZ" scores 2. Contains matches
                // substrings, so "ANA" also counts in "SANTANA".
                foreach (DataGridViewRow myRow in ln1.Rows) 
                {
                   cantidad=0;
                   if (myRow.Cells[1].Value != null)
                   {
                       foreach (String n2 in ss)
                       {
                           // Repeated spaces give empty words, which would match every row.
                           if (n2 != "")
                               if (myRow.Cells[1].Value.ToString().Contains(n2)) cantidad++;
                       }
                   }
                   // The strict comparison keeps the first row on ties, and a row scoring zero is
                   // never shown.
                   if (cantidad > contador)
                   {
                       contador = cantidad;
                       indice = Idx;
                   }
                   Idx++;
                }
               if(contador>0)
                   muestra(indice);
              
            }
        }

        private void ln1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The header row gives -1, which muestra ignores.
            int fila = e.RowIndex;
            muestra(fila);
        }
        /// <summary>
        /// Shows one grid row: its name in posible, the photos whose ids are in columns 2 and 3,
        /// and the reason chosen by the type in column 4.
        /// </summary>
        void muestra(int rowIndex)
        {
            int w;
            // A header click gives -1.
            if (rowIndex < 0)
                return;
            // A row with empty text in column 0 is skipped, leaving the earlier display unchanged.
            if (ln1.Rows[rowIndex].Cells[0].Value.ToString()=="")
            {
                return;
            }
            posible.Text=ln1.Rows[rowIndex].Cells[1].Value.ToString();
            w= Convert.ToInt32(ln1.Rows[rowIndex].Cells[2].Value.ToString());
            // A photo is replaced only when its id is positive and a bitmap comes back, so an
            // earlier match's photo can remain.
            if (w > 0)
            {
                clase.fotos fot = new fotos();
                Bitmap mio = fot.fotoXid(w);
                if (mio != null)
                {
                    fconductor.Image = mio;
                }

            }
            // Column 3 holds the credential photo for fcreden, and column 2 the face photo shown
            // above in fconductor.
            w = Convert.ToInt32(ln1.Rows[rowIndex].Cells[3].Value.ToString());
            if (w > 0)
            {
                clase.fotos fot = new fotos();
                Bitmap mio = fot.fotoXid(w);
                if (mio != null)
                {
                    fcreden.Image = mio;
                }

            }
            // Type 1 looks up its reason by column 5 and types 2 and 3 by column 0. Any other type
            // leaves the previous reason shown.
            if (Convert.ToInt32(ln1.Rows[rowIndex].Cells[4].Value.ToString()) == 1)
            {

                motivo.Text = l.motivoConductor(Convert.ToInt64(ln1.Rows[rowIndex].Cells[5].Value.ToString()));
            }
            if (Convert.ToInt32(ln1.Rows[rowIndex].Cells[4].Value.ToString()) == 2)
            {
                motivo.Text = l.motivoPeaton(Convert.ToInt64(ln1.Rows[rowIndex].Cells[0].Value.ToString()));
            }
            if (Convert.ToInt32(ln1.Rows[rowIndex].Cells[4].Value.ToString()) == 3)
            {
                motivo.Text = l.motivoTrabajador(Convert.ToInt64(ln1.Rows[rowIndex].Cells[0].Value.ToString()));
            }
        }

        private void FrmPeaton_Shown(object sender, EventArgs e)
        {
            // This runs on Shown so the form is visible before the OCR runs.
            if (secion.ocr)
            {
                Tocr();
            }
        }
        /// <summary>
        /// Reads the credential image in fp through clsFotoCredencial.limpeaYocr and puts the text
        /// into nombre, which raises the match in nombre_TextChanged. The cast requires fp's image
        /// to be a Bitmap, otherwise it throws InvalidCastException.
        /// </summary>
        private void Tocr()
        {
            Puerta.clase.clsFotoCredencial ff = new Puerta.clase.clsFotoCredencial();
            ff.hay = true;
            String ID = ff.limpeaYocr((Bitmap)fp.Image, 20);
            // Text longer than 60 characters is cut to its first 60. For example, a 75-character
            // result keeps characters 0 to 59.
            if ( ID.Length> 60 ){
                ID=ID.Substring(0, 60);
            }
            nombre.Text = ID;

        }

        /// <summary>
        /// Disposes the designer component container when it exists, then the form's own resources.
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
        /// Builds the controls and connects the Load, Shown, TextChanged, KeyPress, CellClick and
        /// button handlers. ln1 is read-only and cannot add rows, so ln1.Rows holds only bound data
        /// rows, which both the matching loop and muestra index into.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPeaton));
            label1 = new Label();
            button2 = new Button();
            button1 = new Button();
            label7 = new Label();
            nombre = new TextBox();
            fcreden = new PictureBox();
            fconductor = new PictureBox();
            posible = new Label();
            motivo = new Label();
            label2 = new Label();
            ln1 = new DataGridView();
            fp = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)fcreden).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fconductor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ln1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fp).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(448, 46);
            label1.Name = "label1";
            label1.Size = new Size(136, 16);
            label1.TabIndex = 41;
            label1.Text = "PERSONAS EN LISTA NEGRA";
            // 
            // button2
            // 
            button2.Location = new Point(500, 16);
            button2.Margin = new Padding(3, 4, 3, 4);
            button2.Name = "button2";
            button2.Size = new Size(75, 28);
            button2.TabIndex = 40;
            button2.Text = "IGNORAR";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Location = new Point(361, 16);
            button1.Margin = new Padding(3, 4, 3, 4);
            button1.Name = "button1";
            button1.Size = new Size(75, 28);
            button1.TabIndex = 39;
            button1.Text = "GUARDAR";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.ForeColor = SystemColors.ActiveCaptionText;
            label7.Location = new Point(12, 16);
            label7.Name = "label7";
            label7.Size = new Size(85, 20);
            label7.TabIndex = 36;
            label7.Text = "NOMBRE";
            // 
            // nombre
            // 
            nombre.AutoCompleteMode = AutoCompleteMode.Suggest;
            nombre.AutoCompleteSource = AutoCompleteSource.CustomSource;
            nombre.Location = new Point(106, 16);
            nombre.Margin = new Padding(3, 4, 3, 4);
            nombre.Name = "nombre";
            nombre.Size = new Size(243, 20);
            nombre.TabIndex = 35;
            nombre.TextChanged += nombre_TextChanged;
            nombre.KeyPress += nombre_KeyPress;
            // 
            // fcreden
            // 
            fcreden.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            fcreden.Image = Puerta.Properties.Resources.credencialsinclic;
            fcreden.Location = new Point(790, 266);
            fcreden.Margin = new Padding(3, 4, 3, 4);
            fcreden.Name = "fcreden";
            fcreden.Size = new Size(214, 197);
            fcreden.SizeMode = PictureBoxSizeMode.StretchImage;
            fcreden.TabIndex = 38;
            fcreden.TabStop = false;
            // 
            // fconductor
            // 
            fconductor.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            fconductor.Image = Puerta.Properties.Resources.Rostrosinclic;
            fconductor.Location = new Point(790, 62);
            fconductor.Margin = new Padding(3, 4, 3, 4);
            fconductor.Name = "fconductor";
            fconductor.Size = new Size(214, 197);
            fconductor.SizeMode = PictureBoxSizeMode.StretchImage;
            fconductor.TabIndex = 37;
            fconductor.TabStop = false;
            // 
            // posible
            // 
            posible.AutoSize = true;
            posible.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            posible.ForeColor = SystemColors.ActiveCaptionText;
            posible.Location = new Point(549, 467);
            posible.Name = "posible";
            posible.Size = new Size(74, 22);
            posible.TabIndex = 45;
            posible.Text = "MOTIVO:";
            // 
            // motivo
            // 
            motivo.AutoSize = true;
            motivo.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            motivo.Location = new Point(549, 496);
            motivo.Name = "motivo";
            motivo.Size = new Size(200, 22);
            motivo.TabIndex = 44;
            motivo.Text = "PERSONAS EN LISTA NEGRA";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.ForeColor = SystemColors.ActiveCaptionText;
            label2.Location = new Point(447, 496);
            label2.Name = "label2";
            label2.Size = new Size(74, 22);
            label2.TabIndex = 43;
            label2.Text = "MOTIVO:";
            // 
            // ln1
            // 
            ln1.AllowUserToAddRows = false;
            ln1.AllowUserToDeleteRows = false;
            ln1.AllowUserToOrderColumns = true;
            ln1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ln1.Location = new Point(451, 64);
            ln1.Margin = new Padding(3, 4, 3, 4);
            ln1.Name = "ln1";
            ln1.ReadOnly = true;
            ln1.RowHeadersVisible = false;
            ln1.Size = new Size(333, 399);
            ln1.TabIndex = 42;
            ln1.CellClick += ln1_CellClick;
            // 
            // fp
            // 
            fp.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            fp.Image = Puerta.Properties.Resources.credencialsinclic;
            fp.Location = new Point(10, 62);
            fp.Margin = new Padding(3, 4, 3, 4);
            fp.Name = "fp";
            fp.Size = new Size(426, 240);
            fp.SizeMode = PictureBoxSizeMode.StretchImage;
            fp.TabIndex = 46;
            fp.TabStop = false;
            // 
            // FrmPeaton
            // 
            AutoScaleDimensions = new SizeF(6F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(1016, 524);
            Controls.Add(fp);
            Controls.Add(posible);
            Controls.Add(motivo);
            Controls.Add(label2);
            Controls.Add(ln1);
            Controls.Add(label1);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(fcreden);
            Controls.Add(fconductor);
            Controls.Add(label7);
            Controls.Add(nombre);
            Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(3, 4, 3, 4);
            Name = "FrmPeaton";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Peaton";
            Load += peaton_Load;
            Shown += FrmPeaton_Shown;
            ((System.ComponentModel.ISupportInitialize)fcreden).EndInit();
            ((System.ComponentModel.ISupportInitialize)fconductor).EndInit();
            ((System.ComponentModel.ISupportInitialize)ln1).EndInit();
            ((System.ComponentModel.ISupportInitialize)fp).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
