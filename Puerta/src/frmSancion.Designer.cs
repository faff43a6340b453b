namespace Puerta
{
    partial class frmSancion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lplaca = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.recado = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.folio = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.fi = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.ff = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.ingresos = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.activo = new System.Windows.Forms.ComboBox();
            this.grabar = new System.Windows.Forms.Button();
            this.eliminar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ingresos)).BeginInit();
            this.SuspendLayout();
            // 
            // lplaca
            // 
            this.lplaca.AutoSize = true;
            this.lplaca.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lplaca.Location = new System.Drawing.Point(12, 9);
            this.lplaca.Name = "lplaca";
            this.lplaca.Size = new System.Drawing.Size(60, 22);
            this.lplaca.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Recado";
            // 
            // recado
            // 
            this.recado.Location = new System.Drawing.Point(100, 41);
            this.recado.MaxLength = 250;
            this.recado.Multiline = true;
            this.recado.Name = "recado";
            this.recado.Size = new System.Drawing.Size(300, 60);
            this.recado.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Folio";
            // 
            // folio
            // 
            this.folio.Location = new System.Drawing.Point(100, 111);
            this.folio.MaxLength = 9;
            this.folio.Name = "folio";
            this.folio.Size = new System.Drawing.Size(100, 20);
            this.folio.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Inicia";
            // 
            // fi
            // 
            this.fi.Location = new System.Drawing.Point(100, 141);
            this.fi.Name = "fi";
            this.fi.Size = new System.Drawing.Size(200, 20);
            this.fi.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Pago";
            // 
            // ff
            // 
            this.ff.Location = new System.Drawing.Point(100, 171);
            this.ff.Name = "ff";
            this.ff.Size = new System.Drawing.Size(200, 20);
            this.ff.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 204);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Ingresos";
            // 
            // ingresos
            // 
            this.ingresos.Location = new System.Drawing.Point(100, 201);
            this.ingresos.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.ingresos.Name = "ingresos";
            this.ingresos.Size = new System.Drawing.Size(100, 20);
            this.ingresos.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 234);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Tipo";
            // 
            // activo
            // 
            this.activo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.activo.Items.AddRange(new object[] { "MULTA", "PAGADA", "CANCELADA" });
            this.activo.Location = new System.Drawing.Point(100, 231);
            this.activo.Name = "activo";
            this.activo.Size = new System.Drawing.Size(150, 21);
            this.activo.TabIndex = 12;
            // 
            // grabar
            // 
            this.grabar.Location = new System.Drawing.Point(100, 270);
            this.grabar.Name = "grabar";
            this.grabar.Size = new System.Drawing.Size(100, 30);
            this.grabar.TabIndex = 13;
            this.grabar.Text = "Grabar";
            this.grabar.Click += new System.EventHandler(this.grabar_Click);
            // 
            // eliminar
            // 
            this.eliminar.Location = new System.Drawing.Point(220, 270);
            this.eliminar.Name = "eliminar";
            this.eliminar.Size = new System.Drawing.Size(100, 30);
            this.eliminar.TabIndex = 14;
            this.eliminar.Text = "Eliminar";
            this.eliminar.Click += new System.EventHandler(this.eliminar_Click);
            // 
            // frmSancion
            // 
            this.ClientSize = new System.Drawing.Size(420, 315);
            this.Controls.Add(this.lplaca);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.recado);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.folio);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.fi);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ff);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ingresos);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.activo);
            this.Controls.Add(this.grabar);
            this.Controls.Add(this.eliminar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmSancion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sancion";
            ((System.ComponentModel.ISupportInitialize)(this.ingresos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lplaca;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox recado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox folio;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker fi;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker ff;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ingresos;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox activo;
        private System.Windows.Forms.Button grabar;
        private System.Windows.Forms.Button eliminar;
    }
}
