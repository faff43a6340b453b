namespace Puerta
{
    partial class FrmRepFechaHora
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRepFechaHora));
            this.btn_ok = new System.Windows.Forms.Button();
            this.fi = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.Location = new System.Drawing.Point(100, 217);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(84, 32);
            this.btn_ok.TabIndex = 26;
            this.btn_ok.Text = "Aceptar";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // fi
            // 
            this.fi.CustomFormat = "dd/MM/yyyy : HH";
            this.fi.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.fi.Location = new System.Drawing.Point(12, 131);
            this.fi.MinDate = new System.DateTime(2013, 1, 1, 0, 0, 0, 0);
            this.fi.Name = "fi";
            this.fi.Size = new System.Drawing.Size(243, 26);
            this.fi.TabIndex = 89;
            // 
            // FrmRepFechaHora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.fi);
            this.Controls.Add(this.btn_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRepFechaHora";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRepFechaHora";
            this.Load += new System.EventHandler(this.FrmRepFechaHora_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.DateTimePicker fi;
    }
}
