namespace Puerta
{
    partial class FrmEntrada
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
            this.label1 = new System.Windows.Forms.Label();
            this.usuario = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.clave = new System.Windows.Forms.TextBox();
            this.entrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Usuario";
            // 
            // usuario
            // 
            this.usuario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.usuario.Location = new System.Drawing.Point(80, 12);
            this.usuario.Name = "usuario";
            this.usuario.Size = new System.Drawing.Size(200, 21);
            this.usuario.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Clave";
            // 
            // clave
            // 
            this.clave.Location = new System.Drawing.Point(80, 45);
            this.clave.Name = "clave";
            this.clave.PasswordChar = '*';
            this.clave.Size = new System.Drawing.Size(200, 20);
            this.clave.TabIndex = 3;
            // 
            // entrar
            // 
            this.entrar.Location = new System.Drawing.Point(180, 80);
            this.entrar.Name = "entrar";
            this.entrar.Size = new System.Drawing.Size(100, 28);
            this.entrar.TabIndex = 4;
            this.entrar.Text = "Entrar";
            this.entrar.Click += new System.EventHandler(this.entrar_Click);
            // 
            // FrmEntrada
            // 
            this.AcceptButton = this.entrar;
            this.ClientSize = new System.Drawing.Size(300, 122);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.usuario);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clave);
            this.Controls.Add(this.entrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmEntrada";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Puerta";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox usuario;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox clave;
        private System.Windows.Forms.Button entrar;
    }
}
