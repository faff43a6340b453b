/*
 * Shows a device hierarchy read through clase.clsDispositivos as a tree, lets the user edit the
 * selected device, and adds or deletes devices. On Shown it starts asynchronous pings over the
 * subnet, which fill lip and the ipes grid, and builds this machine's identity string from the C:
 * volume serial plus the "DD" setting. The designer's 5000 ms timer then builds the tree once,
 * colouring each node by whether its IP answered and whether it is this machine. Each new
 * selection first saves the edits made to the previous device. The right-click menu adds child
 * devices by type, or binds a CPU to this machine and exits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Puerta
{
    public partial class FrmED : Form
    {
        /// <summary>
        /// Device currently open in the editor. Its fields are written back and saved on the next
        /// selection or on Asigna, but only while idDispositivo is not 0; muestraArbol sets it to 0
        /// so the first selection has nothing to write back.
        /// </summary>
        private clase.disp seleccionado = new clase.disp();
        /// <summary>
        /// Identity of this machine: the C: volume serial followed by the "DD" setting. A CPU
        /// device whose usr equals it is drawn as this machine.
        /// </summary>
        private string esteCpu = "";
        /// <summary>
        /// IPs that answered a ping, appended by p_PingCompleted. muestraNodo uses IndexOf on it to
        /// choose coloured or grey icons.
        /// </summary>
        private List<string> lip = new List<string>();
        private List<string> lin = new List<string>();
        /// <summary>
        /// Receives one 0 for each answering IP, in the same order as lip.
        /// </summary>
        private List<Byte> lii = new List<byte>();
        /// <summary>
        /// Device of the node last right-clicked. The add handlers use it as the parent, and asigna
        /// saves it as the CPU being bound.
        /// </summary>
        private clase.disp addD = new clase.disp();

        public FrmED()
        {


            InitializeComponent();
        }
       
        /// <summary>
        /// Runs in two phases. First it copies the editor controls back into the previously
        /// selected device and saves it with graba. Then it loads the newly selected node's device
        /// into the editor, chooses which fields and lists to show for its type, and binds the two
        /// combo boxes.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            clase.clsDispositivos qb = new clase.clsDispositivos();
            if (seleccionado.idDispositivo != 0)
            {
                seleccionado.ip = eip.Text; seleccionado.usr = eusr.Text;  seleccionado.nombre = enombre.Text;
                if (seleccionado.tipo == "Caseta")
                {
                    // A Caseta keeps its Principal/Interna choice in pw: "1" for Principal, "0"
                    // for Interna.
                    if (!rdbprincipal.Checked) { seleccionado.pw = "0"; } else { seleccionado.pw = "1"; };
                }
                // SelectedValue is the iddispositivo column set by ValueMember, so conecta and
                // envia store device ids. Each is left unchanged when the box has no selected
                // value.
                if (a.SelectedValue != null){ seleccionado.conecta = Convert.ToInt64(a.SelectedValue.ToString());}
                if (env.SelectedValue != null) { seleccionado.envia = Convert.ToInt64(env.SelectedValue.ToString()); }

                // An ED packs its options into a 7-character pw. Characters 0–3 are flags for eev,
                // esv, eep and esp, and characters 4–6 are the selected indexes of epluma, ees and
                // ert. Example: eev and eep checked, pluma 2, ees "Salio" (index 2), ert "No" (0)
                // gives "1010220".
                if (seleccionado.tipo == "ED")
                {
                    epw.Text = "";
                    if (eev.CheckState  == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    if (esv.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    if (eep.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    if (esp.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    epw.Text += epluma.SelectedIndex.ToString();
                    epw.Text += ees.SelectedIndex.ToString();
                    epw.Text += ert.SelectedIndex.ToString();
                    seleccionado.pw = epw.Text;
                }
                // For a Camara, pw is taken straight from the password box, which conTodo shows
                // for that type.
                if (seleccionado.tipo == "Camara") { seleccionado.pw = epw.Text; }
                qb.graba(seleccionado);
            }
            clase.disp dato = new clase.disp();
            // Tag holds the clase.disp built in muestraNodo. Because seleccionado is set to this
            // same object, later edits and saves go to the node's own data.
            dato = (clase.disp)e.Node.Tag;
            equipo.Visible = true;
            etipo.Text = dato.tipo;
            eip.Text = dato.ip;
            epw.Text = dato.pw;
            eusr.Text = dato.usr;
            enombre.Text = dato.nombre;
            seleccionado = dato;
            conecta.Visible = true;
            // Clears both data sources before the member names are set and the new tables are
            // bound below. A type that runs no query leaves dq or dg as an empty DataTable, so
            // that list ends up empty.
            a.DataSource = null;
            env.DataSource = null;
            DataTable dq = new DataTable();
            DataTable dg = new DataTable();
            a.ValueMember = "iddispositivo";
            a.DisplayMember = "nombre";
            env.ValueMember = "iddispositivo";
            env.DisplayMember = "nombre";
            label2.Visible = true;
            scamara.Visible = false;
            eliminar.Visible = true;
            // Each case picks a field layout (conTodo, conIp, conNada or conPw) and the lists to
            // fill. CPU and Licencia bind a to servidor(). Sentinelle binds a to servidor() and
            // env to cpu(padre). ED binds a to wifi(padre) and env to sentinelle(padre).
            switch (dato.tipo)
            {
                case "Servidor":
                    conTodo();
                    conecta.Visible = false;
                    a.Visible = false;
                    env.Visible = false;
                    eliminar.Visible = false;
                    info.Text = "Servidor de base de datos"+"\r\n" + "maquina con la base de datos"+"\r\n"+"puede ser = que la de caseta";
                    break;
                case "Caseta":
                    // Restores the radio buttons from the stored pw: "1" means Principal, anything
                    // else Interna.
                    if (dato.pw == "1") { rdbprincipal.Checked = true; } else { rdbinterna.Checked = true; }
                    conNada();
                    conecta.Visible = false;
                    a.Visible = false;
                    env.Visible = false;
                    info.Text = "Nombre de la caseta"+"\r\n" +"aparecera en los reportes";
                    break;
                case "CPU":
                    conIp();
                    conecta.Visible = true;
                    dq = qb.servidor();
                    a.Visible = true;
                    env.Visible = false;
                    label2.Visible = false;
                    extraEd.Visible = false;
                    info.Text = "Cpu si es en la que trabajamos"+"\r\n"+"dar asignar"+"\r\n"+"para que cargue configuracion";
                    break;
                case "Licencia":
                    conPw();
                    conecta.Visible = false;
                    dq = qb.servidor();
                    a.Visible = true;
                    env.Visible = false;
                    label2.Visible = false;
                    extraEd.Visible = false;
                    eliminar.Visible = false;
                    info.Text = "Puerto Com asignado por el equipo";
                    break;
                case "Wifi":
                    conTodo();
                    conecta.Visible = false;
                    a.Visible = false;
                    env.Visible = false;
                    extraEd.Visible = false;
                    eliminar.Visible = false;
                    info.Text = "Wifi al que se conectaran los ED"+"\r\n"+"mera mente informativo";
                    break;
                case "Camara":
                    conTodo();
                    conecta.Visible = false;
                    a.Visible = false;
                    env.Visible = false;
                    scamara.Visible = true;
                    eliminar.Visible = false;
                    // Selects the camera role whose text equals the name exactly. FindStringExact
                    // gives -1 when no item matches, which leaves nothing selected.
                    scamara.SelectedIndex = scamara.FindStringExact(enombre.Text);
                    info.Text = "Camaras para asignar fotos"+"\r\n"+"pueden repetirse";
                    break;
                case "Sentinelle":
                    conIp();
                    conecta.Visible = true;
                    a.Visible = true;
                    dq = qb.servidor();
                    env.Visible = true;
                    dg = qb.cpu(dato.padre);
                    extraEd.Visible = false;
                    info.Text = "informativo";
                    eliminar.Visible = false;
                    break;
                case "ED":
                    conIp();
                    conecta.Visible = true;
                    a.Visible = true;
                    dq = qb.wifi(dato.padre);
                    env.Visible = true;
                    dg = qb.sentinelle(dato.padre);
                    extraEd.Visible = true;
                    // Pads pw and then cuts it to exactly 7 characters so the Substring calls
                    // below stay in range. Example: an empty pw becomes "    000", so all four
                    // flags stay unchecked and all three indexes are 0. A full "1010220" is cut
                    // back to itself.
                    epw.Text += "    000"; epw.Text = epw.Text.Substring(0, 7);
                    eev.CheckState = CheckState.Unchecked;
                    esv.CheckState = CheckState.Unchecked;
                    eep.CheckState = CheckState.Unchecked;
                    esp.CheckState = CheckState.Unchecked;
                    epluma.SelectedIndex = 0;
                    ees.SelectedIndex = 0;
                    ert.SelectedIndex = 0;

                    if (epw.Text.Substring(0, 1) == "1") eev.CheckState = CheckState.Checked;
                    if (epw.Text.Substring(1, 1) == "1") esv.CheckState = CheckState.Checked;
                    if (epw.Text.Substring(2, 1) == "1") eep.CheckState = CheckState.Checked;
                    if (epw.Text.Substring(3, 1) == "1") esp.CheckState = CheckState.Checked;
                    epluma.SelectedIndex = Convert.ToInt32(epw.Text.Substring(4, 1));
                    ees.SelectedIndex = Convert.ToInt32(epw.Text.Substring(5, 1));
                    ert.SelectedIndex = Convert.ToInt32(epw.Text.Substring(6, 1));
                      
                    info.Text = "puede ser solo de lectora lado derecho"+"\r\n"+"de pluma izquierdo, pluma"+"\r\n"+"mixto";
                    break;
            }
            // Binds only after ValueMember and DisplayMember are set, then selects the stored
            // conecta and envia ids in the new lists.
            a.DataSource = dq;
            env.DataSource = dg;
            a.SelectedValue = dato.conecta;
            env.SelectedValue = dato.envia;

        }
        /// <summary>
        /// Shows the IP, user and password fields and hides the Caseta radios. Used for Servidor,
        /// Wifi and Camara.
        /// </summary>
        private void conTodo()
        {
            label13.Visible = true;
            label14.Visible = true;
            label15.Visible = true;
            eip.Visible = true;
            eusr.Visible = true;
            epw.Visible = true;
            rdbprincipal.Visible = false;
            rdbinterna.Visible = false;
        }
        /// <summary>
        /// Shows only the IP field. Used for CPU, Sentinelle and ED.
        /// </summary>
        private void conIp()
        {
            label13.Visible = true;
            label14.Visible = false;
            label15.Visible = false;
            eip.Visible = true;
            eusr.Visible = false;
            epw.Visible = false;
            rdbprincipal.Visible = false;
            rdbinterna.Visible = false;
        }
        /// <summary>
        /// Hides the IP, user and password fields and shows the Principal/Interna radios. Used for
        /// Caseta.
        /// </summary>
        private void conNada()
        {
            label13.Visible = false;
            label14.Visible = false;
            label15.Visible = false;
            eip.Visible = false;
            eusr.Visible = false;
            epw.Visible = false;
            rdbprincipal.Visible = true;
            rdbinterna.Visible = true;
        }
        /// <summary>
        /// Shows only the password box, which holds a Licencia's port text; addLicencia fills it
        /// with "COM3".
        /// </summary>
        private void conPw()
        {
            label13.Visible = false;
            label14.Visible = false;
            label15.Visible = false;
            eip.Visible = false;
            eusr.Visible = false;
            epw.Visible = true;
            rdbprincipal.Visible = false;
            rdbinterna.Visible = false;
        }
        private void Form1_Shown(object sender, EventArgs e)
        {
            // GetIps only starts the pings and returns at once. Replies arrive later, until the
            // timer builds the tree.
            GetIps();
            esteCpu = GetHDDSerialNo();
            // asigna stores in "DD" the same suffix it appended to the serial saved as the CPU's
            // usr. So, on a later run, this concatenation rebuilds exactly that usr value.
            esteCpu += System.Configuration.ConfigurationManager.AppSettings["DD"].ToString();

            string strHostName = System.Net.Dns.GetHostName();
            System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(strHostName);

            System.Net.IPAddress[] ipAddress = ipHostEntry.AddressList;
            // Overwrites estaip on every address that is not IPv6 link-local, so the last such
            // address in AddressList wins.
            for (int i = 0; i < ipAddress.Length; i++)
            {
                if (!ipAddress[i].IsIPv6LinkLocal)
                {
                    estaip.Text = ipAddress[i].ToString();
                }
            }
            if (estaip.Text == "127.001. .")
            {
                estaip.Text = "127.000.0.1";
                estecomentario.Text = "NO HAY RED";
            }
        }

        /// <summary>
        /// Rebuilds the tree from bd.arbol(). It resets the selection and hides the editor panels
        /// first, so no stale device is saved on the next AfterSelect.
        /// </summary>
        private void muestraArbol()
        {
            seleccionado.idDispositivo = 0;
            equipo.Visible = false;
            conecta.Visible = false;
            DataTable dt = new DataTable();
            clase.clsDispositivos bd = new clase.clsDispositivos();
            dt = bd.arbol();
            if (dt.Rows.Count > 0)
            {
                // Rows are added in the order arbol() returns them. muestraNodo looks up each
                // parent node by id, so a parent row must come before its children.
                foreach (DataRow r in dt.Rows)
                {


                    // Skips type 8, the type addLicencia creates, so Licencia devices do not
                    // appear when the tree is loaded.
                    if (Convert.ToInt16(r["tipo"].ToString()) != 8)
                    {
                        
                        clase.disp c = new clase.disp();
                        c.idDispositivo = Convert.ToInt64(r["iddispositivo"].ToString());
                        c.ip = r["ip"].ToString();
                        c.nombre = r["nombre"].ToString();
                        c.padre = Convert.ToInt32(r["padre"].ToString());
                        c.pw = r["pw"].ToString();
                        c.itipo = Convert.ToInt16(r["tipo"].ToString());
                        c.tipo = r["stipo"].ToString();
                        c.usr = r["usr"].ToString();
                        c.conecta = Convert.ToInt64(r["conecta"].ToString());
                        c.envia = Convert.ToInt64(r["envia"].ToString());
                        muestraNodo(c);
                    }
                }
            }
           // Expands every node once all rows have been added.
           tv.ExpandAll();
        }

        /// <summary>
        /// Builds one tree node and attaches it under its parent; it also writes the device name
        /// into the grid row for its IP. The icon index follows the image list's layout: 0 is the
        /// green PC for this machine, an answering IP uses itipo (blue set 1–7), and a silent IP
        /// uses itipo + 7 (grey set 8–14). Example: a Sentinelle (itipo 6) that answered gets image
        /// 6; one that did not gets image 13.
        /// </summary>
        private void muestraNodo(clase.disp d)
        {
            TreeNode t = new TreeNode();
            int util =0;

            util = lip.IndexOf(d.ip);
            int a = -1;
            if (util > -1)
            {
                // lip contains the IP, so a grid row with that IP text in column 1 exists, and
                // First() takes the earliest such row.
                DataGridViewRow row = ipes.Rows
                                       .Cast<DataGridViewRow>()
                                       .Where(r => r.Cells[1].Value.ToString().Equals(d.ip))
                                       .First();
                a = row.Index;
            }
            if (a > -1)
            {
                // Fills the grid's "Equipo" column with the name of the device that owns this IP.
                ipes.Rows[a].Cells[2].Value = d.nombre;
            }
            // itipo 3 is the CPU type that addCpu creates. A CPU whose usr matches esteCpu is this
            // machine and is drawn green.
            if (d.itipo == 3 && d.usr == esteCpu)
            {
                t = new TreeNode()
                {
                    Name = d.idDispositivo.ToString(),
                    Text = d.nombre,
                    Tag = d,

                    ImageIndex = 0,
                    SelectedImageIndex = 0,
                    ForeColor = Color.Green
                };
                estanombre.Text = d.nombre;
                // Clears the mismatch comment only when the detected local IP equals the IP stored
                // for this CPU.
                if (estaip.Text == d.ip)
                {
                    estecomentario.Text = "";
                }
                if (a > -1)
                {
                    ipes.Rows[a].DefaultCellStyle.BackColor = Color.ForestGreen;
                }
            }
            else
            {
                if (util == -1)
                {
                    // A Caseta (itipo 2) with no answering IP gets image 9 and black text. Other
                    // silent devices are drawn in dark grey.
                    if (d.itipo == 2)
                    {
                        t = new TreeNode()
                        {
                            Name = d.idDispositivo.ToString(),
                            Text = d.nombre,
                            Tag = d,

                            ImageIndex = d.itipo+7,
                            SelectedImageIndex = d.itipo + 7,
                            ForeColor = Color.Black
                        };
                    }
                    else
                    {
                        t = new TreeNode()
                        {
                            Name = d.idDispositivo.ToString(),
                            Text = d.nombre,
                            Tag = d,

                            ImageIndex = d.itipo + 7,
                            SelectedImageIndex = d.itipo + 7,
                            ForeColor = Color.DarkGray
                        };
                    }

                }
                else
                {
                    t = new TreeNode()
                    {
                        Name = d.idDispositivo.ToString(),
                        Text = d.nombre,
                        Tag = d,

                        ImageIndex = d.itipo,
                        SelectedImageIndex = d.itipo,
                        ForeColor = Color.Black
                    };
                }
            }
            
            // Finds the parent by node Name, which is the id as text, searching the whole tree. It
            // attaches the node to the first match.
            if (d.padre > 0)
            {
                string show = d.padre.ToString();
                TreeNode[] ad = tv.Nodes.Find(show, true);
                TreeNode nodo = ad[0];
                nodo.Nodes.Add(t);

            }
            else
            {
                // Devices with padre 0 or less become root nodes.
                tv.Nodes.Add(t);
            }

        }
                

        /// <summary>
        /// On a right click, HitTest picks the node under the pointer rather than the selected
        /// node. The menu offers one action by type: Servidor adds a Caseta, Caseta adds a CPU, CPU
        /// offers Asigna, and Sentinelle adds an End device.
        /// </summary>
        private void tv_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button == MouseButtons.Right)
            {
                ContextMenu m = new ContextMenu();
                TreeNode nodo = tv.HitTest(me.X, me.Y).Node;
                if (nodo == null) { return; }
                addD = (clase.disp)nodo.Tag;
                if (addD.tipo == "Servidor"){ m.MenuItems.Add("+ Caseta", new EventHandler(addCaseta)); }
                if (addD.tipo == "Caseta") { m.MenuItems.Add("+ CPU", new EventHandler(addCpu)); }
                if (addD.tipo == "CPU") {
                    m.MenuItems.Add("Asigna", new EventHandler(asigna));
                }
                if (addD.tipo == "Sentinelle") { m.MenuItems.Add("+ End device", new EventHandler(addEd)); }
                m.Show(tv, new Point(me.X, me.Y));
            }
        }
        /// <summary>
        /// Saves the pending edits in the same way AfterSelect does, then binds the right-clicked
        /// CPU to this machine. It saves the new identity in the CPU's usr and in the "DD" setting,
        /// writes the configuration, and exits the application.
        /// </summary>
        private void asigna(object sender, EventArgs e)
        {
            clase.clsDispositivos qb = new clase.clsDispositivos();
            if (seleccionado.idDispositivo != 0)
            {
                seleccionado.ip = eip.Text;
                seleccionado.usr = eusr.Text;
                seleccionado.nombre = enombre.Text;
                if (seleccionado.tipo == "Caseta")
                {
                    if (!rdbprincipal.Checked) { seleccionado.pw = "0"; } else { seleccionado.pw = "1"; };
                }
                if (a.SelectedValue != null) { seleccionado.conecta = Convert.ToInt64(a.SelectedValue.ToString()); }
                if (env.SelectedValue != null) { seleccionado.envia = Convert.ToInt64(env.SelectedValue.ToString()); }

                if (seleccionado.tipo == "ED")
                {
                    epw.Text = "";
                    if (eev.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    if (esv.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    if (eep.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    if (esp.CheckState == CheckState.Checked) { epw.Text += "1"; } else { epw.Text += "0"; };
                    epw.Text += epluma.SelectedIndex.ToString();
                    epw.Text += ees.SelectedIndex.ToString();
                    epw.Text += ert.SelectedIndex.ToString();
                    seleccionado.pw = epw.Text;
                }
                if (seleccionado.tipo == "Camara") { seleccionado.pw = epw.Text; }
                qb.graba(seleccionado);
            }

            System.Configuration.Configuration qd = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            string D1 = GetHDDSerialNo();
            // D2 is the current milliseconds as three digits, 000 to 999. For serial S at a time
            // ending in .047, D1 is S + "047" and "DD" becomes "047"; Form1_Shown later rebuilds
            // esteCpu as S + "047".
            string D2 = DateTime.Now.ToString("fff");
            D1 += D2;
            qd.AppSettings.Settings["DD"].Value = D2;

            addD.usr = D1;
            clase.clsDispositivos aD = new clase.clsDispositivos();
            // desAsigna is called with the new identity before graba saves addD with usr = D1.
            aD.desAsigna(D1);
            aD.graba(addD);
            // Saves the modified settings and copies the full configuration to the first file
            // name. If that throws, it saves again and copies to the second name.
            try
            {
                qd.Save(System.Configuration.ConfigurationSaveMode.Modified);
                qd.SaveAs("OneAccess.vshost.exe.Config", System.Configuration.ConfigurationSaveMode.Full, true);
            }
            catch
            {
                qd.Save(System.Configuration.ConfigurationSaveMode.Modified);
                qd.SaveAs("OneAccess.exe.Config", System.Configuration.ConfigurationSaveMode.Full, true);
            }
            // Exits so the new "DD" value is read on the next start.
            Application.Exit();
        }
        /// <summary>
        /// Creates a Caseta under the right-clicked Servidor. graba returns the new id, which
        /// becomes the parent of the default Sentinelle and Wifi added right after. pw follows the
        /// current state of the Principal radio.
        /// </summary>
        private void addCaseta(object sender, EventArgs e) {
            clase.disp d = new clase.disp();
            d.itipo = 2;
            d.nombre = "Caseta nueva";
            d.padre = addD.idDispositivo;
            d.ip = "";
            if (rdbprincipal.Checked) { d.pw = "1"; } else {d.pw = "0"; };
            d.tipo="Caseta";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
            addSentinelle(d.idDispositivo);
            addWifi(d.idDispositivo);
        }
        /// <summary>
        /// Creates a CPU under the right-clicked Caseta, with conecta set to that Caseta's parent.
        /// It then adds one Licencia and ten cameras, one for each scamara item from index 0 to 9.
        /// </summary>
        private void addCpu(object sender, EventArgs e) {
            clase.disp d = new clase.disp();
            d.itipo = 3;
            d.nombre = "Cpu nueva";
            d.padre = addD.idDispositivo;
            d.ip = "192.168.1.3";
            d.pw = "";
            d.tipo = "CPU";
            d.usr = "";
            // addD is the Caseta here, so this stores the Caseta's parent id.
            d.conecta = addD.padre;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
            addLicencia(d.idDispositivo);
            for (int i = 0; i < 10; i++) {
                addCamara(d.idDispositivo, i);
            }
        }
        /// <summary>
        /// Adds a camera with a generic name under the right-clicked device.
        /// </summary>
        private void addCamara(object sender, EventArgs e) {
            clase.disp d = new clase.disp();
            d.itipo = 5;
            d.nombre = "Camara nueva";
            d.padre = addD.idDispositivo;
            d.ip = "192.168.1.5";
            d.pw = "";
            d.tipo = "Camara";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
        }
        /// <summary>
        /// Adds a camera under the given CPU id. Its name is overwritten with the scamara item at
        /// index tipo, so tipo must be a valid item index (0–9 for the list set in the designer).
        /// </summary>
        private void addCamara(long id,int tipo)
        {
            clase.disp d = new clase.disp();
            d.itipo = 5;
            d.nombre = "Camara nueva";
            d.nombre = scamara.Items[tipo].ToString();
            d.padre = id;
            d.ip = "192.168.1.5";
            d.pw = "";
            d.tipo = "Camara";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
        }
        /// <summary>
        /// Adds a Licencia (itipo 8) with port text "COM3". muestraNodo shows it now, although
        /// muestraArbol leaves type 8 out on reload.
        /// </summary>
        private void addLicencia(long id)
        {
            clase.disp d = new clase.disp();
            d.itipo = 8;
            d.nombre = "Licencia";
            d.padre = id;
            d.ip = "";
            d.pw = "COM3";
            d.tipo = "Licencia";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
        }
        /// <summary>
        /// Adds a Sentinelle under the right-clicked device. The long overload below does the same
        /// under an explicit parent id.
        /// </summary>
        private void addSentinelle(object sender, EventArgs e){
            clase.disp d = new clase.disp();
            d.itipo = 6;
            d.nombre = "Sentinelle nueva";
            d.padre = addD.idDispositivo;
            d.ip = "192.168.1.6";
            d.pw = "";
            d.tipo = "Sentinelle";
            d.usr = "";
            d.conecta = 0;
            d.envia =0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
        }
        private void addSentinelle(long id){
            clase.disp d = new clase.disp();
            d.itipo = 6;
            d.nombre = "Sentinelle nueva";
            d.padre = id;
            d.ip = "192.168.1.6";
            d.pw = "";
            d.tipo = "Sentinelle";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
        }

        /// <summary>
        /// Adds an end device under the right-clicked Sentinelle, with conecta set to that
        /// Sentinelle's parent id.
        /// </summary>
        private void addEd(object sender, EventArgs e)
        {
            clase.disp d = new clase.disp();
            d.itipo = 7;
            d.nombre = "ED nuevo";
            d.padre = addD.idDispositivo;
            d.ip = "192.168.1.7";
            d.pw = "";
            d.tipo = "ED";
            d.usr = "";
            d.conecta = addD.padre;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb = new clase.clsDispositivos();
            d.idDispositivo = qb.graba(d);
            muestraNodo(d);
        } 
        /// <summary>
        /// Adds a Wifi under the right-clicked device. The long overload below takes the parent id
        /// explicitly.
        /// </summary>
        private void addWifi(object sender, EventArgs e){
            clase.disp d = new clase.disp();
            d.itipo = 4;
            d.nombre = "Wifi nuevo";
            d.padre = addD.idDispositivo;
            d.ip = "192.168.1.4";
            d.pw = "";
            d.tipo = "Wifi";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb =new clase.clsDispositivos();
            d.idDispositivo=qb.graba(d);
            muestraNodo(d);
        }
        private void addWifi(long id){
            clase.disp d = new clase.disp();
            d.itipo = 4;
            d.nombre = "Wifi nuevo";
            d.padre = id;
            d.ip = "192.168.1.4";
            d.pw = "";
            d.tipo = "Wifi";
            d.usr = "";
            d.conecta = 0;
            d.envia = 0;
            d.idDispositivo = 0;
            clase.clsDispositivos qb =new clase.clsDispositivos();
            d.idDispositivo=qb.graba(d);
            muestraNodo(d);
        }

        /// <summary>
        /// Before the selection moves, copies the edited name into the node being left, so a rename
        /// shows in the tree. AfterSelect then saves that device.
        /// </summary>
        private void tv_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (tv.SelectedNode != null) {
                tv.SelectedNode.Text = enombre.Text;
            }
        }

        private void scamara_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Copies the chosen camera role into the name field, which is saved as the camera's
            // nombre.
            enombre.Text = scamara.SelectedItem.ToString();
        }

        /// <summary>
        /// Returns ProcessorId of the first Win32_Processor instance; later instances are skipped
        /// because cpuInfo is no longer empty.
        /// </summary>
        public static string GetCPUId()
        {
            string cpuInfo = string.Empty;
            string temp = string.Empty;
            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Processor");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();
            foreach (System.Management.ManagementObject mo in moc)
            {
                if (cpuInfo == string.Empty)
                {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuInfo;
        }

        /// <summary>
        /// Moves to the first Win32_BaseBoard instance and returns its SerialNumber.
        /// </summary>
        public static string GetMotherBoardID()
        {
            System.Management.ManagementClass mbs = new System.Management.ManagementClass("Win32_BaseBoard");
            System.Management.ManagementObjectCollection mbsList = mbs.GetInstances();
            System.Management.ManagementObjectCollection.ManagementObjectEnumerator testing = mbsList.GetEnumerator();
            testing.MoveNext();
            return ((System.Management.ManagementObject)testing.Current).Properties["SerialNumber"].Value.ToString();
        }

        /// <summary>
        /// Concatenates the physical addresses of all network interfaces, in enumeration order,
        /// with no separator.
        /// </summary>
        public static string GetMacAddress()
        {
            string address = "";
            System.Net.NetworkInformation.NetworkInterface[] nic = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (System.Net.NetworkInformation.NetworkInterface nics in nic)
            {
                System.Net.NetworkInformation.PhysicalAddress address2 = nics.GetPhysicalAddress();
                address += address2.ToString();
            }
            return address;
        }

        /// <summary>
        /// Returns the UUID of the first Win32_ComputerSystemProduct instance, or an empty string
        /// if there is none.
        /// </summary>
        public static string UUID()
        {
            String uuid = String.Empty;
            ManagementClass mc = new ManagementClass("Win32_ComputerSystemProduct");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                uuid = mo.Properties["UUID"].Value.ToString();
                break;
            }
            return uuid;
        }
        /// <summary>
        /// Returns the VolumeSerialNumber of the logical disk whose DeviceID is "C:", or an empty
        /// string if no such disk is found. This value is the base of the machine identity used by
        /// esteCpu and asigna.
        /// </summary>
        public static string GetHDDSerialNo()
        {
            ManagementClass mangnmt = new ManagementClass("Win32_LogicalDisk");
            ManagementObjectCollection mcol = mangnmt.GetInstances();
            String result = "";
            foreach (ManagementObject strt in mcol)
            {
                if (Convert.ToString(strt["DeviceID"]) == "C:")
                    result = result + Convert.ToString(strt["VolumeSerialNumber"]);
            }
            return result;
        }
        private void GetIps()
        {

            object userTocken = new object();

            try
            {
                // The host number is appended directly to this text, so a subred setting must end
                // with a dot.
                string ipRange = System.Configuration.ConfigurationManager.AppSettings["subred"] ?? "192.168.1."; //subred
                // Covers hosts 1 to 254 of the subred setting (192.168.1.x by default); 0 and 255 are skipped.
                for (int i = 1; i < 255; i++)
                {

                    string ip = ipRange + i.ToString();

                    Ping ping = new Ping();
                    ping.PingCompleted += new PingCompletedEventHandler(p_PingCompleted);
                    // Each address gets its own Ping with a 1000 ms timeout. The address is passed
                    // as the user token so p_PingCompleted knows which host replied.
                    ping.SendAsync(ip, 1000, ip);


                }
            }
            catch { }


        }

        /// <summary>
        /// Records only successful replies: the IP goes into lip and a new grid row is added. The
        /// event is raised through the synchronization context captured by SendAsync, so it runs on
        /// the UI thread here.
        /// </summary>
        private void p_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            string ip = (string)e.UserState;

            if (e.Reply != null && e.Reply.Status == IPStatus.Success)
            {

                lip.Add(ip);
                lii.Add(0);
                String currency = "";


                int a = ipes.Rows.Add();
                ipes.Rows[a].Cells[0].Value = parteIP(ip);
                ipes.Rows[a].Cells[1].Value = ip;
                ipes.Rows[a].Cells[2].Value = currency;


            }

        }
        /// <summary>
        /// Returns the last of four dot-separated parts as a uint, or 0 when the text does not have
        /// exactly four parts.
        /// </summary>
        private uint parteIP(string IPNumber)
        {
            uint uintipNumber = 0;
            string[] arrIP = IPNumber.Split('.');
            if (arrIP.Length == 4)
            {
                uintipNumber = Convert.ToUInt32(arrIP[3]);
            }
            return uintipNumber;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stops the timer so the tree is built only once. The designer starts it with a 5000
            // ms interval, which leaves time for 1000 ms pings to come back.
            timer1.Stop();
            muestraArbol();
        }

        /// <summary>
        /// Asks for confirmation, then deletes the selected device through elimina and closes the
        /// form. Closing ends the application through Form1_FormClosed.
        /// </summary>
        private void eliminar_Click(object sender, EventArgs e)
        {
            DialogResult f= MessageBox.Show("Estas seguro de ELIMINAR el dispositivo "+"\r\n" +" y todas sus dependencias", "Advertencia",
  MessageBoxButtons.YesNo);
            if (f == DialogResult.No)
            {
                return;
            }else {
                clase.clsDispositivos g = new clase.clsDispositivos();
                g.elimina(seleccionado);
                this.Close();
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this form ends the whole application.
            Application.Exit();
        }

        /// <summary>
        /// Lets through only digits, '.' and control characters such as backspace; any other typed
        /// key is discarded.
        /// </summary>
        private void estaip_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((!char.IsControl(e.KeyChar))
           && (!char.IsDigit(e.KeyChar))
           && !(e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same digits, '.' and control-key filter to the device IP box.
        /// </summary>
        private void eip_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsControl(e.KeyChar))
           && (!char.IsDigit(e.KeyChar))
           && !(e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }
    }
}
