using System;
using System.Windows.Forms;

namespace Puerta
{
    /// <summary>
    /// "Loading" notice shown while the camera window starts its cameras; it closes itself.
    /// </summary>
    public partial class FrmCargando : Form
    {
        public FrmCargando()
        {
            InitializeComponent();
        }

        private void cierre_Tick(object sender, EventArgs e)
        {
            cierre.Stop();
            Close();
        }
    }
}
