/*
 * Lets the user pick a date and hour and returns it as text in the public fecha field.
 */
using System;
using System.Windows.Forms;

namespace Puerta
{
    public partial class FrmRepFechaHora : Form
    {
        public string fecha = "";
        public FrmRepFechaHora()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Minutes and seconds are written as zero, so 14:37 becomes 14:00:00. If Aceptar is
            // never pressed, fecha stays empty.
            this.fecha = this.fi.Value.ToString("yyyy/MM/dd HH:00:00");
            this.Close();
        }

        private void FrmRepFechaHora_Load(object sender, EventArgs e)
        {
            this.fi.Value = DateTime.Now;
        }
    }
}
