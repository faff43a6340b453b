namespace Puerta
{
    partial class FrmED
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmED));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tv = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.equipo = new System.Windows.Forms.GroupBox();
            this.eip = new System.Windows.Forms.TextBox();
            this.rdbinterna = new System.Windows.Forms.RadioButton();
            this.rdbprincipal = new System.Windows.Forms.RadioButton();
            this.eliminar = new System.Windows.Forms.PictureBox();
            this.info = new System.Windows.Forms.TextBox();
            this.scamara = new System.Windows.Forms.ComboBox();
            this.etipo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.enombre = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.epw = new System.Windows.Forms.TextBox();
            this.eusr = new System.Windows.Forms.TextBox();
            this.conecta = new System.Windows.Forms.GroupBox();
            this.extraEd = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ert = new System.Windows.Forms.ComboBox();
            this.ees = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.epluma = new System.Windows.Forms.ComboBox();
            this.esp = new System.Windows.Forms.CheckBox();
            this.eep = new System.Windows.Forms.CheckBox();
            this.esv = new System.Windows.Forms.CheckBox();
            this.eev = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.env = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.a = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.estaip = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.estecomentario = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.estanombre = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ipes = new System.Windows.Forms.DataGridView();
            this.valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnGuardar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.conecta.SuspendLayout();
            this.extraEd.SuspendLayout();
            this.equipo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eliminar)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipes)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tv);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.conecta);
            this.splitContainer1.Panel2.Controls.Add(this.equipo);
            this.splitContainer1.Size = new System.Drawing.Size(719, 650);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.TabIndex = 0;
            // 
            // tv
            // 
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.ImageIndex = 0;
            this.tv.ImageList = this.imageList1;
            this.tv.Location = new System.Drawing.Point(0, 0);
            this.tv.Name = "tv";
            this.tv.SelectedImageIndex = 0;
            this.tv.Size = new System.Drawing.Size(236, 650);
            this.tv.TabIndex = 1;
            this.tv.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeSelect);
            this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.tv.Click += new System.EventHandler(this.tv_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pcverde.png");
            this.imageList1.Images.SetKeyName(1, "bdazul.png");
            this.imageList1.Images.SetKeyName(2, "casetaazul.png");
            this.imageList1.Images.SetKeyName(3, "pcazul.png");
            this.imageList1.Images.SetKeyName(4, "wifiazul.png");
            this.imageList1.Images.SetKeyName(5, "dahuaazul.png");
            this.imageList1.Images.SetKeyName(6, "sentinelleazul.png");
            this.imageList1.Images.SetKeyName(7, "edazul.png");
            this.imageList1.Images.SetKeyName(8, "bdgris.png");
            this.imageList1.Images.SetKeyName(9, "casetaazul2.png");
            this.imageList1.Images.SetKeyName(10, "pcazul.png");
            this.imageList1.Images.SetKeyName(11, "wifigris.png");
            this.imageList1.Images.SetKeyName(12, "dahuagris.png");
            this.imageList1.Images.SetKeyName(13, "sentinellegris.png");
            this.imageList1.Images.SetKeyName(14, "edgris.png");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.estaip);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.estecomentario);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.estanombre);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 133);
            this.groupBox1.TabIndex = 75;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Esta Computadora";
            // 
            // estaip
            // 
            this.estaip.Location = new System.Drawing.Point(27, 70);
            this.estaip.Margin = new System.Windows.Forms.Padding(2);
            this.estaip.Name = "estaip";
            this.estaip.Size = new System.Drawing.Size(110, 26);
            this.estaip.TabIndex = 2;
            this.estaip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.estaip_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 102);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 22);
            this.label3.TabIndex = 64;
            this.label3.Text = "Comentario";
            // 
            // estecomentario
            // 
            this.estecomentario.Enabled = false;
            this.estecomentario.Location = new System.Drawing.Point(155, 102);
            this.estecomentario.Margin = new System.Windows.Forms.Padding(2);
            this.estecomentario.MaxLength = 20;
            this.estecomentario.Name = "estecomentario";
            this.estecomentario.Size = new System.Drawing.Size(236, 26);
            this.estecomentario.TabIndex = 4;
            this.estecomentario.Text = "IP NO CORRESPONDE";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(231, 41);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 22);
            this.label4.TabIndex = 62;
            this.label4.Text = "Nombre";
            // 
            // estanombre
            // 
            this.estanombre.Enabled = false;
            this.estanombre.Location = new System.Drawing.Point(155, 70);
            this.estanombre.Margin = new System.Windows.Forms.Padding(2);
            this.estanombre.MaxLength = 20;
            this.estanombre.Name = "estanombre";
            this.estanombre.Size = new System.Drawing.Size(236, 26);
            this.estanombre.TabIndex = 3;
            this.estanombre.Text = "NO CONFIGURADA";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(40, 41);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 22);
            this.label7.TabIndex = 58;
            this.label7.Text = "IP";
            // 
            // conecta
            // 
            this.conecta.Controls.Add(this.extraEd);
            this.conecta.Controls.Add(this.env);
            this.conecta.Controls.Add(this.label2);
            this.conecta.Controls.Add(this.a);
            this.conecta.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.conecta.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.conecta.Location = new System.Drawing.Point(0, 329);
            this.conecta.Name = "conecta";
            this.conecta.Size = new System.Drawing.Size(479, 321);
            this.conecta.TabIndex = 1;
            this.conecta.TabStop = false;
            this.conecta.Text = "Se conecta a ...";
            this.conecta.Visible = false;
            // 
            // extraEd
            // 
            this.extraEd.Controls.Add(this.label9);
            this.extraEd.Controls.Add(this.ert);
            this.extraEd.Controls.Add(this.ees);
            this.extraEd.Controls.Add(this.label5);
            this.extraEd.Controls.Add(this.epluma);
            this.extraEd.Controls.Add(this.esp);
            this.extraEd.Controls.Add(this.eep);
            this.extraEd.Controls.Add(this.esv);
            this.extraEd.Controls.Add(this.eev);
            this.extraEd.Controls.Add(this.label6);
            this.extraEd.Controls.Add(this.label8);
            this.extraEd.Location = new System.Drawing.Point(13, 157);
            this.extraEd.Name = "extraEd";
            this.extraEd.Size = new System.Drawing.Size(388, 161);
            this.extraEd.TabIndex = 73;
            this.extraEd.TabStop = false;
            this.extraEd.Text = "Acciones end device";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 25);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(237, 22);
            this.label9.TabIndex = 74;
            this.label9.Text = "en caso de ... abrir este equipo";
            // 
            // ert
            // 
            this.ert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ert.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ert.FormattingEnabled = true;
            this.ert.Items.AddRange(new object[] {
            "No",
            "Residente",
            "Trabajador"});
            this.ert.Location = new System.Drawing.Point(299, 127);
            this.ert.Name = "ert";
            this.ert.Size = new System.Drawing.Size(61, 28);
            this.ert.TabIndex = 21;
            // 
            // ees
            // 
            this.ees.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ees.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ees.FormattingEnabled = true;
            this.ees.Items.AddRange(new object[] {
            "No",
            "Entro",
            "Salio",
            "Paso"});
            this.ees.Location = new System.Drawing.Point(299, 77);
            this.ees.Name = "ees";
            this.ees.Size = new System.Drawing.Size(61, 28);
            this.ees.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(295, 1);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 22);
            this.label5.TabIndex = 74;
            this.label5.Text = "pluma icono";
            // 
            // epluma
            // 
            this.epluma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.epluma.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.epluma.FormattingEnabled = true;
            this.epluma.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.epluma.Location = new System.Drawing.Point(297, 23);
            this.epluma.Name = "epluma";
            this.epluma.Size = new System.Drawing.Size(50, 28);
            this.epluma.TabIndex = 19;
            // 
            // esp
            // 
            this.esp.AutoSize = true;
            this.esp.Location = new System.Drawing.Point(14, 121);
            this.esp.Name = "esp";
            this.esp.Size = new System.Drawing.Size(202, 26);
            this.esp.TabIndex = 18;
            this.esp.Text = "salida visitante peatonal";
            this.esp.UseVisualStyleBackColor = true;
            // 
            // eep
            // 
            this.eep.AutoSize = true;
            this.eep.Location = new System.Drawing.Point(14, 99);
            this.eep.Name = "eep";
            this.eep.Size = new System.Drawing.Size(216, 26);
            this.eep.TabIndex = 17;
            this.eep.Text = "entrada visitante peatonal";
            this.eep.UseVisualStyleBackColor = true;
            // 
            // esv
            // 
            this.esv.AutoSize = true;
            this.esv.Location = new System.Drawing.Point(14, 76);
            this.esv.Name = "esv";
            this.esv.Size = new System.Drawing.Size(207, 26);
            this.esv.TabIndex = 16;
            this.esv.Text = "salida visitante vehicular";
            this.esv.UseVisualStyleBackColor = true;
            // 
            // eev
            // 
            this.eev.AutoSize = true;
            this.eev.Location = new System.Drawing.Point(14, 53);
            this.eev.Name = "eev";
            this.eev.Size = new System.Drawing.Size(221, 26);
            this.eev.TabIndex = 15;
            this.eev.Text = "entrada visitante vehicular";
            this.eev.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(297, 54);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 22);
            this.label6.TabIndex = 76;
            this.label6.Text = "tipo E/S";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(297, 105);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 22);
            this.label8.TabIndex = 78;
            this.label8.Text = "Res/Trab";
            // 
            // env
            // 
            this.env.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.env.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.env.FormattingEnabled = true;
            this.env.ItemHeight = 20;
            this.env.Location = new System.Drawing.Point(86, 112);
            this.env.Name = "env";
            this.env.Size = new System.Drawing.Size(305, 28);
            this.env.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 77);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 22);
            this.label2.TabIndex = 71;
            this.label2.Text = "Envia datos a ...";
            // 
            // a
            // 
            this.a.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.a.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.a.FormattingEnabled = true;
            this.a.ItemHeight = 20;
            this.a.Location = new System.Drawing.Point(86, 32);
            this.a.Name = "a";
            this.a.Size = new System.Drawing.Size(305, 28);
            this.a.TabIndex = 12;
            // 
            // equipo
            // 
            this.equipo.Controls.Add(this.eip);
            this.equipo.Controls.Add(this.rdbinterna);
            this.equipo.Controls.Add(this.rdbprincipal);
            this.equipo.Controls.Add(this.eliminar);
            this.equipo.Controls.Add(this.info);
            this.equipo.Controls.Add(this.scamara);
            this.equipo.Controls.Add(this.etipo);
            this.equipo.Controls.Add(this.label1);
            this.equipo.Controls.Add(this.enombre);
            this.equipo.Controls.Add(this.label15);
            this.equipo.Controls.Add(this.label14);
            this.equipo.Controls.Add(this.label13);
            this.equipo.Controls.Add(this.epw);
            this.equipo.Controls.Add(this.eusr);
            this.equipo.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.equipo.Location = new System.Drawing.Point(0, 139);
            this.equipo.Name = "equipo";
            this.equipo.Size = new System.Drawing.Size(476, 189);
            this.equipo.TabIndex = 0;
            this.equipo.TabStop = false;
            this.equipo.Text = "Datos del equipo";
            this.equipo.Visible = false;
            // 
            // eip
            // 
            this.eip.Location = new System.Drawing.Point(27, 96);
            this.eip.Margin = new System.Windows.Forms.Padding(2);
            this.eip.Name = "eip";
            this.eip.Size = new System.Drawing.Size(110, 26);
            this.eip.TabIndex = 7;
            this.eip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.eip_KeyPress);
            // 
            // rdbinterna
            // 
            this.rdbinterna.AutoSize = true;
            this.rdbinterna.Location = new System.Drawing.Point(159, 52);
            this.rdbinterna.Margin = new System.Windows.Forms.Padding(2);
            this.rdbinterna.Name = "rdbinterna";
            this.rdbinterna.Size = new System.Drawing.Size(77, 26);
            this.rdbinterna.TabIndex = 6;
            this.rdbinterna.TabStop = true;
            this.rdbinterna.Text = "Interna";
            this.rdbinterna.UseVisualStyleBackColor = true;
            // 
            // rdbprincipal
            // 
            this.rdbprincipal.AutoSize = true;
            this.rdbprincipal.Location = new System.Drawing.Point(38, 52);
            this.rdbprincipal.Margin = new System.Windows.Forms.Padding(2);
            this.rdbprincipal.Name = "rdbprincipal";
            this.rdbprincipal.Size = new System.Drawing.Size(89, 26);
            this.rdbprincipal.TabIndex = 5;
            this.rdbprincipal.TabStop = true;
            this.rdbprincipal.Text = "Principal";
            this.rdbprincipal.UseVisualStyleBackColor = true;
            // 
            // eliminar
            // 
            this.eliminar.Image = global::Puerta.Properties.Resources.eliminar;
            this.eliminar.Location = new System.Drawing.Point(18, 26);
            this.eliminar.Name = "eliminar";
            this.eliminar.Size = new System.Drawing.Size(66, 20);
            this.eliminar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.eliminar.TabIndex = 100;
            this.eliminar.TabStop = false;
            this.eliminar.Click += new System.EventHandler(this.eliminar_Click);
            // 
            // info
            // 
            this.info.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.info.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.info.Location = new System.Drawing.Point(280, 0);
            this.info.Margin = new System.Windows.Forms.Padding(2);
            this.info.Multiline = true;
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(184, 61);
            this.info.TabIndex = 74;
            // 
            // scamara
            // 
            this.scamara.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scamara.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scamara.FormattingEnabled = true;
            this.scamara.Items.AddRange(new object[] {
            "Placa delantera",
            "Placa trasera",
            "Conductor Rostro",
            "Conductor Credencial",
            "Peaton Rostro",
            "Peaton Credencial",
            "Residente",
            "Trabajador Rostro",
            "Trabajador Credencial",
            "Usuario"});
            this.scamara.Location = new System.Drawing.Point(156, 142);
            this.scamara.Name = "scamara";
            this.scamara.Size = new System.Drawing.Size(235, 28);
            this.scamara.TabIndex = 10;
            this.scamara.SelectionChangeCommitted += new System.EventHandler(this.scamara_SelectionChangeCommitted);
            // 
            // etipo
            // 
            this.etipo.AutoSize = true;
            this.etipo.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.etipo.Location = new System.Drawing.Point(155, 29);
            this.etipo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.etipo.Name = "etipo";
            this.etipo.Size = new System.Drawing.Size(85, 27);
            this.etipo.TabIndex = 63;
            this.etipo.Text = "Usuario";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 147);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 22);
            this.label1.TabIndex = 62;
            this.label1.Text = "Nombre";
            // 
            // enombre
            // 
            this.enombre.Location = new System.Drawing.Point(155, 147);
            this.enombre.Margin = new System.Windows.Forms.Padding(2);
            this.enombre.MaxLength = 20;
            this.enombre.Name = "enombre";
            this.enombre.Size = new System.Drawing.Size(236, 26);
            this.enombre.TabIndex = 11;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(278, 67);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(75, 22);
            this.label15.TabIndex = 60;
            this.label15.Text = "Password";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(155, 67);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 22);
            this.label14.TabIndex = 59;
            this.label14.Text = "Usuario";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(40, 67);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 22);
            this.label13.TabIndex = 58;
            this.label13.Text = "IP";
            // 
            // epw
            // 
            this.epw.Location = new System.Drawing.Point(281, 96);
            this.epw.Margin = new System.Windows.Forms.Padding(2);
            this.epw.Name = "epw";
            this.epw.Size = new System.Drawing.Size(110, 26);
            this.epw.TabIndex = 9;
            // 
            // eusr
            // 
            this.eusr.Location = new System.Drawing.Point(155, 96);
            this.eusr.Margin = new System.Windows.Forms.Padding(2);
            this.eusr.Name = "eusr";
            this.eusr.Size = new System.Drawing.Size(110, 26);
            this.eusr.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ipes);
            this.groupBox2.Location = new System.Drawing.Point(725, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(298, 587);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Ip encontradas";
            // 
            // ipes
            // 
            this.ipes.AllowUserToAddRows = false;
            this.ipes.AllowUserToDeleteRows = false;
            this.ipes.AllowUserToOrderColumns = true;
            this.ipes.AllowUserToResizeRows = false;
            this.ipes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ipes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ipes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.valor,
            this.ip,
            this.nombre,
            this.status});
            this.ipes.Location = new System.Drawing.Point(6, 25);
            this.ipes.Name = "ipes";
            this.ipes.ReadOnly = true;
            this.ipes.RowHeadersVisible = false;
            this.ipes.Size = new System.Drawing.Size(285, 560);
            this.ipes.TabIndex = 22;
            // 
            // valor
            // 
            this.valor.HeaderText = "valip";
            this.valor.Name = "valor";
            this.valor.ReadOnly = true;
            this.valor.Visible = false;
            // 
            // ip
            // 
            this.ip.HeaderText = "IP";
            this.ip.Name = "ip";
            this.ip.ReadOnly = true;
            // 
            // nombre
            // 
            this.nombre.HeaderText = "Equipo";
            this.nombre.Name = "nombre";
            this.nombre.ReadOnly = true;
            // 
            // status
            // 
            this.status.HeaderText = "Estatus";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(778, 598);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(2);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(184, 44);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Visible = false;
            // 
            // FrmED
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1028, 657);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmED";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuracion Dispositivos";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.conecta.ResumeLayout(false);
            this.conecta.PerformLayout();
            this.extraEd.ResumeLayout(false);
            this.extraEd.PerformLayout();
            this.equipo.ResumeLayout(false);
            this.equipo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eliminar)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ipes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox equipo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox epw;
        private System.Windows.Forms.TextBox eusr;
        private System.Windows.Forms.GroupBox conecta;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox enombre;
        private System.Windows.Forms.ComboBox a;
        private System.Windows.Forms.ComboBox env;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label etipo;
        private System.Windows.Forms.ComboBox scamara;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox estanombre;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox estecomentario;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView ipes;
        private System.Windows.Forms.GroupBox extraEd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox epluma;
        private System.Windows.Forms.CheckBox esp;
        private System.Windows.Forms.CheckBox eep;
        private System.Windows.Forms.CheckBox esv;
        private System.Windows.Forms.CheckBox eev;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox ees;
        private System.Windows.Forms.DataGridViewTextBoxColumn valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ip;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.ComboBox ert;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox info;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox eliminar;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rdbinterna;
        private System.Windows.Forms.RadioButton rdbprincipal;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.TextBox estaip;
        private System.Windows.Forms.TextBox eip;
    }
}
