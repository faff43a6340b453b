namespace Puerta
{
    partial class FrmCondovive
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCondovive));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRegistro = new System.Windows.Forms.Button();
            this.lblApikey = new System.Windows.Forms.Label();
            this.txtBoxApiKey = new System.Windows.Forms.TextBox();
            this.lblCondominio = new System.Windows.Forms.Label();
            this.txtBoxCondominio = new System.Windows.Forms.TextBox();
            this.lblCuenta = new System.Windows.Forms.Label();
            this.txtBoxCuenta = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelDesactivar = new System.Windows.Forms.Panel();
            this.btnDesactivar = new System.Windows.Forms.Button();
            this.panelDesvincular = new System.Windows.Forms.Panel();
            this.dgvDesvincular = new System.Windows.Forms.DataGridView();
            this.panelVincular = new System.Windows.Forms.Panel();
            this.lblDomicilioCondovive = new System.Windows.Forms.Label();
            this.lblDomiciliosBelnevik = new System.Windows.Forms.Label();
            this.cmbBoxCondovive = new System.Windows.Forms.ComboBox();
            this.cmbBoxBelnevik = new System.Windows.Forms.ComboBox();
            this.btnVincularDomicilios = new System.Windows.Forms.Button();
            this.btnDesactivarCondovive = new System.Windows.Forms.Button();
            this.btnDesvincular = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnVincular = new System.Windows.Forms.Button();
            this.lblnota = new System.Windows.Forms.Label();
            this.btnActivar = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelDesactivar.SuspendLayout();
            this.panelDesvincular.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDesvincular)).BeginInit();
            this.panelVincular.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.groupBox1.Controls.Add(this.btnRegistro);
            this.groupBox1.Controls.Add(this.lblApikey);
            this.groupBox1.Controls.Add(this.txtBoxApiKey);
            this.groupBox1.Controls.Add(this.lblCondominio);
            this.groupBox1.Controls.Add(this.txtBoxCondominio);
            this.groupBox1.Controls.Add(this.lblCuenta);
            this.groupBox1.Controls.Add(this.txtBoxCuenta);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(163, 26);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ALTA CONDOVIVE";
            // 
            // btnRegistro
            // 
            this.btnRegistro.BackColor = System.Drawing.Color.White;
            this.btnRegistro.FlatAppearance.BorderSize = 2;
            this.btnRegistro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegistro.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRegistro.Image = global::Puerta.Properties.Resources.Home_50px;
            this.btnRegistro.Location = new System.Drawing.Point(190, 257);
            this.btnRegistro.Margin = new System.Windows.Forms.Padding(2);
            this.btnRegistro.Name = "btnRegistro";
            this.btnRegistro.Size = new System.Drawing.Size(287, 77);
            this.btnRegistro.TabIndex = 6;
            this.btnRegistro.Text = "     REGISTRAR";
            this.btnRegistro.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRegistro.UseVisualStyleBackColor = false;
            this.btnRegistro.Click += new System.EventHandler(this.btnRegistro_Click);
            // 
            // lblApikey
            // 
            this.lblApikey.AutoSize = true;
            this.lblApikey.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApikey.ForeColor = System.Drawing.Color.Black;
            this.lblApikey.Location = new System.Drawing.Point(123, 172);
            this.lblApikey.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblApikey.Name = "lblApikey";
            this.lblApikey.Size = new System.Drawing.Size(68, 19);
            this.lblApikey.TabIndex = 5;
            this.lblApikey.Text = "APIKEY";
            // 
            // txtBoxApiKey
            // 
            this.txtBoxApiKey.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxApiKey.Location = new System.Drawing.Point(199, 166);
            this.txtBoxApiKey.Margin = new System.Windows.Forms.Padding(2);
            this.txtBoxApiKey.Name = "txtBoxApiKey";
            this.txtBoxApiKey.Size = new System.Drawing.Size(278, 29);
            this.txtBoxApiKey.TabIndex = 4;
            // 
            // lblCondominio
            // 
            this.lblCondominio.AutoSize = true;
            this.lblCondominio.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCondominio.Location = new System.Drawing.Point(78, 120);
            this.lblCondominio.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCondominio.Name = "lblCondominio";
            this.lblCondominio.Size = new System.Drawing.Size(114, 19);
            this.lblCondominio.TabIndex = 3;
            this.lblCondominio.Text = "CONDOMINIO";
            // 
            // txtBoxCondominio
            // 
            this.txtBoxCondominio.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCondominio.Location = new System.Drawing.Point(199, 114);
            this.txtBoxCondominio.Margin = new System.Windows.Forms.Padding(2);
            this.txtBoxCondominio.Name = "txtBoxCondominio";
            this.txtBoxCondominio.Size = new System.Drawing.Size(278, 29);
            this.txtBoxCondominio.TabIndex = 2;
            // 
            // lblCuenta
            // 
            this.lblCuenta.AutoSize = true;
            this.lblCuenta.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCuenta.Location = new System.Drawing.Point(119, 68);
            this.lblCuenta.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.Size = new System.Drawing.Size(76, 19);
            this.lblCuenta.TabIndex = 1;
            this.lblCuenta.Text = "CUENTA";
            // 
            // txtBoxCuenta
            // 
            this.txtBoxCuenta.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxCuenta.Location = new System.Drawing.Point(199, 62);
            this.txtBoxCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtBoxCuenta.Name = "txtBoxCuenta";
            this.txtBoxCuenta.Size = new System.Drawing.Size(278, 29);
            this.txtBoxCuenta.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panelDesactivar);
            this.groupBox2.Controls.Add(this.panelDesvincular);
            this.groupBox2.Controls.Add(this.panelVincular);
            this.groupBox2.Controls.Add(this.btnDesactivarCondovive);
            this.groupBox2.Controls.Add(this.btnDesvincular);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.btnVincular);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(11, 41);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(677, 402);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "DOMICILIOS BELNEVIK-CONDOVIVE";
            // 
            // panelDesactivar
            // 
            this.panelDesactivar.Controls.Add(this.btnDesactivar);
            this.panelDesactivar.Location = new System.Drawing.Point(655, 67);
            this.panelDesactivar.Name = "panelDesactivar";
            this.panelDesactivar.Size = new System.Drawing.Size(19, 26);
            this.panelDesactivar.TabIndex = 20;
            // 
            // btnDesactivar
            // 
            this.btnDesactivar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnDesactivar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDesactivar.FlatAppearance.BorderSize = 2;
            this.btnDesactivar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesactivar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesactivar.ForeColor = System.Drawing.Color.White;
            this.btnDesactivar.Image = global::Puerta.Properties.Resources.Home_50px_White;
            this.btnDesactivar.Location = new System.Drawing.Point(107, 166);
            this.btnDesactivar.Margin = new System.Windows.Forms.Padding(2);
            this.btnDesactivar.Name = "btnDesactivar";
            this.btnDesactivar.Size = new System.Drawing.Size(290, 80);
            this.btnDesactivar.TabIndex = 8;
            this.btnDesactivar.Text = "     DESACTIVAR";
            this.btnDesactivar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDesactivar.UseVisualStyleBackColor = false;
            this.btnDesactivar.Click += new System.EventHandler(this.btnDesactivar_Click);
            // 
            // panelDesvincular
            // 
            this.panelDesvincular.Controls.Add(this.dgvDesvincular);
            this.panelDesvincular.Location = new System.Drawing.Point(655, 39);
            this.panelDesvincular.Name = "panelDesvincular";
            this.panelDesvincular.Size = new System.Drawing.Size(19, 19);
            this.panelDesvincular.TabIndex = 19;
            // 
            // dgvDesvincular
            // 
            this.dgvDesvincular.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDesvincular.Location = new System.Drawing.Point(2, 23);
            this.dgvDesvincular.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDesvincular.Name = "dgvDesvincular";
            this.dgvDesvincular.RowTemplate.Height = 24;
            this.dgvDesvincular.Size = new System.Drawing.Size(464, 324);
            this.dgvDesvincular.TabIndex = 4;
            this.dgvDesvincular.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDesvincular_CellClick);
            // 
            // panelVincular
            // 
            this.panelVincular.Controls.Add(this.lblDomicilioCondovive);
            this.panelVincular.Controls.Add(this.lblDomiciliosBelnevik);
            this.panelVincular.Controls.Add(this.cmbBoxCondovive);
            this.panelVincular.Controls.Add(this.cmbBoxBelnevik);
            this.panelVincular.Controls.Add(this.btnVincularDomicilios);
            this.panelVincular.Location = new System.Drawing.Point(655, 13);
            this.panelVincular.Name = "panelVincular";
            this.panelVincular.Size = new System.Drawing.Size(19, 20);
            this.panelVincular.TabIndex = 18;
            // 
            // lblDomicilioCondovive
            // 
            this.lblDomicilioCondovive.AutoSize = true;
            this.lblDomicilioCondovive.Location = new System.Drawing.Point(88, 131);
            this.lblDomicilioCondovive.Name = "lblDomicilioCondovive";
            this.lblDomicilioCondovive.Size = new System.Drawing.Size(231, 17);
            this.lblDomicilioCondovive.TabIndex = 17;
            this.lblDomicilioCondovive.Text = "Selecciona el Domicilio Condovive";
            // 
            // lblDomiciliosBelnevik
            // 
            this.lblDomiciliosBelnevik.AutoSize = true;
            this.lblDomiciliosBelnevik.Location = new System.Drawing.Point(88, 22);
            this.lblDomiciliosBelnevik.Name = "lblDomiciliosBelnevik";
            this.lblDomiciliosBelnevik.Size = new System.Drawing.Size(224, 17);
            this.lblDomiciliosBelnevik.TabIndex = 16;
            this.lblDomiciliosBelnevik.Text = "Selecciona el Domicilio Belnevik";
            // 
            // cmbBoxCondovive
            // 
            this.cmbBoxCondovive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.cmbBoxCondovive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxCondovive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBoxCondovive.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBoxCondovive.FormattingEnabled = true;
            this.cmbBoxCondovive.Location = new System.Drawing.Point(91, 163);
            this.cmbBoxCondovive.Name = "cmbBoxCondovive";
            this.cmbBoxCondovive.Size = new System.Drawing.Size(301, 26);
            this.cmbBoxCondovive.TabIndex = 15;
            // 
            // cmbBoxBelnevik
            // 
            this.cmbBoxBelnevik.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.cmbBoxBelnevik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxBelnevik.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBoxBelnevik.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBoxBelnevik.FormattingEnabled = true;
            this.cmbBoxBelnevik.Location = new System.Drawing.Point(91, 54);
            this.cmbBoxBelnevik.Name = "cmbBoxBelnevik";
            this.cmbBoxBelnevik.Size = new System.Drawing.Size(301, 26);
            this.cmbBoxBelnevik.TabIndex = 14;
            // 
            // btnVincularDomicilios
            // 
            this.btnVincularDomicilios.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnVincularDomicilios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnVincularDomicilios.FlatAppearance.BorderSize = 2;
            this.btnVincularDomicilios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVincularDomicilios.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVincularDomicilios.ForeColor = System.Drawing.Color.White;
            this.btnVincularDomicilios.Image = global::Puerta.Properties.Resources.Real_Estate_50px_White;
            this.btnVincularDomicilios.Location = new System.Drawing.Point(91, 253);
            this.btnVincularDomicilios.Margin = new System.Windows.Forms.Padding(2);
            this.btnVincularDomicilios.Name = "btnVincularDomicilios";
            this.btnVincularDomicilios.Size = new System.Drawing.Size(290, 80);
            this.btnVincularDomicilios.TabIndex = 9;
            this.btnVincularDomicilios.Text = "     VINCULAR";
            this.btnVincularDomicilios.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVincularDomicilios.UseVisualStyleBackColor = false;
            this.btnVincularDomicilios.Click += new System.EventHandler(this.btnVincularDomicilios_Click);
            // 
            // btnDesactivarCondovive
            // 
            this.btnDesactivarCondovive.BackColor = System.Drawing.Color.White;
            this.btnDesactivarCondovive.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnDesactivarCondovive.FlatAppearance.BorderSize = 3;
            this.btnDesactivarCondovive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesactivarCondovive.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesactivarCondovive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnDesactivarCondovive.Image = global::Puerta.Properties.Resources.Denied_50px_Blue;
            this.btnDesactivarCondovive.Location = new System.Drawing.Point(4, 272);
            this.btnDesactivarCondovive.Margin = new System.Windows.Forms.Padding(2);
            this.btnDesactivarCondovive.Name = "btnDesactivarCondovive";
            this.btnDesactivarCondovive.Size = new System.Drawing.Size(174, 121);
            this.btnDesactivarCondovive.TabIndex = 7;
            this.btnDesactivarCondovive.Text = "DESACTIVAR\r\nCONDOVIVE";
            this.btnDesactivarCondovive.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDesactivarCondovive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDesactivarCondovive.UseVisualStyleBackColor = false;
            this.btnDesactivarCondovive.Click += new System.EventHandler(this.btnDesactivarCondovive_Click);
            // 
            // btnDesvincular
            // 
            this.btnDesvincular.BackColor = System.Drawing.Color.White;
            this.btnDesvincular.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnDesvincular.FlatAppearance.BorderSize = 3;
            this.btnDesvincular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesvincular.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesvincular.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnDesvincular.Image = global::Puerta.Properties.Resources.Close_Window_50px_Blue;
            this.btnDesvincular.Location = new System.Drawing.Point(4, 147);
            this.btnDesvincular.Margin = new System.Windows.Forms.Padding(2);
            this.btnDesvincular.Name = "btnDesvincular";
            this.btnDesvincular.Size = new System.Drawing.Size(174, 121);
            this.btnDesvincular.TabIndex = 6;
            this.btnDesvincular.Text = "DESVINCULAR DOMICILIOS";
            this.btnDesvincular.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDesvincular.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDesvincular.UseVisualStyleBackColor = false;
            this.btnDesvincular.Click += new System.EventHandler(this.btnDesvincular_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.panel1.Location = new System.Drawing.Point(183, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(12, 117);
            this.panel1.TabIndex = 5;
            // 
            // btnVincular
            // 
            this.btnVincular.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnVincular.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnVincular.FlatAppearance.BorderSize = 3;
            this.btnVincular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVincular.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVincular.ForeColor = System.Drawing.Color.White;
            this.btnVincular.Image = global::Puerta.Properties.Resources.Real_Estate_50px_White;
            this.btnVincular.Location = new System.Drawing.Point(4, 22);
            this.btnVincular.Margin = new System.Windows.Forms.Padding(2);
            this.btnVincular.Name = "btnVincular";
            this.btnVincular.Size = new System.Drawing.Size(174, 121);
            this.btnVincular.TabIndex = 0;
            this.btnVincular.Text = "VINCULAR DOMICILIOS";
            this.btnVincular.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnVincular.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnVincular.UseVisualStyleBackColor = false;
            this.btnVincular.Click += new System.EventHandler(this.btnVincular_Click);
            // 
            // lblnota
            // 
            this.lblnota.AutoSize = true;
            this.lblnota.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnota.Location = new System.Drawing.Point(204, 125);
            this.lblnota.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblnota.Name = "lblnota";
            this.lblnota.Size = new System.Drawing.Size(265, 17);
            this.lblnota.TabIndex = 3;
            this.lblnota.Text = "Da clic para activar condovive de nuevo";
            // 
            // btnActivar
            // 
            this.btnActivar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(174)))), ((int)(((byte)(234)))));
            this.btnActivar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnActivar.FlatAppearance.BorderSize = 2;
            this.btnActivar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActivar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActivar.ForeColor = System.Drawing.Color.White;
            this.btnActivar.Image = global::Puerta.Properties.Resources.Home_50px_White;
            this.btnActivar.Location = new System.Drawing.Point(198, 155);
            this.btnActivar.Margin = new System.Windows.Forms.Padding(2);
            this.btnActivar.Name = "btnActivar";
            this.btnActivar.Size = new System.Drawing.Size(287, 77);
            this.btnActivar.TabIndex = 7;
            this.btnActivar.Text = "     ACTIVAR";
            this.btnActivar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnActivar.UseVisualStyleBackColor = false;
            this.btnActivar.Click += new System.EventHandler(this.btnActivar_Click);
            // 
            // FrmCondovive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(699, 451);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnActivar);
            this.Controls.Add(this.lblnota);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "FrmCondovive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Belnevik - Condovive";
            this.Load += new System.EventHandler(this.FrmCondovive_Load);
            this.Shown += new System.EventHandler(this.FrmCondovive_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panelDesactivar.ResumeLayout(false);
            this.panelDesvincular.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDesvincular)).EndInit();
            this.panelVincular.ResumeLayout(false);
            this.panelVincular.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnRegistro;
        private System.Windows.Forms.Label lblApikey;
        private System.Windows.Forms.TextBox txtBoxApiKey;
        private System.Windows.Forms.Label lblCondominio;
        private System.Windows.Forms.TextBox txtBoxCondominio;
        private System.Windows.Forms.Label lblCuenta;
        private System.Windows.Forms.TextBox txtBoxCuenta;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblnota;
        private System.Windows.Forms.DataGridView dgvDesvincular;
        private System.Windows.Forms.Button btnVincular;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDesvincular;
        private System.Windows.Forms.Button btnDesactivarCondovive;
        private System.Windows.Forms.Button btnActivar;
        private System.Windows.Forms.Button btnDesactivar;
        private System.Windows.Forms.Button btnVincularDomicilios;
        private System.Windows.Forms.Label lblDomicilioCondovive;
        private System.Windows.Forms.Label lblDomiciliosBelnevik;
        private System.Windows.Forms.ComboBox cmbBoxCondovive;
        private System.Windows.Forms.ComboBox cmbBoxBelnevik;
        private System.Windows.Forms.Panel panelVincular;
        private System.Windows.Forms.Panel panelDesvincular;
        private System.Windows.Forms.Panel panelDesactivar;
    }
}
