namespace Puerta
{
    partial class frmSanciones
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
            this.lr = new System.Windows.Forms.DataGridView();
            this.label10 = new System.Windows.Forms.Label();
            this.agregarr = new System.Windows.Forms.PictureBox();
            this.placa = new System.Windows.Forms.TextBox();
            this.ld = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.excel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.lr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.agregarr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ld)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excel)).BeginInit();
            this.SuspendLayout();
            // 
            // lr
            // 
            this.lr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lr.Location = new System.Drawing.Point(309, 84);
            this.lr.Name = "lr";
            this.lr.ReadOnly = true;
            this.lr.RowHeadersVisible = false;
            this.lr.Size = new System.Drawing.Size(7500, 502);
            this.lr.TabIndex = 88;
            this.lr.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lr_CellClick);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.SystemColors.Control;
            this.label10.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label10.Location = new System.Drawing.Point(258, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 22);
            this.label10.TabIndex = 87;
            this.label10.Text = "PLACA";
            // 
            // agregarr
            // 
            this.agregarr.Image = global::Puerta.Properties.Resources.recado;
            this.agregarr.Location = new System.Drawing.Point(644, 8);
            this.agregarr.Name = "agregarr";
            this.agregarr.Size = new System.Drawing.Size(172, 38);
            this.agregarr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.agregarr.TabIndex = 89;
            this.agregarr.TabStop = false;
            this.agregarr.Click += new System.EventHandler(this.agregarr_Click);
            // 
            // placa
            // 
            this.placa.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.placa.Location = new System.Drawing.Point(318, 22);
            this.placa.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.placa.MaxLength = 7;
            this.placa.Name = "placa";
            this.placa.Size = new System.Drawing.Size(84, 23);
            this.placa.TabIndex = 90;
            this.placa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.placa_KeyPress);
            // 
            // ld
            // 
            this.ld.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ld.Location = new System.Drawing.Point(10, 84);
            this.ld.Name = "ld";
            this.ld.ReadOnly = true;
            this.ld.RowHeadersVisible = false;
            this.ld.Size = new System.Drawing.Size(293, 502);
            this.ld.TabIndex = 91;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(10, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 22);
            this.label1.TabIndex = 92;
            this.label1.Text = "Domicilios visitados";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(499, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(177, 22);
            this.label2.TabIndex = 93;
            this.label2.Text = "Historial de Sanciones";
            // 
            // excel
            // 
            this.excel.Image = global::Puerta.Properties.Resources.excel;
            this.excel.Location = new System.Drawing.Point(838, 11);
            this.excel.Name = "excel";
            this.excel.Size = new System.Drawing.Size(110, 26);
            this.excel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.excel.TabIndex = 153;
            this.excel.TabStop = false;
            this.excel.Click += new System.EventHandler(this.excel_Click);
            // 
            // frmSanciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1184, 668);
            this.Controls.Add(this.excel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ld);
            this.Controls.Add(this.placa);
            this.Controls.Add(this.agregarr);
            this.Controls.Add(this.lr);
            this.Controls.Add(this.label10);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "frmSanciones";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sanciones";
            this.Load += new System.EventHandler(this.frmSanciones_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.agregarr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ld)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox agregarr;
        private System.Windows.Forms.DataGridView lr;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox placa;
        private System.Windows.Forms.DataGridView ld;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox excel;
    }
}
