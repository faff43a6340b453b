namespace Puerta
{
    partial class FrmPrincipal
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
            this.menu = new System.Windows.Forms.MenuStrip();
            this.reportes = new System.Windows.Forms.ToolStripMenuItem();
            this.peaton = new System.Windows.Forms.ToolStripMenuItem();
            this.atraerResidente = new System.Windows.Forms.ToolStripMenuItem();
            this.atraerTrabajador = new System.Windows.Forms.ToolStripMenuItem();
            this.dispositivos = new System.Windows.Forms.ToolStripMenuItem();
            this.condovive = new System.Windows.Forms.ToolStripMenuItem();
            this.sanciones = new System.Windows.Forms.ToolStripMenuItem();
            this.etiqueta = new System.Windows.Forms.ToolStripMenuItem();
            this.usuarios = new System.Windows.Forms.ToolStripMenuItem();
            this.camaras = new System.Windows.Forms.ToolStripMenuItem();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportes,
            this.peaton,
            this.atraerResidente,
            this.atraerTrabajador,
            this.dispositivos,
            this.condovive,
            this.sanciones,
            this.etiqueta,
            this.usuarios,
            this.camaras});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(1080, 24);
            this.menu.TabIndex = 0;
            // 
            // reportes
            // 
            this.reportes.Name = "reportes";
            this.reportes.Text = "Reportes";
            this.reportes.Click += new System.EventHandler(this.reportes_Click);
            // 
            // peaton
            // 
            this.peaton.Name = "peaton";
            this.peaton.Text = "Peaton";
            this.peaton.Click += new System.EventHandler(this.peaton_Click);
            // 
            // atraerResidente
            // 
            this.atraerResidente.Name = "atraerResidente";
            this.atraerResidente.Text = "Atraer residente";
            this.atraerResidente.Click += new System.EventHandler(this.atraerResidente_Click);
            // 
            // atraerTrabajador
            // 
            this.atraerTrabajador.Name = "atraerTrabajador";
            this.atraerTrabajador.Text = "Atraer trabajador";
            this.atraerTrabajador.Click += new System.EventHandler(this.atraerTrabajador_Click);
            // 
            // dispositivos
            // 
            this.dispositivos.Name = "dispositivos";
            this.dispositivos.Text = "Dispositivos";
            this.dispositivos.Click += new System.EventHandler(this.dispositivos_Click);
            // 
            // condovive
            // 
            this.condovive.Name = "condovive";
            this.condovive.Text = "CondoVive";
            this.condovive.Click += new System.EventHandler(this.condovive_Click);
            // 
            // sanciones
            // 
            this.sanciones.Name = "sanciones";
            this.sanciones.Text = "Sanciones";
            this.sanciones.Click += new System.EventHandler(this.sanciones_Click);
            // 
            // etiqueta
            // 
            this.etiqueta.Name = "etiqueta";
            this.etiqueta.Text = "Etiqueta";
            this.etiqueta.Click += new System.EventHandler(this.etiqueta_Click);
            // 
            // usuarios
            // 
            this.usuarios.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
            this.usuarios.Name = "usuarios";
            this.usuarios.Text = "Usuarios";
            this.usuarios.DropDownOpening += new System.EventHandler(this.usuarios_DropDownOpening);
            // 
            // camaras
            // 
            this.camaras.Name = "camaras";
            this.camaras.Text = "Camaras";
            this.camaras.Click += new System.EventHandler(this.camaras_Click);
            // 
            // FrmPrincipal
            // 
            this.ClientSize = new System.Drawing.Size(1080, 450);
            this.Controls.Add(this.menu);
            this.MainMenuStrip = this.menu;
            this.Name = "FrmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Puerta";
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem reportes;
        private System.Windows.Forms.ToolStripMenuItem peaton;
        private System.Windows.Forms.ToolStripMenuItem atraerResidente;
        private System.Windows.Forms.ToolStripMenuItem atraerTrabajador;
        private System.Windows.Forms.ToolStripMenuItem dispositivos;
        private System.Windows.Forms.ToolStripMenuItem condovive;
        private System.Windows.Forms.ToolStripMenuItem sanciones;
        private System.Windows.Forms.ToolStripMenuItem etiqueta;
        private System.Windows.Forms.ToolStripMenuItem usuarios;
        private System.Windows.Forms.ToolStripMenuItem camaras;
    }
}
