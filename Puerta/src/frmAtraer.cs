/*
 * Lets a user look up residents or, for any tipo other than 1, workers by name, see the chosen
 * person's photos and house address, and apply atrae for the house passed to the constructor. Load
 * sets the title from tipo. Pressing Enter in the name box binds the search result to the grid. A
 * cell click records the row, fills the detail panel through muestra and enables the button. The
 * button rebuilds the person from the stored id, calls atrae with aIdcasa and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Puerta.Properties;
using Puerta.clase;
using Puerta;
namespace Puerta
{
	public class frmAtraer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid row from the last cell click. It is written by ln1_CellClick just before muestra
		/// reads it.
		/// </summary>
		private int rowIndex;
		/// <summary>
		/// Person id from column 0 of the row muestra last displayed. It starts at 0, and
		/// button1_Click passes it to the residentes or trabajadores constructor.
		/// </summary>
		private int id;
		private long aIdcasa ;
        /// <summary>
        /// 1 selects residents (vehicles); any other value selects workers (pedestrians). The
        /// parameterless constructor keeps 1 and leaves aIdcasa at 0.
        /// </summary>
        private int tipo = 1;
		private System.Windows.Forms.Label posible;
		private System.Windows.Forms.Label motivo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DataGridView ln1;
		private System.Windows.Forms.PictureBox fcreden;
		private System.Windows.Forms.PictureBox fconductor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox nombre;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmAtraer()
		{
			InitializeComponent();
		}
		/// <summary>
		/// aIdcasa is the house the chosen person is assigned to when the button is pressed.
		/// </summary>
		public frmAtraer(int tiport, long idcasa)
		{
			InitializeComponent();
            tipo = tiport;
			aIdcasa = idcasa;
        }
     
		
		/// <summary>
		/// Replaces the designer title "PERSONAS EN LISTA " with a vehicle or pedestrian heading
		/// chosen by tipo.
		/// </summary>
		private void frmAtraer_Load(object sender, System.EventArgs e)
		{
            if (tipo == 1)
            {
                label1.Text = "VEHICULO AUTOMATIZADO PARA ATRAER";
            }
            else {
              
                label1.Text = "PEATON AUTOMATIZADO PARA ATRAER";
            }
			
		}

		private void nombre_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            if (tipo == 1)
            {
                // The search runs only on Enter (char 13); other keys just edit the text.
                if (e.KeyChar == (char)13)
                {
                    // Unbinds the previous result before the new table is bound.
                    ln1.DataSource = null;
                    Puerta.clase.residentes n = new Puerta.clase.residentes();
                    DataTable dt = new DataTable();
                    // The empty table created above is discarded. The grid shows whatever
                    // ltXnombre returns for the typed text.
                    dt = n.ltXnombre(nombre.Text);
                    ln1.DataSource = dt;
                    // Columns are configured only when rows came back. The indices assume column 1
                    // holds the name and the resident table has at least 14 columns.
                    if (dt.Rows.Count > 0)
                    {
                        // Hides every column except 1, so only the name is visible at width 300.
                        ln1.Columns[0].Visible = false;
                        ln1.Columns[1].Width = 300;
                        ln1.Columns[2].Visible = false;
                        ln1.Columns[3].Visible = false;
                        ln1.Columns[4].Visible = false;
                        ln1.Columns[5].Visible = false;
                        ln1.Columns[6].Visible = false;
                        ln1.Columns[7].Visible = false;
                        ln1.Columns[8].Visible = false;
                        ln1.Columns[9].Visible = false;
                        ln1.Columns[10].Visible = false;
                        ln1.Columns[11].Visible = false;
                        ln1.Columns[12].Visible = false;
                        ln1.Columns[13].Visible = false;
                    }
                    // Clears the address left from a previous selection.
                    motivo.Text = "";
                }
            }
            else
            {
                // Reached for every tipo other than 1, not just 2.
                if (e.KeyChar == (char)13)
                {
                    ln1.DataSource = null;
                    trabajadores t = new trabajadores();
                    DataTable dt = new DataTable();
                    dt = t.ltXnombre(nombre.Text);
                    ln1.DataSource = dt;
                    // The worker table is assumed to have at least 21 columns.
                    if (dt.Rows.Count > 0)
                    {
                        // Same layout as the resident grid, but hides columns 0 and 2 through 20.
                        ln1.Columns[0].Visible = false;
                        ln1.Columns[1].Width = 300;
                        ln1.Columns[2].Visible = false;
                        ln1.Columns[3].Visible = false;
                        ln1.Columns[4].Visible = false;
                        ln1.Columns[5].Visible = false;
                        ln1.Columns[6].Visible = false;
                        ln1.Columns[7].Visible = false;
                        ln1.Columns[8].Visible = false;
                        ln1.Columns[9].Visible = false;
                        ln1.Columns[10].Visible = false;
                        ln1.Columns[11].Visible = false;
                        ln1.Columns[12].Visible = false;
                        ln1.Columns[13].Visible = false;
                        ln1.Columns[14].Visible = false;
                        ln1.Columns[15].Visible = false;
                        ln1.Columns[16].Visible = false;
                        ln1.Columns[17].Visible = false;
                        ln1.Columns[18].Visible = false;
                        ln1.Columns[19].Visible = false;
                        ln1.Columns[20].Visible = false;
                    }
                    motivo.Text = "";
                }
            }
		}

		private void ln1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Header clicks give -1 here. muestra returns on that value, but the button below is
			// still enabled.
			rowIndex = e.RowIndex;
			muestra();
			button1.Enabled = true;
		}

		private void muestra()
		{
			long idCasa = 0;
			long idfoto = 0;
			long idfoto2 = 0;
			// Header clicks report row -1.
			if(rowIndex<0)
				return;
			// A row with an empty id cell shows nothing and keeps the previous details.
			if(ln1.Rows[rowIndex].Cells[0].Value.ToString()=="")
				return;
			posible.Text = ln1.Rows[rowIndex].Cells[1].Value.ToString();
			// Cell 0 is the person id; idcasa, idfoto and idfoto2 are read by column name.
			id = Convert.ToInt32(ln1.Rows[rowIndex].Cells[0].Value.ToString());
			// Convert.ToInt32 on the cell text throws a FormatException if a cell is empty or
			// non-numeric, so these columns must hold numbers.
			idCasa = Convert.ToInt32(ln1.Rows[rowIndex].Cells["idcasa"].Value.ToString());
			idfoto = Convert.ToInt32(ln1.Rows[rowIndex].Cells["idfoto"].Value.ToString());
			// Placeholders go in first, so a person without a stored photo never shows the
			// previous person's image.
			fconductor.Image =  Resources.Rostro;
			// The form opens with the Rostrosinclic and credencialsinclic images from the
			// designer. The first displayed row swaps them for these placeholders.
			fcreden.Image = Resources.credencial;
            // Only worker rows are read for idfoto2. For residents it stays 0, so the credential
            // placeholder remains.
            if (tipo == 2)
            {
                // Only tipo 2 reads idfoto2. Any other non-1 value takes the worker search path
                // yet leaves the credential placeholder.
                idfoto2 = Convert.ToInt32(ln1.Rows[rowIndex].Cells["idfoto2"].Value.ToString());
            }
			// A zero id or a null bitmap keeps the placeholder.
			if(idfoto>0)
			{
                fotos f = new fotos();
				System.Drawing.Bitmap bImage;
				bImage = f.fotoXid(idfoto);
				if(bImage!=null) fconductor.Image = bImage;
			}
			if(idfoto2>0)
			{
                fotos f2 = new fotos();
				System.Drawing.Bitmap bImage;
				bImage = f2.fotoXid(idfoto2);
				if(bImage!=null) fcreden.Image  = bImage;
			}
			// The address comes from the first row for idCasa. For example, idcasa 12 calls
			// listadoXid(12) and shows that row's direccion.
			Puerta.clase.casas cc = new Puerta.clase.casas();
			DataTable dtt = new DataTable();
			dtt = cc.listadoXid(idCasa);
			// A person with no active house shows no address.
			motivo.Text = dtt.Rows.Count > 0 ? dtt.Rows[0]["direccion"].ToString() : "";
		}

		/// <summary>
		/// Acts on id even if no row was clicked, in which case id is still 0.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            // Uses the id of the last row shown by muestra.
            if (tipo == 1)
            {
                Puerta.clase.residentes n = new Puerta.clase.residentes(id);
                n.atrae(aIdcasa);
            }
            else {
                Puerta.clase.trabajadores n = new Puerta.clase.trabajadores(id);
                n.atrae(aIdcasa);
            }
			// Runs after atrae returns, so the dialog closes once the assignment call is made.
			Close();
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout. The grid is read-only and AllowUserToAddRows is false, so it never
		/// shows an empty new-row line that muestra would read. The method also wires the
		/// CellClick, Click, KeyPress and Load handlers that drive the form's flow.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAtraer));
			this.posible = new System.Windows.Forms.Label();
			this.motivo = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ln1 = new System.Windows.Forms.DataGridView();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.nombre = new System.Windows.Forms.TextBox();
			this.fcreden = new System.Windows.Forms.PictureBox();
			this.fconductor = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.ln1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fcreden)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fconductor)).BeginInit();
			this.SuspendLayout();
			// 
			// posible
			// 
			this.posible.AutoSize = true;
			this.posible.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.posible.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.posible.Location = new System.Drawing.Point(358, 482);
			this.posible.Name = "posible";
			this.posible.Size = new System.Drawing.Size(73, 22);
			this.posible.TabIndex = 109;
			this.posible.Text = "NOMBRE";
			// 
			// motivo
			// 
			this.motivo.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.motivo.Location = new System.Drawing.Point(362, 533);
			this.motivo.Name = "motivo";
			this.motivo.Size = new System.Drawing.Size(214, 96);
			this.motivo.TabIndex = 108;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label2.Location = new System.Drawing.Point(358, 511);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 22);
			this.label2.TabIndex = 107;
			this.label2.Text = "DESTINO:";
			// 
			// ln1
			// 
			this.ln1.AllowUserToAddRows = false;
			this.ln1.AllowUserToDeleteRows = false;
			this.ln1.AllowUserToOrderColumns = true;
			this.ln1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.ln1.Location = new System.Drawing.Point(17, 77);
			this.ln1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ln1.Name = "ln1";
			this.ln1.ReadOnly = true;
			this.ln1.RowHeadersVisible = false;
			this.ln1.Size = new System.Drawing.Size(333, 588);
			this.ln1.TabIndex = 106;
			this.ln1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ln1_CellClick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(45, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(196, 27);
			this.label1.TabIndex = 103;
			this.label1.Text = "PERSONAS EN LISTA ";
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button1.Location = new System.Drawing.Point(431, 47);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 102;
			this.button1.Text = "ATRAER";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// nombre
			// 
			this.nombre.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nombre.Location = new System.Drawing.Point(17, 50);
			this.nombre.Name = "nombre";
			this.nombre.Size = new System.Drawing.Size(333, 21);
			this.nombre.TabIndex = 110;
			this.nombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nombre_KeyPress);
			// 
			// fcreden
			// 
			this.fcreden.Image = global::Puerta.Properties.Resources.credencialsinclic;
			this.fcreden.Location = new System.Drawing.Point(362, 281);
			this.fcreden.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.fcreden.Name = "fcreden";
			this.fcreden.Size = new System.Drawing.Size(214, 197);
			this.fcreden.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.fcreden.TabIndex = 105;
			this.fcreden.TabStop = false;
			// 
			// fconductor
			// 
			this.fconductor.Image = global::Puerta.Properties.Resources.Rostrosinclic;
			this.fconductor.Location = new System.Drawing.Point(362, 77);
			this.fconductor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.fconductor.Name = "fconductor";
			this.fconductor.Size = new System.Drawing.Size(214, 197);
			this.fconductor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.fconductor.TabIndex = 104;
			this.fconductor.TabStop = false;
			// 
			// frmAtraer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(597, 677);
			this.Controls.Add(this.nombre);
			this.Controls.Add(this.posible);
			this.Controls.Add(this.motivo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ln1);
			this.Controls.Add(this.fcreden);
			this.Controls.Add(this.fconductor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAtraer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Atraer Vehicular Automatizado";
			this.Load += new System.EventHandler(this.frmAtraer_Load);
			((System.ComponentModel.ISupportInitialize)(this.ln1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fcreden)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fconductor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
