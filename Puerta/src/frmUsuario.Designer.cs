namespace Puerta
{
    partial class frmUsuario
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuario));
            this.muestra = new System.Windows.Forms.CheckBox();
            this.passw = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.observacion = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nombre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fconductor = new System.Windows.Forms.PictureBox();
            this.importar = new System.Windows.Forms.PictureBox();
            this.cancelar = new System.Windows.Forms.PictureBox();
            this.grabar = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.fconductor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grabar)).BeginInit();
            this.SuspendLayout();
            // 
            // muestra
            // 
            this.muestra.AutoSize = true;
            this.muestra.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.muestra.Location = new System.Drawing.Point(12, 597);
            this.muestra.Name = "muestra";
            this.muestra.Size = new System.Drawing.Size(174, 28);
            this.muestra.TabIndex = 106;
            this.muestra.Text = "Usuario en activo";
            this.muestra.UseVisualStyleBackColor = true;
            // 
            // passw
            // 
            this.passw.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.passw.Location = new System.Drawing.Point(12, 565);
            this.passw.MaxLength = 10;
            this.passw.Name = "passw";
            this.passw.PasswordChar = '*';
            this.passw.Size = new System.Drawing.Size(171, 26);
            this.passw.TabIndex = 105;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.Control;
            this.label6.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label6.Location = new System.Drawing.Point(8, 539);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 24);
            this.label6.TabIndex = 104;
            this.label6.Text = "CLAVE";
            // 
            // observacion
            // 
            this.observacion.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.observacion.Location = new System.Drawing.Point(12, 510);
            this.observacion.MaxLength = 160;
            this.observacion.Name = "observacion";
            this.observacion.Size = new System.Drawing.Size(305, 26);
            this.observacion.TabIndex = 102;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label5.Location = new System.Drawing.Point(8, 483);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 24);
            this.label5.TabIndex = 103;
            this.label5.Text = "OBSERVACIÓN";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(8, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 24);
            this.label2.TabIndex = 101;
            this.label2.Text = "USUARIO";
            // 
            // nombre
            // 
            this.nombre.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nombre.Location = new System.Drawing.Point(12, 111);
            this.nombre.MaxLength = 60;
            this.nombre.Name = "nombre";
            this.nombre.Size = new System.Drawing.Size(305, 26);
            this.nombre.TabIndex = 99;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(8, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 24);
            this.label1.TabIndex = 100;
            this.label1.Text = "PATERNO MATERNO NOMBRE";
            // 
            // fconductor
            // 
            this.fconductor.Image = global::Puerta.Properties.Resources.Rostro;
            this.fconductor.Location = new System.Drawing.Point(405, 84);
            this.fconductor.Name = "fconductor";
            this.fconductor.Size = new System.Drawing.Size(360, 240);
            this.fconductor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fconductor.TabIndex = 110;
            this.fconductor.TabStop = false;
            this.fconductor.Click += new System.EventHandler(this.fconductor_Click);
            // 
            // importar
            // 
            this.importar.Image = global::Puerta.Properties.Resources.importarfoto;
            this.importar.Location = new System.Drawing.Point(509, 333);
            this.importar.Name = "importar";
            this.importar.Size = new System.Drawing.Size(176, 40);
            this.importar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.importar.TabIndex = 109;
            this.importar.TabStop = false;
            this.importar.Click += new System.EventHandler(this.importar_Click);
            // 
            // cancelar
            // 
            this.cancelar.Image = global::Puerta.Properties.Resources.cancelar_y_salir;
            this.cancelar.Location = new System.Drawing.Point(588, 582);
            this.cancelar.Name = "cancelar";
            this.cancelar.Size = new System.Drawing.Size(176, 80);
            this.cancelar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cancelar.TabIndex = 108;
            this.cancelar.TabStop = false;
            this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
            // 
            // grabar
            // 
            this.grabar.Image = global::Puerta.Properties.Resources.grabar_y_salir;
            this.grabar.Location = new System.Drawing.Point(406, 582);
            this.grabar.Name = "grabar";
            this.grabar.Size = new System.Drawing.Size(176, 80);
            this.grabar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.grabar.TabIndex = 107;
            this.grabar.TabStop = false;
            this.grabar.Click += new System.EventHandler(this.grabar_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Imagenes|*.jpg;*.bmp;*.gif;*.png";
            // 
            // frmUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(822, 692);
            this.Controls.Add(this.fconductor);
            this.Controls.Add(this.importar);
            this.Controls.Add(this.cancelar);
            this.Controls.Add(this.grabar);
            this.Controls.Add(this.muestra);
            this.Controls.Add(this.passw);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.observacion);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nombre);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmUsuario";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usuario del sistema";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUsuario_FormClosing);
            this.Load += new System.EventHandler(this.frmUsuario_Load);
            this.Shown += new System.EventHandler(this.frmUsuario_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.fconductor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grabar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox fconductor;
        private System.Windows.Forms.PictureBox importar;
        private System.Windows.Forms.PictureBox cancelar;
        private System.Windows.Forms.PictureBox grabar;
        private System.Windows.Forms.CheckBox muestra;
        private System.Windows.Forms.TextBox passw;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox observacion;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox nombre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
