/*
 * Builds, edits and prints a visitor label on a form whose texts, pictures and barcode panel can
 * be dragged onto panel1, the printable area, with positions and text size kept in the
 * application's AppSettings. The parameterless constructor opens it as an editor with a sample
 * barcode. The other constructor takes one visitor's data and a barcode value and starts
 * minimized; Form1_Load then fills the controls, prints once and closes. Dragging runs through
 * per-control MouseDown, MouseMove and MouseUp handlers that share the posMouseForm pointer
 * fields, and every drop ends in heredar_panel, which either adopts the control into panel1 or
 * sends it back to its default spot on the form. doc_PrintPage draws only the elements lying
 * within panel1's size, at their Location values, and picBoxGrabar_Click writes the layout back to
 * the config file and exits.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Puerta
{
   /// <summary>
   /// Ten controls are draggable: six labels, three picture boxes and panelResultado. Each has its
   /// own offset and position fields, a pressed flag, a default position and four methods
   /// (MouseMove, MouseDown, MouseUp and a Mover method). All of them share heredar_panel and the
   /// posMouseForm fields, and 21 settings keys: an X and a Y key for each control plus tl.
   /// </summary>
   public class frmEtiqueta: Form
   { 
    /// <summary>The label's logo: the setting "logo", else the program's own logo path.</summary>
    private static readonly string rutaLogo = System.Configuration.ConfigurationManager.AppSettings["logo"] ?? @"C:\PelvoTia\logo.png";
    /// <summary>
    /// posMouseForm holds the pointer in the dragged control's parent coordinates and is shared by
    /// all controls. For each control, posMouse* keeps the grab offset taken at MouseDown, and
    /// posAct* mirrors its Location from MouseDown on.
    /// </summary>
    int posMouseFormX = 0;
    int posMouseFormY = 0;
    //--------------------------------------
    int posMouseLabelNombreX = 0;
    int posMouseLabelNombreY = 0;
    int posActLabelNombreX = 0;
    int posActLabelNombreY = 0;
    //--------------------------------------
    int posMouseLabelDepartamentoX = 0;
    int posMouseLabelDepartamentoY = 0;
    int posActLabelDepartamentoX = 0;
    int posActLabelDepartamentoY = 0;
    //--------------------------------------
    int posMouseLabelEmpresaX = 0;
    int posMouseLabelEmpresaY = 0;
    int posActLabelEmpresaX = 0;
    int posActLabelEmpresaY = 0;
    //--------------------------------------
    int posMouseLabelVisita_aX = 0;
    int posMouseLabelVisita_aY = 0;
    int posActLabelVisita_aX = 0;
    int posActLabelVisita_aY = 0;
    //--------------------------------------
    int posMouseLabelObjetosX = 0;
    int posMouseLabelObjetosY = 0;
    int posActLabelObjetosX = 0;
    int posActLabelObjetosY = 0;
    //--------------------------------------
    int posMouseLabelBienvenidoX = 0;
    int posMouseLabelBienvenidoY = 0;
    int posActLabelBienvenidoX = 0;
    int posActLabelBienvenidoY = 0;
    //--------------------------------------
    int posMousepictureBoxCredencialX = 0;
    int posMousepictureBoxCredencialY = 0;
    int posActpictureBoxCredencialX = 0;
    int posActpictureBoxCredencialY = 0;
    //--------------------------------------
    int posMousepictureBoxLogoX = 0;
    int posMousepictureBoxLogoY = 0;
    int posActpictureBoxLogoX = 0;
    int posActpictureBoxLogoY = 0;
    //--------------------------------------
    int posMousepictureBoxRostroX = 0;
    int posMousepictureBoxRostroY = 0;
    int posActpictureBoxRostroX = 0;
    int posActpictureBoxRostroY = 0;
    //--------------------------------------
    int posMousepanelResultadoX = 0;
    int posMousepanelResultadoY = 0;
    int posActpanelResultadoX = 0;
    int posActpanelResultadoY = 0;
    //--------------------------------------
    //--------------------------------------
    int labelNombreDefaulPosX = 370;
    int labelNombreDefaulPosY = 12;

    int labelDepartamentoDefaulPosX = 370;
    int labelDepartamentoDefaulPosY = 42;

    int labelEmpresaDefaulPosX = 370;
    int labelEmpresaDefaulPosY = 72;

    int labelVisita_aDefaulPosX = 370;
    int labelVisita_aDefaulPosY = 102;

    int labelObjetosDefaulPosX = 370;
    int labelObjetosDefaulPosY = 102;

    int labelBienvenidoDefaulPosX = 370;
    int labelBienvenidoDefaulPosY = 132;

    int pictureBoxCredencialDefaulPosX = 370;
    int pictureBoxCredencialDefaulPosY = 160;

    int pictureBoxLogoDefaulPosX = 485;
    int pictureBoxLogoDefaulPosY = 160;

    int pictureBoxRostroDefaulPosX = 600;
    int pictureBoxRostroDefaulPosY = 160;

    int panelResultadoDefaulPosX = 370;
    int panelResultadoDefaulPosY = 240;
    //--------------------------------------
    bool labelNombrePresionado = false;
    bool labelDepartamentoPresionado = false;
    bool labelEmpresaPresionado = false;
    bool labelVisita_aPresionado = false;
    bool labelObjetosPresionado = false;
    bool labelBienvenidoPresionado = false;
    bool pictureBoxCredencialPresionado = false;
    bool pictureBoxLogoPresionado = false;
    bool pictureBoxRostroPresionado = false;
    bool panelResultadoPresionado = false;
    //--------------------------------------

    Image idfotocrede;
    Image idfotorostro;
    /// <summary>
    /// Holds the file picked in picBoxCargaLogo_Click until it is written to rutaLogo as PNG and
    /// disposed.
    /// </summary>
    Bitmap image;
    /// <summary>
    /// Selects the mode: true for the editor, false when the data constructor is used. When false,
    /// Form1_Load prints and closes the form.
    /// </summary>
    bool banderaeditor = true;
    private System.ComponentModel.IContainer components = null;

    //Variables recibidas del acceso
    string nombre = "";
    string departamento = "";
    string empresa = "";
    string visita = "";
    string objetos = "";
    string idpeaton = "";

    /// <summary>
    /// Whole-number text size doc_PrintPage uses for every printed label, read from the tl setting
    /// in the constructors. The + and - buttons change the on-screen fonts but not this value, so
    /// within one session the printout keeps the size loaded at start.
    /// </summary>
    int tamañoletra = 0;

    /// <summary>
    /// Editor mode. Every key read below must exist and hold a number. AppSettings returns null for
    /// a missing key, which makes the .ToString() call throw, and Convert.ToInt32 throws on text
    /// that is not a whole number.
    /// </summary>
    public frmEtiqueta()
    {
      InitializeComponent();
      // Encodes the fixed sample value at panelResultado's current size. Only that size matters to
      // the image, so running this before the panel is positioned makes no difference.
      buttonGenerar_Click();
      // Each pair is applied while the control is still a child of the form, as
      // InitializeComponent left it; heredar_panel at the end then moves inside panel1 every
      // control whose coordinates fall in it. Example: lnx=20, lny=30 puts labelNombre at (20,30)
      // on the form, and since 20 < 360 and 30 < 212 it becomes panel1's child at the same
      // numbers. Because panel1 sits at (0,0), the same numbers describe the same spot in either
      // parent.
      int LabelNombreX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lnx"].ToString());
      int LabelNombreY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lny"].ToString());
      labelNombre.Location = new Point(LabelNombreX, LabelNombreY);
      //----------------------------------------------------------------------------
      int LabelDepartamentoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ldx"].ToString());
      int LabelDepartamentoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ldy"].ToString());
      labelDepartamento.Location = new Point(LabelDepartamentoX, LabelDepartamentoY);
      //----------------------------------------------------------------------------
      int LabelMotivoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lex"].ToString());
      int LabelMotivoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ley"].ToString());
      labelEmpresa.Location = new Point(LabelMotivoX, LabelMotivoY);
      //----------------------------------------------------------------------------
      int LabelVisitaX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lvx"].ToString());
      int LabelVisitaY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lvy"].ToString());
      labelVisita_a.Location = new Point(LabelVisitaX, LabelVisitaY);
      //----------------------------------------------------------------------------
      int LabelNotaX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lox"].ToString());
      int LabelNotaY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["loy"].ToString());
      labelObjetos.Location = new Point(LabelNotaX, LabelNotaY);
      //----------------------------------------------------------------------------
      int LabelBienvenidoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lbx"].ToString());
      int LabelBienvenidoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lby"].ToString());
      labelBienvenido.Location = new Point(LabelBienvenidoX, LabelBienvenidoY);
      //----------------------------------------------------------------------------
      int CredencialX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lcx"].ToString());
      int CredencialY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lcy"].ToString());
      pictureBoxCredencial.Location = new Point(CredencialX, CredencialY);
      //----------------------------------------------------------------------------
      int LogoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["llx"].ToString());
      int LogoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lly"].ToString());
      pictureBoxLogo.Location = new Point(LogoX, LogoY);
      //----------------------------------------------------------------------------
      int RostroX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lrx"].ToString());
      int RostroY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lry"].ToString());
      pictureBoxRostro.Location = new Point(RostroX, RostroY);
      //----------------------------------------------------------------------------
      int BarcodeX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lbcx"].ToString());
      int BarcodeY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lbcy"].ToString());
      panelResultado.Location = new Point(BarcodeX, BarcodeY);
      //----------------------------------------------------------------------------
      float tl = Convert.ToSingle(System.Configuration.ConfigurationManager.AppSettings["tl"].ToString());
      tamañoletra = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["tl"].ToString());
      //----------------------------------------------------------------------------
      labelNombre.Font = new Font(labelNombre.Font.Name, tl, labelNombre.Font.Style, labelNombre.Font.Unit);
      labelDepartamento.Font = new Font(labelDepartamento.Font.Name, tl, labelDepartamento.Font.Style, labelDepartamento.Font.Unit);
      labelEmpresa.Font = new Font(labelEmpresa.Font.Name, tl, labelEmpresa.Font.Style, labelEmpresa.Font.Unit);
      labelVisita_a.Font = new Font(labelVisita_a.Font.Name, tl, labelVisita_a.Font.Style, labelVisita_a.Font.Unit);
      labelObjetos.Font = new Font(labelObjetos.Font.Name, tl, labelObjetos.Font.Style, labelObjetos.Font.Unit);
      labelBienvenido.Font = new Font(labelBienvenido.Font.Name, tl, labelBienvenido.Font.Style, labelBienvenido.Font.Unit);
      //----------------------------------------------------------------------------
      heredar_panel();
      banderaeditor = true;
    }

    /// <summary>
    /// Print mode: takes one visitor's texts, photos and barcode value. The values are only stored
    /// here and reach the controls in Form1_Load, so nothing prints until the form is shown and its
    /// Load event fires.
    /// </summary>
    public frmEtiqueta(string wnombre, string wdepartamento, string wempresa, string wvisita, string wobjetos, Image widfotocrede, Image widfotorostro, string widpeaton)
    { 
      InitializeComponent();
      
      // Opens minimized; Form1_Load closes it again right after printing.
      WindowState = FormWindowState.Minimized;
      
      banderaeditor = false;
      nombre = wnombre;
      departamento = wdepartamento;
      visita = wvisita;
      objetos = wobjetos;
      empresa = wempresa;
      idfotocrede = widfotocrede;
      idfotorostro = widfotorostro;
      idpeaton = widpeaton;
      // Positions and text size are read exactly as in the editor constructor, so the printout
      // follows the layout stored in the settings.
      int LabelNombreX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lnx"].ToString());
      int LabelNombreY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lny"].ToString());
      labelNombre.Location = new Point(LabelNombreX, LabelNombreY);
      //----------------------------------------------------------------------------
      int LabelDepartamentoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ldx"].ToString());
      int LabelDepartamentoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ldy"].ToString());
      labelDepartamento.Location = new Point(LabelDepartamentoX, LabelDepartamentoY);
      //----------------------------------------------------------------------------
      int LabelMotivoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lex"].ToString());
      int LabelMotivoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["ley"].ToString());
      labelEmpresa.Location = new Point(LabelMotivoX, LabelMotivoY);
      //----------------------------------------------------------------------------
      int LabelVisitaX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lvx"].ToString());
      int LabelVisitaY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lvy"].ToString());
      labelVisita_a.Location = new Point(LabelVisitaX, LabelVisitaY);
      //----------------------------------------------------------------------------
      int LabelNotaX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lox"].ToString());
      int LabelNotaY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["loy"].ToString());
      labelObjetos.Location = new Point(LabelNotaX, LabelNotaY);
      //----------------------------------------------------------------------------
      int LabelBienvenidoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lbx"].ToString());
      int LabelBienvenidoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lby"].ToString());
      labelBienvenido.Location = new Point(LabelBienvenidoX, LabelBienvenidoY);
      //----------------------------------------------------------------------------
      int CredencialX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lcx"].ToString());
      int CredencialY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lcy"].ToString());
      pictureBoxCredencial.Location = new Point(CredencialX, CredencialY);
      //----------------------------------------------------------------------------
      int LogoX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["llx"].ToString());
      int LogoY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lly"].ToString());
      pictureBoxLogo.Location = new Point(LogoX, LogoY);
      //----------------------------------------------------------------------------
      int RostroX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lrx"].ToString());
      int RostroY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lry"].ToString());
      pictureBoxRostro.Location = new Point(RostroX, RostroY);
      //----------------------------------------------------------------------------
      int BarcodeX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lbcx"].ToString());
      int BarcodeY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["lbcy"].ToString());
      panelResultado.Location = new Point(BarcodeX, BarcodeY);
      //----------------------------------------------------------------------------
      float tl = Convert.ToSingle(System.Configuration.ConfigurationManager.AppSettings["tl"].ToString());
      tamañoletra = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["tl"].ToString());
      //----------------------------------------------------------------------------
      labelNombre.Font = new Font(labelNombre.Font.Name, tl, labelNombre.Font.Style, labelNombre.Font.Unit);
      labelDepartamento.Font = new Font(labelDepartamento.Font.Name, tl, labelDepartamento.Font.Style, labelDepartamento.Font.Unit);
      labelEmpresa.Font = new Font(labelEmpresa.Font.Name, tl, labelEmpresa.Font.Style, labelEmpresa.Font.Unit);
      labelVisita_a.Font = new Font(labelVisita_a.Font.Name, tl, labelVisita_a.Font.Style, labelVisita_a.Font.Unit);
      labelObjetos.Font = new Font(labelObjetos.Font.Name, tl, labelObjetos.Font.Style, labelObjetos.Font.Unit);
      labelBienvenido.Font = new Font(labelBienvenido.Font.Name, tl, labelBienvenido.Font.Style, labelBienvenido.Font.Unit);
      //----------------------------------------------------------------------------
      generabarcode();
      // Gives the loaded controls the same parents they would have in the editor. Any control
      // whose saved position lies outside panel1 goes to its default spot, where doc_PrintPage
      // leaves it off the page.
      heredar_panel();
    }

    // Form1 load
    private void Form1_Load(object sender, EventArgs e)
    {
      // A missing or unreadable logo file is ignored: the exception is swallowed and loading
      // continues with the rest of the form.
      try
      {
        pictureBoxLogo.Load(rutaLogo);
      }
      catch
      { }
      // In print mode the stored visitor data replaces the placeholder texts and images. The label
      // is printed through the same handler as the print button, and the form closes inside its
      // own Load event.
      if (banderaeditor == false)
            {
                labelNombre.Text = nombre;
                labelDepartamento.Text = departamento;
                labelVisita_a.Text = visita;
                labelObjetos.Text = objetos;
                labelEmpresa.Text = empresa;
                pictureBoxCredencial.Image = idfotocrede;
                pictureBoxRostro.Image = idfotorostro;
                // PrintDocument.Print runs the PrintPage event on this thread and returns after
                // the page is rendered, so Close only runs once printing has been handed off.
                picBoxImprimir_Click(sender, e);
                Close();
            }
        }

    #region Generar BarCode
    /// <summary>
    /// Editor-only barcode: encodes a fixed sample value so the panel has an image to position and,
    /// from the editor, print.
    /// </summary>
    private void buttonGenerar_Click()
    {
      // IncludeLabel puts the encoded text under the bars inside the same image. The image is
      // sized to the panel's width and height (141 by 32 from the designer), so a new panel size
      // needs a new Encode call.
      BarcodeLib.Barcode b = new BarcodeLib.Barcode();
      //config barcode label

      b.IncludeLabel = true;
      //end config
      panelResultado.BackgroundImage = b.Encode(BarcodeLib.TYPE.CODE128, "123457890", System.Drawing.Color.Black, System.Drawing.Color.White, panelResultado.Size.Width, panelResultado.Size.Height);
    }
    #endregion

    #region cambiar barcode
    /// <summary>
    /// Print-mode barcode, with the same settings as buttonGenerar_Click but encoding idpeaton.
    /// doc_PrintPage prints panelResultado's BackgroundImage, so the printed barcode is whatever
    /// this call produced.
    /// </summary>
    public void generabarcode()
    {
      BarcodeLib.Barcode b = new BarcodeLib.Barcode();
      //config barcode label
      
      b.IncludeLabel = true;
      //end config
      panelResultado.BackgroundImage = b.Encode(BarcodeLib.TYPE.CODE128,idpeaton.ToString(), System.Drawing.Color.Black, System.Drawing.Color.White, panelResultado.Size.Width, panelResultado.Size.Height);
    }
    #endregion
    /// <summary>
    /// Tracks the pointer while it is over the form's own surface, in form coordinates. Over a
    /// child control, that control's MouseMove handler sets the same fields instead.
    /// </summary>
    private void Form1_MouseMove(object sender, MouseEventArgs e)
    {
      posMouseFormX = e.Location.X;
      posMouseFormY = e.Location.Y;
    }

    //FUNCION MOUSE DOWN
    private void labelNombre_MouseMove(object sender, MouseEventArgs e)
    {
      // e.Location is relative to this control. Adding its last known Location converts the
      // pointer to the parent's coordinates. This relies on posAct matching Location, which is set
      // at MouseDown, after a move and after a snap back in heredar_panel.
      posMouseFormX = posActLabelNombreX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActLabelNombreY + e.Location.Y;
      if (labelNombrePresionado)
      {
        MoverlabelNombre();
      }
    }
    /// <summary>
    /// Starts a drag. e.Location is the grab point inside the label, kept as the offset between the
    /// pointer and the label's top-left corner. For example, a press 10,5 into a label at (372,11)
    /// stores offset (10,5) and posAct (372,11). WinForms captures the mouse on button down, so
    /// this label keeps receiving MouseMove and MouseUp even when the pointer outruns it.
    /// </summary>
    private void labelNombre_MouseDown(object sender, MouseEventArgs e)
    {
      labelNombrePresionado = true;
      posMouseLabelNombreX = e.Location.X;//Vueltas Correctas
      posMouseLabelNombreY = e.Location.Y;
      // posAct is refreshed from the real position here. MouseMove then converts pointer
      // coordinates against where the label actually is, even if it was reparented or reset since
      // its last drag.
      posActLabelNombreX = labelNombre.Left; posActLabelNombreY = labelNombre.Top;
    }
    /// <summary>
    /// Ends the drag and lets heredar_panel decide whether the label joins panel1 or returns to its
    /// default.
    /// </summary>
    private void labelNombre_MouseUp(object sender, MouseEventArgs e)
    {
      labelNombrePresionado = false;
      heredar_panel();
    }

    /// <summary>
    /// Moves the label so the grab point stays under the pointer. Continuing the example, a
    /// MouseMove with e.Location (30,8) gives pointer (402,19) and a new Location of (402-10, 19-5)
    /// = (392,14). posAct is updated at once because the next MouseMove's e.Location is measured
    /// from this new position.
    /// </summary>
    private void MoverlabelNombre()
    {
      labelNombre.Location = new Point(posMouseFormX - posMouseLabelNombreX, posMouseFormY - posMouseLabelNombreY);
      posActLabelNombreX = labelNombre.Location.X;
      posActLabelNombreY = labelNombre.Location.Y;
    }
    //END FUNCION MOUSE DOWN

    private void labelDepartamento_MouseMove(object sender, MouseEventArgs e)
    {
      // Same drag scheme as labelNombre. The posMouseForm fields are shared by all ten controls;
      // the pressed control holds the mouse capture, so only its handlers run during a drag and
      // the shared values stay consistent.
      posMouseFormX = posActLabelDepartamentoX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActLabelDepartamentoY + e.Location.Y;
      if (labelDepartamentoPresionado)
      {
        MoverlabelDepartamento();
      }
    }
    /// <summary>
    /// Records this label's grab offset and starting position, as labelNombre_MouseDown does.
    /// </summary>
    private void labelDepartamento_MouseDown(object sender, MouseEventArgs e)
    {
      labelDepartamentoPresionado = true;
      posMouseLabelDepartamentoX = e.Location.X;//Vueltas Correctas
      posMouseLabelDepartamentoY = e.Location.Y;
      posActLabelDepartamentoX = labelDepartamento.Left; posActLabelDepartamentoY = labelDepartamento.Top;
    }
    /// <summary>
    /// Dropping sends every draggable control, not just this one, through heredar_panel.
    /// </summary>
    private void labelDepartamento_MouseUp(object sender, MouseEventArgs e)
    {
      labelDepartamentoPresionado = false;
      heredar_panel();
    }

    /// <summary>
    /// New Location is pointer minus grab offset, and posAct is kept equal to it for the next move.
    /// </summary>
    private void MoverlabelDepartamento()
    {
      labelDepartamento.Location = new Point(posMouseFormX - posMouseLabelDepartamentoX, posMouseFormY - posMouseLabelDepartamentoY);
      posActLabelDepartamentoX = labelDepartamento.Location.X;
      posActLabelDepartamentoY = labelDepartamento.Location.Y;
    }

    private void labelEmpresa_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for labelEmpresa, whose designer text is MOTIVO. Its position is loaded from and
      // saved to lex and ley.
      posMouseFormX = posActLabelEmpresaX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActLabelEmpresaY + e.Location.Y;
      if (labelEmpresaPresionado)
      {
        MoverlabelEmpresa();
      }
    }
    private void labelEmpresa_MouseDown(object sender, MouseEventArgs e)
    {
      labelEmpresaPresionado = true;
      posMouseLabelEmpresaX = e.Location.X;//Vueltas Correctas
      posMouseLabelEmpresaY = e.Location.Y;
      posActLabelEmpresaX = labelEmpresa.Left; posActLabelEmpresaY = labelEmpresa.Top;
    }
    private void labelEmpresa_MouseUp(object sender, MouseEventArgs e)
    {
      labelEmpresaPresionado = false;
      heredar_panel();
    }

    private void MoverlabelEmpresa()
    {
      labelEmpresa.Location = new Point(posMouseFormX - posMouseLabelEmpresaX, posMouseFormY - posMouseLabelEmpresaY);
      posActLabelEmpresaX = labelEmpresa.Location.X;
      posActLabelEmpresaY = labelEmpresa.Location.Y;
    }

    private void labelVisita_a_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for labelVisita_a. The designer makes this label invisible, and a hidden control gets
      // no mouse events, so these handlers only take effect if it is shown. Its position is still
      // loaded, reset and saved like the others.
      posMouseFormX = posActLabelVisita_aX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActLabelVisita_aY + e.Location.Y;
      if (labelVisita_aPresionado)
      {
        MoverlabelVisita_a();
      }
    }
    private void labelVisita_a_MouseDown(object sender, MouseEventArgs e)
    {
      labelVisita_aPresionado = true;
      posMouseLabelVisita_aX = e.Location.X;//Vueltas Correctas
      posMouseLabelVisita_aY = e.Location.Y;
      posActLabelVisita_aX = labelVisita_a.Left; posActLabelVisita_aY = labelVisita_a.Top;
    }
    private void labelVisita_a_MouseUp(object sender, MouseEventArgs e)
    {
      labelVisita_aPresionado = false;
      heredar_panel();
    }

    private void MoverlabelVisita_a()
    {
      labelVisita_a.Location = new Point(posMouseFormX - posMouseLabelVisita_aX, posMouseFormY - posMouseLabelVisita_aY);
      posActLabelVisita_aX = labelVisita_a.Location.X;
      posActLabelVisita_aY = labelVisita_a.Location.Y;
    }

    private void labelObjetos_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for labelObjetos (designer text NOTA), stored under lox and loy. Its default spot,
      // (370,102), is the same as labelVisita_a's.
      posMouseFormX = posActLabelObjetosX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActLabelObjetosY + e.Location.Y;
      if (labelObjetosPresionado)
      {
        MoverlabelObjetos();
      }
    }
    private void labelObjetos_MouseDown(object sender, MouseEventArgs e)
    {
      labelObjetosPresionado = true;
      posMouseLabelObjetosX = e.Location.X;//Vueltas Correctas
      posMouseLabelObjetosY = e.Location.Y;
      posActLabelObjetosX = labelObjetos.Left; posActLabelObjetosY = labelObjetos.Top;
    }
    private void labelObjetos_MouseUp(object sender, MouseEventArgs e)
    {
      labelObjetosPresionado = false;
      heredar_panel();
    }

    private void MoverlabelObjetos()
    {
      labelObjetos.Location = new Point(posMouseFormX - posMouseLabelObjetosX, posMouseFormY - posMouseLabelObjetosY);
      posActLabelObjetosX = labelObjetos.Location.X;
      posActLabelObjetosY = labelObjetos.Location.Y;
    }

    private void labelBienvenido_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for labelBienvenido. Form1_Load does not replace its text, so the designer text
      // BIENVENIDO is what prints in print mode.
      posMouseFormX = posActLabelBienvenidoX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActLabelBienvenidoY + e.Location.Y;
      if (labelBienvenidoPresionado)
      {
        MoverlabelBienvenido();
      }
    }
    private void labelBienvenido_MouseDown(object sender, MouseEventArgs e)
    {
      labelBienvenidoPresionado = true;
      posMouseLabelBienvenidoX = e.Location.X;//Vueltas Correctas
      posMouseLabelBienvenidoY = e.Location.Y;
      posActLabelBienvenidoX = labelBienvenido.Left; posActLabelBienvenidoY = labelBienvenido.Top;
    }
    private void labelBienvenido_MouseUp(object sender, MouseEventArgs e)
    {
      labelBienvenidoPresionado = false;
      heredar_panel();
    }

    private void MoverlabelBienvenido()
    {
      labelBienvenido.Location = new Point(posMouseFormX - posMouseLabelBienvenidoX, posMouseFormY - posMouseLabelBienvenidoY);
      posActLabelBienvenidoX = labelBienvenido.Location.X;
      posActLabelBienvenidoY = labelBienvenido.Location.Y;
    }

    private void pictureBoxCredencial_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for the credential photo box. Its size stays at the designer's 107 by 68, and
      // doc_PrintPage stretches the image to that rectangle.
      posMouseFormX = posActpictureBoxCredencialX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActpictureBoxCredencialY + e.Location.Y;
      if (pictureBoxCredencialPresionado)
      {
        MoverpictureBoxCredencial();
      }
    }
    private void pictureBoxCredencial_MouseDown(object sender, MouseEventArgs e)
    {
      pictureBoxCredencialPresionado = true;
      posMousepictureBoxCredencialX = e.Location.X;//Vueltas Correctas
      posMousepictureBoxCredencialY = e.Location.Y;
      posActpictureBoxCredencialX = pictureBoxCredencial.Left; posActpictureBoxCredencialY = pictureBoxCredencial.Top;
    }
    private void pictureBoxCredencial_MouseUp(object sender, MouseEventArgs e)
    {
      pictureBoxCredencialPresionado = false;
      heredar_panel();
    }

    private void MoverpictureBoxCredencial()
    {
      pictureBoxCredencial.Location = new Point(posMouseFormX - posMousepictureBoxCredencialX, posMouseFormY - posMousepictureBoxCredencialY);
      posActpictureBoxCredencialX = pictureBoxCredencial.Location.X;
      posActpictureBoxCredencialY = pictureBoxCredencial.Location.Y;
    }

    private void pictureBoxLogo_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for the logo box. Moving it changes where the logo loaded from rutaLogo is printed.
      posMouseFormX = posActpictureBoxLogoX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActpictureBoxLogoY + e.Location.Y;
      if (pictureBoxLogoPresionado)
      {
        MoverpictureBoxLogo();
      }
    }
    private void pictureBoxLogo_MouseDown(object sender, MouseEventArgs e)
    {
      pictureBoxLogoPresionado = true;
      posMousepictureBoxLogoX = e.Location.X;//Vueltas Correctas
      posMousepictureBoxLogoY = e.Location.Y;
      posActpictureBoxLogoX = pictureBoxLogo.Left; posActpictureBoxLogoY = pictureBoxLogo.Top;
    }
    private void pictureBoxLogo_MouseUp(object sender, MouseEventArgs e)
    {
      pictureBoxLogoPresionado = false;
      heredar_panel();
    }

    private void MoverpictureBoxLogo()
    {
      pictureBoxLogo.Location = new Point(posMouseFormX - posMousepictureBoxLogoX, posMouseFormY - posMousepictureBoxLogoY);
      posActpictureBoxLogoX = pictureBoxLogo.Location.X;
      posActpictureBoxLogoY = pictureBoxLogo.Location.Y;
    }

    private void pictureBoxRostro_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for the face photo box, printed at its designer size of 142 by 114.
      posMouseFormX = posActpictureBoxRostroX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActpictureBoxRostroY + e.Location.Y;
      if (pictureBoxRostroPresionado)
      {
        MoverpictureBoxRostro();
      }
    }
    private void pictureBoxRostro_MouseDown(object sender, MouseEventArgs e)
    {
      pictureBoxRostroPresionado = true;
      posMousepictureBoxRostroX = e.Location.X;//Vueltas Correctas
      posMousepictureBoxRostroY = e.Location.Y;
      posActpictureBoxRostroX = pictureBoxRostro.Left; posActpictureBoxRostroY = pictureBoxRostro.Top;
    }
    private void pictureBoxRostro_MouseUp(object sender, MouseEventArgs e)
    {
      pictureBoxRostroPresionado = false;
      heredar_panel();
    }

    private void MoverpictureBoxRostro()
    {
      pictureBoxRostro.Location = new Point(posMouseFormX - posMousepictureBoxRostroX, posMouseFormY - posMousepictureBoxRostroY);
      posActpictureBoxRostroX = pictureBoxRostro.Location.X;
      posActpictureBoxRostroY = pictureBoxRostro.Location.Y;
    }

    private void panelResultado_MouseMove(object sender, MouseEventArgs e)
    {
      // Drag for the barcode panel. Moving it does not re-encode the barcode, because the image
      // depends only on the panel's size.
      posMouseFormX = posActpanelResultadoX + e.Location.X;//Vueltas correctas
      posMouseFormY = posActpanelResultadoY + e.Location.Y;
      if (panelResultadoPresionado)
      {
        MoverpanelResultado();
      }
    }
    private void panelResultado_MouseDown(object sender, MouseEventArgs e)
    {
      panelResultadoPresionado = true;
      posMousepanelResultadoX = e.Location.X;//Vueltas Correctas
      posMousepanelResultadoY = e.Location.Y;
      posActpanelResultadoX = panelResultado.Left; posActpanelResultadoY = panelResultado.Top;
    }
    private void panelResultado_MouseUp(object sender, MouseEventArgs e)
    {
      panelResultadoPresionado = false;
      heredar_panel();
    }

    private void MoverpanelResultado()
    {
      panelResultado.Location = new Point(posMouseFormX - posMousepanelResultadoX, posMouseFormY - posMousepanelResultadoY);
      posActpanelResultadoX = panelResultado.Location.X;
      posActpanelResultadoY = panelResultado.Location.Y;
    }

    //Funcion para heredar objeto panel1
    private void heredar_panel()
    {
      // Runs after every drop, after a reset and at the end of both constructors. A control counts
      // as placed when its Left is below panel1.Width - 10 and its Top below panel1.Height - 10.
      // With the 370 by 222 panel that means Left < 360 and Top < 212, so a drop at (355,100)
      // joins panel1 while one at (365,100) goes back to its default.
      if (labelNombre.Left < panel1.Width - 10 && labelNombre.Top < panel1.Height - 10)
      {
        // Setting Parent keeps the Location numbers, which now count from panel1's corner. With
        // panel1 at the form's origin the control stays about where it was dropped, and a control
        // already inside panel1 simply keeps that parent.
        labelNombre.Parent = panel1;
      }
      else
      {
        // Back on the form at its default spot. posAct is updated too, so the next MouseMove on
        // this control converts from the new position.
        labelNombre.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        labelNombre.Location = new Point(labelNombreDefaulPosX, labelNombreDefaulPosY);
        posActLabelNombreX = labelNombre.Location.X;
        posActLabelNombreY = labelNombre.Location.Y;

      }
      if (labelDepartamento.Left < panel1.Width - 10 && labelDepartamento.Top < panel1.Height - 10)
      {
        labelDepartamento.Parent = panel1;
      }
      else
      {
        labelDepartamento.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        labelDepartamento.Location = new Point(labelDepartamentoDefaulPosX, labelDepartamentoDefaulPosY);
        posActLabelDepartamentoX = labelDepartamento.Location.X;
        posActLabelDepartamentoY = labelDepartamento.Location.Y;
      }
      if (labelEmpresa.Left < panel1.Width - 10 && labelEmpresa.Top < panel1.Height - 10)
      {
        labelEmpresa.Parent = panel1;
      }
      else
      {
        labelEmpresa.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        labelEmpresa.Location = new Point(labelEmpresaDefaulPosX, labelEmpresaDefaulPosY);
        posActLabelEmpresaX = labelEmpresa.Location.X;
        posActLabelEmpresaY = labelEmpresa.Location.Y;
      }
      if (labelVisita_a.Left < panel1.Width - 10 && labelVisita_a.Top < panel1.Height - 10)
      {
        labelVisita_a.Parent = panel1;
      }
      else
      {
        labelVisita_a.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        labelVisita_a.Location = new Point(labelVisita_aDefaulPosX, labelVisita_aDefaulPosY);
        posActLabelVisita_aX = labelVisita_a.Location.X;
        posActLabelVisita_aY = labelVisita_a.Location.Y;
      }
      if (labelObjetos.Left < panel1.Width - 10 && labelObjetos.Top < panel1.Height - 10)
      {
        labelObjetos.Parent = panel1;
      }
      else
      {
        labelObjetos.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        labelObjetos.Location = new Point(labelObjetosDefaulPosX, labelObjetosDefaulPosY);
        posActLabelObjetosX = labelObjetos.Location.X;
        posActLabelObjetosY = labelObjetos.Location.Y;
      }
      if (labelBienvenido.Left < panel1.Width - 10 && labelBienvenido.Top < panel1.Height - 10)
      {
        labelBienvenido.Parent = panel1;
      }
      else
      {
        labelBienvenido.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        labelBienvenido.Location = new Point(labelBienvenidoDefaulPosX, labelBienvenidoDefaulPosY);
        posActLabelBienvenidoX = labelBienvenido.Location.X;
        posActLabelBienvenidoY = labelBienvenido.Location.Y;
      }
      if (pictureBoxCredencial.Left < panel1.Width - 10 && pictureBoxCredencial.Top < panel1.Height - 10)
      {
        pictureBoxCredencial.Parent = panel1;
      }
      else
      {
        pictureBoxCredencial.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        pictureBoxCredencial.Location = new Point(pictureBoxCredencialDefaulPosX, pictureBoxCredencialDefaulPosY);
        posActpictureBoxCredencialX = pictureBoxCredencial.Location.X;
        posActpictureBoxCredencialY = pictureBoxCredencial.Location.Y;
      }
      if (pictureBoxLogo.Left < panel1.Width - 10 && pictureBoxLogo.Top < panel1.Height - 10)
      {
        pictureBoxLogo.Parent = panel1;
      }
      else
      {
        pictureBoxLogo.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        pictureBoxLogo.Location = new Point(pictureBoxLogoDefaulPosX, pictureBoxLogoDefaulPosY);
        posActpictureBoxLogoX = pictureBoxLogo.Location.X;
        posActpictureBoxLogoY = pictureBoxLogo.Location.Y;
      }
      if (pictureBoxRostro.Left < panel1.Width - 10 && pictureBoxRostro.Top < panel1.Height - 10)
      {
        pictureBoxRostro.Parent = panel1;
      }
      else
      {
        pictureBoxRostro.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        pictureBoxRostro.Location = new Point(pictureBoxRostroDefaulPosX, pictureBoxRostroDefaulPosY);
        posActpictureBoxRostroX = pictureBoxRostro.Location.X;
        posActpictureBoxRostroY = pictureBoxRostro.Location.Y;
      }
      // Same test for the barcode panel. Reparenting moves its BackgroundImage along with it,
      // unchanged.
      if (panelResultado.Left < panel1.Width - 10 && panelResultado.Top < panel1.Height - 10)
      {
        panelResultado.Parent = panel1;
      }
      else
      {
        panelResultado.Parent = this;
        //--------Posicionarla en la coordenada por defecto
        panelResultado.Location = new Point(panelResultadoDefaulPosX, panelResultadoDefaulPosY);
        posActpanelResultadoX = panelResultado.Location.X;
        posActpanelResultadoY = panelResultado.Location.Y;
      }
    }

    /// <summary>
    /// Prints one page through doc_PrintPage on the default printer, with a PaperSize of 140 by 70,
    /// which PaperSize reads in hundredths of an inch (1.4 by 0.7 inches). Any exception, such as a
    /// missing printer, shows a message instead of propagating. The same handler serves the button
    /// and the print mode of Form1_Load.
    /// </summary>
    private void picBoxImprimir_Click(object sender, EventArgs e)
    {
      try
      {
        PaperSize customPaperSize = new PaperSize("My Envelope", 140, 70);
        PrintDocument pd = new PrintDocument();
        pd.PrintPage += new PrintPageEventHandler(doc_PrintPage);
        pd.DefaultPageSettings.PaperSize = customPaperSize;
        PageSettings printpagesetup = new PageSettings();
        // Print the document.
        pd.Print();
      }
      catch
      {
        MessageBox.Show("No pude imprimir etiqueta, en caso de no desearlo desactivar la funcion");
      }
    }

    /// <summary>
    /// Renders the label by copying each element's parent-relative Left and Top onto the page. A
    /// print Graphics measures in hundredths of an inch by default, so a control 50 pixels into
    /// panel1 is drawn half an inch from the Graphics origin.
    /// </summary>
    private void doc_PrintPage(object sender, PrintPageEventArgs e)
    {
      // Printed text uses tamañoletra in bold Comic Sans MS, not the labels' current fonts, so
      // only the size read at start reaches the paper.
      Font elementFont = new Font("Comic Sans MS",tamañoletra, FontStyle.Bold);
      // A bitmap the size of panel1, taking its resolution from the panel's Graphics, is drawn at
      // panel1's bounds first, so every element below is painted over it.
      Bitmap bm = new Bitmap(panel1.Width , panel1.Height, panel1.CreateGraphics());
      Image fondo = bm;
      Rectangle cuadrado = new Rectangle(panel1.Left, panel1.Top, panel1.Width , panel1.Height );
      e.Graphics.DrawImage(fondo, cuadrado);
      // An element is printed only if its corner lies inside panel1's full size, without the
      // 10-pixel margin heredar_panel uses. Controls at their defaults (X of 370 or more) fail
      // Left < 370 and are left off. The test reads Left and Top relative to whichever parent
      // holds the control.
      if (pictureBoxLogo.Left < panel1.Width && pictureBoxLogo.Top < panel1.Height)
      {
        // Graphics.DrawImage throws on a null image, so each picture box must hold an image when
        // its element is inside the area.
        Image logo = pictureBoxLogo.Image;
        Rectangle logoREC = new Rectangle(pictureBoxLogo.Left, pictureBoxLogo.Top, pictureBoxLogo.Width, pictureBoxLogo.Height);
        e.Graphics.DrawImage(logo, logoREC);
      }
      if (pictureBoxCredencial.Left < panel1.Width && pictureBoxCredencial.Top < panel1.Height)
      {
        Image credencial = pictureBoxCredencial.Image;
        Rectangle credencialREC = new Rectangle(pictureBoxCredencial.Left, pictureBoxCredencial.Top, pictureBoxCredencial.Width, pictureBoxCredencial.Height);
        e.Graphics.DrawImage(credencial, credencialREC);
      }
      if (pictureBoxRostro.Left < panel1.Width && pictureBoxRostro.Top < panel1.Height)
      {
        Image rostro = pictureBoxRostro.Image;
        Rectangle rostroREC = new Rectangle(pictureBoxRostro.Left, pictureBoxRostro.Top, pictureBoxRostro.Width, pictureBoxRostro.Height);
        e.Graphics.DrawImage(rostro, rostroREC);
      }
      if (labelNombre.Left < panel1.Width && labelNombre.Top < panel1.Height)
      {
        // The layout box is the label's size plus 20 in width. DrawString wraps text that does not
        // fit that width and cuts off lines beyond the box's height.
        Rectangle contenedor = new Rectangle(labelNombre.Left, labelNombre.Top, labelNombre.Width + 20, labelNombre.Height);
        e.Graphics.DrawString(labelNombre.Text, elementFont, Brushes.Black, contenedor);
      }
      if (labelDepartamento.Left < panel1.Width && labelDepartamento.Top < panel1.Height)
      {
        Rectangle contenedor = new Rectangle(labelDepartamento.Left, labelDepartamento.Top, labelDepartamento.Width + 20, labelDepartamento.Height);
        e.Graphics.DrawString(labelDepartamento.Text, elementFont, Brushes.Black, contenedor);
      }
      if (labelEmpresa.Left < panel1.Width && labelEmpresa.Top < panel1.Height)
      {
        Rectangle contenedor = new Rectangle(labelEmpresa.Left, labelEmpresa.Top, labelEmpresa.Width + 20, labelEmpresa.Height);
        e.Graphics.DrawString(labelEmpresa.Text, elementFont, Brushes.Black, contenedor);
      }
      // No block draws labelVisita_a, so its text never appears on the printout.
      if (labelObjetos.Left < panel1.Width && labelObjetos.Top < panel1.Height)
      {
        Rectangle contenedor = new Rectangle(labelObjetos.Left, labelObjetos.Top, labelObjetos.Width + 20, labelObjetos.Height);
        e.Graphics.DrawString(labelObjetos.Text, elementFont, Brushes.Black, contenedor);
      }
      if (labelBienvenido.Left < panel1.Width && labelBienvenido.Top < panel1.Height)
      {
        Rectangle contenedor = new Rectangle(labelBienvenido.Left, labelBienvenido.Top, labelBienvenido.Width + 20, labelBienvenido.Height);
        e.Graphics.DrawString(labelBienvenido.Text, elementFont, Brushes.Black, contenedor);
      }
      if (panelResultado.Left < panel1.Width && panelResultado.Top < panel1.Height)
      {
        // The barcode is printed from panelResultado's BackgroundImage, stretched to the panel's
        // size.
        Image panelImagen = panelResultado.BackgroundImage;
        Rectangle panelImagenREC = new Rectangle(panelResultado.Left, panelResultado.Top, panelResultado.Width, panelResultado.Height);
        e.Graphics.DrawImage(panelImagen, panelImagenREC);
      }
    }

    #region reset configs
    /// <summary>
    /// Puts every element back at its default position. heredar_panel then leaves them all on the
    /// form, because every default X is at least 370 and fails the Left &lt; 360 test; in that
    /// branch it also resets each posAct field.
    /// </summary>
    private void picBoxReset_Click(object sender, EventArgs e)
    {
      //SET LOCATION Defaul
      int LabelNombreX = Convert.ToInt32(labelNombreDefaulPosX);
      int LabelNombreY = Convert.ToInt32(labelNombreDefaulPosY);
      labelNombre.Location = new Point(LabelNombreX, LabelNombreY);
      //----------------------------------------------------------------------------
      int LabelDepartamentoX = Convert.ToInt32(labelDepartamentoDefaulPosX);
      int LabelDepartamentoY = Convert.ToInt32(labelDepartamentoDefaulPosY);
      labelDepartamento.Location = new Point(LabelDepartamentoX, LabelDepartamentoY);
      //----------------------------------------------------------------------------
      int LabelMotivoX = Convert.ToInt32(labelEmpresaDefaulPosX);
      int LabelMotivoY = Convert.ToInt32(labelEmpresaDefaulPosY);
      labelEmpresa.Location = new Point(LabelMotivoX, LabelMotivoY);
      //----------------------------------------------------------------------------
      int LabelVisitaX = Convert.ToInt32((labelVisita_aDefaulPosX));
      int LabelVisitaY = Convert.ToInt32(labelVisita_aDefaulPosY);
      labelVisita_a.Location = new Point(LabelVisitaX, LabelVisitaY);
      //----------------------------------------------------------------------------
      int LabelNotaX = Convert.ToInt32(labelObjetosDefaulPosX);
      int LabelNotaY = Convert.ToInt32(labelObjetosDefaulPosY);
      labelObjetos.Location = new Point(LabelNotaX, LabelNotaY);
      //----------------------------------------------------------------------------
      int LabelBienvenidoX = Convert.ToInt32(labelBienvenidoDefaulPosX);
      int LabelBienvenidoY = Convert.ToInt32(labelBienvenidoDefaulPosY);
      labelBienvenido.Location = new Point(LabelBienvenidoX, LabelBienvenidoY);
      //----------------------------------------------------------------------------
      int CredencialX = Convert.ToInt32(pictureBoxCredencialDefaulPosX);
      int CredencialY = Convert.ToInt32(pictureBoxCredencialDefaulPosY);
      pictureBoxCredencial.Location = new Point(CredencialX, CredencialY);
      //----------------------------------------------------------------------------
      int LogoX = Convert.ToInt32(pictureBoxLogoDefaulPosX);
      int LogoY = Convert.ToInt32(pictureBoxLogoDefaulPosY);
      pictureBoxLogo.Location = new Point(LogoX, LogoY);
      //----------------------------------------------------------------------------
      int RostroX = Convert.ToInt32(pictureBoxRostroDefaulPosX);
      int RostroY = Convert.ToInt32(pictureBoxRostroDefaulPosY);
      pictureBoxRostro.Location = new Point(RostroX, RostroY);
      //----------------------------------------------------------------------------
      int BarcodeX = Convert.ToInt32(panelResultadoDefaulPosX);
      int BarcodeY = Convert.ToInt32(panelResultadoDefaulPosY);
      panelResultado.Location = new Point(BarcodeX, BarcodeY);
      //----------------------------------------------------------------------------
      heredar_panel();
    }
    #endregion
    #region save config
    /// <summary>
    /// Writes each control's Location, plus labelNombre's font size as tl, into the executable's
    /// AppSettings and ends the program. Every key must already exist in the file, since
    /// Settings[key] returns null for a missing key and setting Value on it throws. Locations are
    /// relative to each control's current parent, which matches how the constructors apply them
    /// because panel1 sits at (0,0).
    /// </summary>
    private void picBoxGrabar_Click(object sender, EventArgs e)
    {
      System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
      #region Configuracion del editor
      config.AppSettings.Settings["lnx"].Value = labelNombre.Location.X.ToString();
      config.AppSettings.Settings["lny"].Value = labelNombre.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["ldx"].Value = labelDepartamento.Location.X.ToString();
      config.AppSettings.Settings["ldy"].Value = labelDepartamento.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lex"].Value = labelEmpresa.Location.X.ToString();
      config.AppSettings.Settings["ley"].Value = labelEmpresa.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lvx"].Value = labelVisita_a.Location.X.ToString();
      config.AppSettings.Settings["lvy"].Value = labelVisita_a.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lox"].Value = labelObjetos.Location.X.ToString();
      config.AppSettings.Settings["loy"].Value = labelObjetos.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lbx"].Value = labelBienvenido.Location.X.ToString();
      config.AppSettings.Settings["lby"].Value = labelBienvenido.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lcx"].Value = pictureBoxCredencial.Location.X.ToString();
      config.AppSettings.Settings["lcy"].Value = pictureBoxCredencial.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["llx"].Value = pictureBoxLogo.Location.X.ToString();
      config.AppSettings.Settings["lly"].Value = pictureBoxLogo.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lrx"].Value = pictureBoxRostro.Location.X.ToString();
      config.AppSettings.Settings["lry"].Value = pictureBoxRostro.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["lbcx"].Value = panelResultado.Location.X.ToString();
      config.AppSettings.Settings["lbcy"].Value = panelResultado.Location.Y.ToString();
      //----------------------------------------------------------------------------
      config.AppSettings.Settings["tl"].Value = labelNombre.Font.Size.ToString();
      #endregion

      // Save writes the changed entries back to the executable's own config file, and SaveAs
      // writes a full copy under a fixed file name resolved against the current directory. If
      // either call throws, the catch saves again and writes the copy under the other name; an
      // exception there leaves the handler.
      try
      {
        config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        config.SaveAs("PelvoTia.vshost.exe.Config", System.Configuration.ConfigurationSaveMode.Full, true);
      }
      catch
      {
        config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        config.SaveAs("PelvoTia.exe.Config", System.Configuration.ConfigurationSaveMode.Full, true);
      }
      // Exits the whole application, not just this form. ConfigurationManager keeps the settings
      // it has already read, so the saved values are used when the program starts again.
      Application.Exit();
    }
    #endregion
    #region Close Form
    private void picBoxCancelar_Click(object sender, EventArgs e)
    {
      // Closes without saving, so layout changes made by dragging since the last save are lost.
      Close();
    }
    #endregion
    /// <summary>
    /// Grows all six label fonts by one point together. Only labelNombre's size is tested, so the
    /// limit holds for the others as long as all six started equal, as both constructors make them.
    /// For example, from 19 a click gives 20, and the next click shows the message.
    /// </summary>
    private void picBoxMas_Click(object sender, EventArgs e)
    {
      if (labelNombre.Font.Size < 20)
      {
        labelNombre.Font = new Font(labelNombre.Font.Name,labelNombre.Font.Size+1, labelNombre.Font.Style, labelNombre.Font.Unit);
        labelDepartamento.Font = new Font(labelDepartamento.Font.Name, labelDepartamento.Font.Size+1, labelDepartamento.Font.Style, labelDepartamento.Font.Unit);
        labelEmpresa.Font = new Font(labelEmpresa.Font.Name, labelEmpresa.Font.Size+1, labelEmpresa.Font.Style, labelEmpresa.Font.Unit);
        labelVisita_a.Font = new Font(labelVisita_a.Font.Name, labelVisita_a.Font.Size+1, labelVisita_a.Font.Style, labelVisita_a.Font.Unit);
        labelObjetos.Font = new Font(labelObjetos.Font.Name, labelObjetos.Font.Size+1, labelObjetos.Font.Style, labelObjetos.Font.Unit);
        labelBienvenido.Font = new Font(labelBienvenido.Font.Name, labelBienvenido.Font.Size+1, labelBienvenido.Font.Style, labelBienvenido.Font.Unit);
      }
      else
      {
        MessageBox.Show("Letra demasiado grande", "Tamaño Fuente");
      }
    }

    /// <summary>
    /// Shrinks all six label fonts by one, down to 5; a click at 5 shows the message instead. These
    /// sizes change the screen and the saved tl value, not the current session's printout.
    /// </summary>
    private void picBoxMenos_Click(object sender, EventArgs e)
    {
      if (labelNombre.Font.Size > 5)
      {
        labelNombre.Font = new Font(labelNombre.Font.Name, labelNombre.Font.Size-1, labelNombre.Font.Style, labelNombre.Font.Unit);
        labelDepartamento.Font = new Font(labelDepartamento.Font.Name, labelDepartamento.Font.Size-1, labelDepartamento.Font.Style, labelDepartamento.Font.Unit);
        labelEmpresa.Font = new Font(labelEmpresa.Font.Name, labelEmpresa.Font.Size-1, labelEmpresa.Font.Style, labelEmpresa.Font.Unit);
        labelVisita_a.Font = new Font(labelVisita_a.Font.Name, labelVisita_a.Font.Size-1, labelVisita_a.Font.Style, labelVisita_a.Font.Unit);
        labelObjetos.Font = new Font(labelObjetos.Font.Name, labelObjetos.Font.Size-1, labelObjetos.Font.Style, labelObjetos.Font.Unit);
        labelBienvenido.Font = new Font(labelBienvenido.Font.Name, labelBienvenido.Font.Size-1, labelBienvenido.Font.Style, labelBienvenido.Font.Unit);
      }
      else
      {
        MessageBox.Show("Letra demasiado pequeña", "Tamaño Fuente");
      }
    }
    /// <summary>
    /// Sets the attributes to Normal before deleting, which clears a read-only flag that would make
    /// FileInfo.Delete throw. Setting Attributes throws if the file does not exist, so the caller
    /// checks first.
    /// </summary>
    public static void DeleteFile(string path)
    {
      System.IO.FileInfo FI = new System.IO.FileInfo(path);
      FI.Attributes = System.IO.FileAttributes.Normal;
      FI.Delete();
    }

    /// <summary>
    /// Replaces the logo file at rutaLogo with the chosen picture saved as PNG, whatever its
    /// original format, then closes the form. The new logo appears the next time Form1_Load loads
    /// it, and cancelling the dialog changes nothing.
    /// </summary>
    private void picBoxCargaLogo_Click(object sender, EventArgs e)
    {
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Filter = "Image files(*.jpg; *.gif; *.bmp; *.png)| *.jpg; *.jpeg; *.gif; *.bmp; *.png";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // new Bitmap(path) keeps the chosen file open until image.Dispose runs below.
                image = new Bitmap(dialog.FileName);

                //Se elimina el logo anterior
                if (System.IO.File.Exists(rutaLogo))
                {
                    // The displayed logo is swapped for one read from a stream that the using
                    // block closes. The picture box itself is then disposed, and only after that
                    // is the old file deleted.
                    using (System.IO.FileStream logo = new System.IO.FileStream(rutaLogo, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        pictureBoxLogo.Image = Image.FromStream(logo);
                        logo.Dispose();
                    }
                    pictureBoxLogo.Dispose();
                    DeleteFile(rutaLogo);
                }

                #region Guardado de la imagen
                // Written as PNG even when the source was a JPEG, GIF or BMP. If the save fails,
                // for example because the folder does not exist, the exception leaves the handler
                // and the form stays open.
                image.Save(rutaLogo, ImageFormat.Png);
                image.Dispose();
                Close();
                #endregion
            }
    }

    /// <summary>
    /// Disposes the component container if one was created; the base Form disposes the child
    /// controls.
    /// </summary>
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
    /// panel1, the printable area, sits at (0,0) with size 370 by 222 and is added to Controls
    /// last. That puts it at the back of the z-order, so the draggable controls show over it until
    /// heredar_panel moves them inside. Each draggable control is wired here to its MouseDown,
    /// MouseMove and MouseUp handlers, and labelVisita_a is created invisible.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEtiqueta));
      this.panelResultado = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labelDepartamento = new System.Windows.Forms.Label();
      this.labelNombre = new System.Windows.Forms.Label();
      this.labelEmpresa = new System.Windows.Forms.Label();
      this.labelVisita_a = new System.Windows.Forms.Label();
      this.labelObjetos = new System.Windows.Forms.Label();
      this.labelBienvenido = new System.Windows.Forms.Label();
      this.lbltl = new System.Windows.Forms.Label();
      this.picBoxCargaLogo = new System.Windows.Forms.PictureBox();
      this.picBoxMenos = new System.Windows.Forms.PictureBox();
      this.picBoxMas = new System.Windows.Forms.PictureBox();
      this.picBoxReset = new System.Windows.Forms.PictureBox();
      this.picBoxImprimir = new System.Windows.Forms.PictureBox();
      this.picBoxCancelar = new System.Windows.Forms.PictureBox();
      this.picBoxGrabar = new System.Windows.Forms.PictureBox();
      this.pictureBoxRostro = new System.Windows.Forms.PictureBox();
      this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
      this.pictureBoxCredencial = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxCargaLogo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxMenos)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxMas)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxReset)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxImprimir)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxCancelar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxGrabar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRostro)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCredencial)).BeginInit();
      this.SuspendLayout();
      // 
      // panelResultado
      // 
      this.panelResultado.BackColor = System.Drawing.SystemColors.Window;
      this.panelResultado.Location = new System.Drawing.Point(376, 277);
      this.panelResultado.Name = "panelResultado";
      this.panelResultado.Size = new System.Drawing.Size(141, 32);
      this.panelResultado.TabIndex = 0;
      this.panelResultado.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelResultado_MouseDown);
      this.panelResultado.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelResultado_MouseMove);
      this.panelResultado.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelResultado_MouseUp);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.Window;
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(370, 222);
      this.panel1.TabIndex = 6;
      // 
      // labelDepartamento
      // 
      this.labelDepartamento.AutoSize = true;
      this.labelDepartamento.BackColor = System.Drawing.Color.Transparent;
      this.labelDepartamento.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDepartamento.Location = new System.Drawing.Point(372, 41);
      this.labelDepartamento.Name = "labelDepartamento";
      this.labelDepartamento.Size = new System.Drawing.Size(147, 23);
      this.labelDepartamento.TabIndex = 2;
      this.labelDepartamento.Text = "DEPARTAMENTO";
      this.labelDepartamento.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelDepartamento.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelDepartamento_MouseDown);
      this.labelDepartamento.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelDepartamento_MouseMove);
      this.labelDepartamento.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelDepartamento_MouseUp);
      // 
      // labelNombre
      // 
      this.labelNombre.AutoSize = true;
      this.labelNombre.BackColor = System.Drawing.Color.Transparent;
      this.labelNombre.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNombre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelNombre.Location = new System.Drawing.Point(372, 11);
      this.labelNombre.Margin = new System.Windows.Forms.Padding(0);
      this.labelNombre.Name = "labelNombre";
      this.labelNombre.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.labelNombre.Size = new System.Drawing.Size(80, 23);
      this.labelNombre.TabIndex = 3;
      this.labelNombre.Text = "NOMBRE";
      this.labelNombre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelNombre.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelNombre_MouseDown);
      this.labelNombre.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelNombre_MouseMove);
      this.labelNombre.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelNombre_MouseUp);
      // 
      // labelEmpresa
      // 
      this.labelEmpresa.AutoSize = true;
      this.labelEmpresa.BackColor = System.Drawing.Color.Transparent;
      this.labelEmpresa.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelEmpresa.Location = new System.Drawing.Point(371, 67);
      this.labelEmpresa.Name = "labelEmpresa";
      this.labelEmpresa.Size = new System.Drawing.Size(81, 23);
      this.labelEmpresa.TabIndex = 7;
      this.labelEmpresa.Text = "MOTIVO";
      this.labelEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelEmpresa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelEmpresa_MouseDown);
      this.labelEmpresa.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelEmpresa_MouseMove);
      this.labelEmpresa.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelEmpresa_MouseUp);
      // 
      // labelVisita_a
      // 
      this.labelVisita_a.AutoSize = true;
      this.labelVisita_a.BackColor = System.Drawing.Color.Transparent;
      this.labelVisita_a.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelVisita_a.Location = new System.Drawing.Point(372, 98);
      this.labelVisita_a.Name = "labelVisita_a";
      this.labelVisita_a.Size = new System.Drawing.Size(99, 23);
      this.labelVisita_a.TabIndex = 8;
      this.labelVisita_a.Text = "VISITA A:";
      this.labelVisita_a.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelVisita_a.Visible = false;
      this.labelVisita_a.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelVisita_a_MouseDown);
      this.labelVisita_a.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelVisita_a_MouseMove);
      this.labelVisita_a.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelVisita_a_MouseUp);
      // 
      // labelObjetos
      // 
      this.labelObjetos.AutoSize = true;
      this.labelObjetos.BackColor = System.Drawing.Color.Transparent;
      this.labelObjetos.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelObjetos.Location = new System.Drawing.Point(372, 128);
      this.labelObjetos.Name = "labelObjetos";
      this.labelObjetos.Size = new System.Drawing.Size(59, 23);
      this.labelObjetos.TabIndex = 9;
      this.labelObjetos.Text = "NOTA";
      this.labelObjetos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelObjetos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelObjetos_MouseDown);
      this.labelObjetos.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelObjetos_MouseMove);
      this.labelObjetos.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelObjetos_MouseUp);
      // 
      // labelBienvenido
      // 
      this.labelBienvenido.AutoSize = true;
      this.labelBienvenido.BackColor = System.Drawing.Color.Transparent;
      this.labelBienvenido.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelBienvenido.Location = new System.Drawing.Point(371, 158);
      this.labelBienvenido.Name = "labelBienvenido";
      this.labelBienvenido.Size = new System.Drawing.Size(120, 23);
      this.labelBienvenido.TabIndex = 10;
      this.labelBienvenido.Text = "BIENVENIDO";
      this.labelBienvenido.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelBienvenido.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelBienvenido_MouseDown);
      this.labelBienvenido.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelBienvenido_MouseMove);
      this.labelBienvenido.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelBienvenido_MouseUp);
      // 
      // lbltl
      // 
      this.lbltl.AutoSize = true;
      this.lbltl.BackColor = System.Drawing.Color.Transparent;
      this.lbltl.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbltl.Location = new System.Drawing.Point(556, 366);
      this.lbltl.Name = "lbltl";
      this.lbltl.Size = new System.Drawing.Size(117, 23);
      this.lbltl.TabIndex = 19;
      this.lbltl.Text = "Tamaño Letra";
      this.lbltl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picBoxCargaLogo
      // 
      this.picBoxCargaLogo.Image = global::Puerta.Properties.Resources.cargarlogo;
      this.picBoxCargaLogo.Location = new System.Drawing.Point(650, 11);
      this.picBoxCargaLogo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxCargaLogo.Name = "picBoxCargaLogo";
      this.picBoxCargaLogo.Size = new System.Drawing.Size(99, 29);
      this.picBoxCargaLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxCargaLogo.TabIndex = 21;
      this.picBoxCargaLogo.TabStop = false;
      this.picBoxCargaLogo.Click += new System.EventHandler(this.picBoxCargaLogo_Click);
      // 
      // picBoxMenos
      // 
      this.picBoxMenos.Image = global::Puerta.Properties.Resources.menos;
      this.picBoxMenos.Location = new System.Drawing.Point(713, 360);
      this.picBoxMenos.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxMenos.Name = "picBoxMenos";
      this.picBoxMenos.Size = new System.Drawing.Size(28, 30);
      this.picBoxMenos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxMenos.TabIndex = 18;
      this.picBoxMenos.TabStop = false;
      this.picBoxMenos.Click += new System.EventHandler(this.picBoxMenos_Click);
      // 
      // picBoxMas
      // 
      this.picBoxMas.Image = global::Puerta.Properties.Resources.simbolomas2;
      this.picBoxMas.Location = new System.Drawing.Point(672, 360);
      this.picBoxMas.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxMas.Name = "picBoxMas";
      this.picBoxMas.Size = new System.Drawing.Size(28, 30);
      this.picBoxMas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxMas.TabIndex = 17;
      this.picBoxMas.TabStop = false;
      this.picBoxMas.Click += new System.EventHandler(this.picBoxMas_Click);
      // 
      // picBoxReset
      // 
      this.picBoxReset.Image = global::Puerta.Properties.Resources.reset;
      this.picBoxReset.Location = new System.Drawing.Point(171, 288);
      this.picBoxReset.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxReset.Name = "picBoxReset";
      this.picBoxReset.Size = new System.Drawing.Size(140, 32);
      this.picBoxReset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxReset.TabIndex = 16;
      this.picBoxReset.TabStop = false;
      this.picBoxReset.Click += new System.EventHandler(this.picBoxReset_Click);
      // 
      // picBoxImprimir
      // 
      this.picBoxImprimir.Image = global::Puerta.Properties.Resources.imprimir;
      this.picBoxImprimir.Location = new System.Drawing.Point(12, 288);
      this.picBoxImprimir.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxImprimir.Name = "picBoxImprimir";
      this.picBoxImprimir.Size = new System.Drawing.Size(141, 28);
      this.picBoxImprimir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxImprimir.TabIndex = 15;
      this.picBoxImprimir.TabStop = false;
      this.picBoxImprimir.Click += new System.EventHandler(this.picBoxImprimir_Click);
      // 
      // picBoxCancelar
      // 
      this.picBoxCancelar.Image = global::Puerta.Properties.Resources.cancelar_y_salir;
      this.picBoxCancelar.Location = new System.Drawing.Point(171, 334);
      this.picBoxCancelar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxCancelar.Name = "picBoxCancelar";
      this.picBoxCancelar.Size = new System.Drawing.Size(141, 49);
      this.picBoxCancelar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxCancelar.TabIndex = 14;
      this.picBoxCancelar.TabStop = false;
      this.picBoxCancelar.Click += new System.EventHandler(this.picBoxCancelar_Click);
      // 
      // picBoxGrabar
      // 
      this.picBoxGrabar.Image = global::Puerta.Properties.Resources.grabar_y_salir;
      this.picBoxGrabar.Location = new System.Drawing.Point(12, 334);
      this.picBoxGrabar.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.picBoxGrabar.Name = "picBoxGrabar";
      this.picBoxGrabar.Size = new System.Drawing.Size(141, 49);
      this.picBoxGrabar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picBoxGrabar.TabIndex = 13;
      this.picBoxGrabar.TabStop = false;
      this.picBoxGrabar.Click += new System.EventHandler(this.picBoxGrabar_Click);
      // 
      // pictureBoxRostro
      // 
      this.pictureBoxRostro.Image = global::Puerta.Properties.Resources.Rostrosinclic;
      this.pictureBoxRostro.Location = new System.Drawing.Point(606, 192);
      this.pictureBoxRostro.Name = "pictureBoxRostro";
      this.pictureBoxRostro.Size = new System.Drawing.Size(142, 114);
      this.pictureBoxRostro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxRostro.TabIndex = 1;
      this.pictureBoxRostro.TabStop = false;
      this.pictureBoxRostro.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRostro_MouseDown);
      this.pictureBoxRostro.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRostro_MouseMove);
      this.pictureBoxRostro.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRostro_MouseUp);
      // 
      // pictureBoxLogo
      // 
      this.pictureBoxLogo.Image = global::Puerta.Properties.Resources.RenteRoPNG;
      this.pictureBoxLogo.Location = new System.Drawing.Point(494, 192);
      this.pictureBoxLogo.Name = "pictureBoxLogo";
      this.pictureBoxLogo.Size = new System.Drawing.Size(107, 68);
      this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxLogo.TabIndex = 12;
      this.pictureBoxLogo.TabStop = false;
      this.pictureBoxLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLogo_MouseDown);
      this.pictureBoxLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLogo_MouseMove);
      this.pictureBoxLogo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLogo_MouseUp);
      // 
      // pictureBoxCredencial
      // 
      this.pictureBoxCredencial.Image = global::Puerta.Properties.Resources.credencialsinclic;
      this.pictureBoxCredencial.Location = new System.Drawing.Point(376, 191);
      this.pictureBoxCredencial.Name = "pictureBoxCredencial";
      this.pictureBoxCredencial.Size = new System.Drawing.Size(107, 68);
      this.pictureBoxCredencial.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBoxCredencial.TabIndex = 11;
      this.pictureBoxCredencial.TabStop = false;
      this.pictureBoxCredencial.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCredencial_MouseDown);
      this.pictureBoxCredencial.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCredencial_MouseMove);
      this.pictureBoxCredencial.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCredencial_MouseUp);
      // 
      // frmEtiqueta
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.SystemColors.ScrollBar;
      this.ClientSize = new System.Drawing.Size(770, 428);
      this.Controls.Add(this.picBoxCargaLogo);
      this.Controls.Add(this.lbltl);
      this.Controls.Add(this.picBoxMenos);
      this.Controls.Add(this.picBoxMas);
      this.Controls.Add(this.picBoxReset);
      this.Controls.Add(this.picBoxImprimir);
      this.Controls.Add(this.picBoxCancelar);
      this.Controls.Add(this.picBoxGrabar);
      this.Controls.Add(this.labelNombre);
      this.Controls.Add(this.panelResultado);
      this.Controls.Add(this.pictureBoxRostro);
      this.Controls.Add(this.pictureBoxLogo);
      this.Controls.Add(this.pictureBoxCredencial);
      this.Controls.Add(this.labelBienvenido);
      this.Controls.Add(this.labelObjetos);
      this.Controls.Add(this.labelVisita_a);
      this.Controls.Add(this.labelEmpresa);
      this.Controls.Add(this.labelDepartamento);
      this.Controls.Add(this.panel1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "frmEtiqueta";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Editor Etiqueta";
      this.Load += new System.EventHandler(this.Form1_Load);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
      ((System.ComponentModel.ISupportInitialize)(this.picBoxCargaLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxMenos)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxMas)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxReset)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxImprimir)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxCancelar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picBoxGrabar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRostro)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCredencial)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Shows the barcode as its BackgroundImage, which is the image doc_PrintPage prints.
    /// </summary>
    private System.Windows.Forms.Panel panelResultado;
    /// <summary>
    /// The label area; its Width and Height are the bounds both heredar_panel and doc_PrintPage
    /// test against.
    /// </summary>
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox pictureBoxRostro;
    private System.Windows.Forms.Label labelDepartamento;
    private System.Windows.Forms.Label labelNombre;
    private System.Windows.Forms.Label labelEmpresa;
    private System.Windows.Forms.Label labelVisita_a;
    private System.Windows.Forms.Label labelObjetos;
    private System.Windows.Forms.Label labelBienvenido;
    private System.Windows.Forms.PictureBox pictureBoxCredencial;
    private System.Windows.Forms.PictureBox pictureBoxLogo;
    private System.Windows.Forms.PictureBox picBoxGrabar;
    private System.Windows.Forms.PictureBox picBoxCancelar;
    private System.Windows.Forms.PictureBox picBoxImprimir;
    private System.Windows.Forms.PictureBox picBoxReset;
    private System.Windows.Forms.PictureBox picBoxMas;
    private System.Windows.Forms.PictureBox picBoxMenos;
    private System.Windows.Forms.Label lbltl;
    private System.Windows.Forms.PictureBox picBoxCargaLogo;
  }
}
