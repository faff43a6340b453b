/*
 * Tests the reports window against a real database. Each test seeds rows through the data classes
 * or the database's gate function, opens the window, and clicks its menu handlers by name through
 * the Ui helpers. It then reads the grid "lt" to check two things: the seeded mark appears for
 * today's range set in the "fi" and "ff" pickers, and nothing appears for a range a month back.
 * Shared state lives in the static secion (permissions, user id, caseta), so Abre and Casa must
 * run before the window or the houses are created. Modal pickers and input boxes opened by an item
 * are answered by the Action<Form> builders below.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Puerta.clase;
using Xunit;

namespace Puerta.Tests
{
    /// <summary>
    /// Every test seeds its own names, addresses and tag numbers (2501, 2601, 2901 to 2904…), so
    /// rows left by other tests never match the marks it looks for.
    /// </summary>
    public class ReportesTests : DbTest
    {
        /// <summary>
        /// Returns the named column's cell texts in grid order, skipping only the trailing new-row
        /// placeholder, so an index found here is also the grid row index. Null values become empty
        /// strings, and a missing name gives Array.IndexOf -1.
        /// </summary>
        static string[] Columna(DataGridView lt, string nombre)
        {
            return lt.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[nombre].Value)).ToArray();
        }

        /// <summary>
        /// Only sets the pickers; each report reads them when its item runs, so this must come
        /// before the click.
        /// </summary>
        static void Rango(FrmReportes f, DateTime desde, DateTime hasta)
        {
            Ui.Campo<DateTimePicker>(f, "fi").Value = desde;
            Ui.Campo<DateTimePicker>(f, "ff").Value = hasta;
        }

        /// <summary>The reports window of a signed-in user with every permission, as the main window opens it.</summary>
        static FrmReportes Abre()
        {
            // Every permission flag is set before the window is built, so each menu item Reporte
            // checks is available to this user.
            secion.permisos = "11111111111111111";
            secion.idusuario = 1;
            // Runs before the window is constructed, so the window sees the caseta from its first
            // load.
            Datos.Caseta();
            var f = new FrmReportes();
            f.Show();
            return f;
        }

        /// <summary>A house of this computer's caseta, as the gate's own houses are.</summary>
        static long Casa(string direccion)
        {
            // Datos.Caseta runs first so that secion.caseta, read on the next line, names the
            // caseta it prepared.
            Datos.Caseta();
            return Datos.Casa(direccion, (short)secion.caseta);
        }

        /// <summary>A tag read at this computer's gate, through the database function the gate controller calls.</summary>
        static void Entra(int tag)
        {
            // The SQL is built from the tag, the current caseta and 1, and its result is
            // discarded; only the recorded read matters. A tag no one holds, such as 2699, is
            // still recorded and feeds the unknown-tags report.
            DbFixture.Scalar("select ingreso_residente(" + tag + "," + secion.caseta + ",1)");
        }

        static string Caseta()
        {
            // The current device's name is the mark for the totals reports, whose rows are grouped
            // by caseta rather than by person.
            return Convert.ToString(DbFixture.Scalar("select nombre from dispositivo where iddispositivo=" + secion.caseta));
        }

        /// <summary>
        /// Today's report of the item, and a click on the person's row: the detail shows the
        /// destination and the stored photo of that colour (kept as JPEG), not the placeholder.
        /// </summary>
        static void Detalle(FrmReportes f, string item, string nombre, string destino, Color c)
        {
            Rango(f, DateTime.Today, DateTime.Today);
            Ui.Clic(f, item);
            var lt = Ui.Campo<DataGridView>(f, "lt");
            // The row is found by name, so the click lands on the person's row wherever the report
            // sorted it.
            Ui.Clic(f, "lt_CellClick", new DataGridViewCellEventArgs(4, Array.IndexOf(Columna(lt, "nombre"), nombre)));
            Assert.Equal(destino, Ui.Campo<Control>(f, "domicilio").Text);
            // The pixel at (5,5) is compared with the Datos.Parecido comparer rather than exactly,
            // because JPEG storage shifts the colour slightly.
            Assert.Equal(c.ToArgb(), ((Bitmap)Ui.Campo<PictureBox>(f, "fconductor").Image).GetPixel(5, 5).ToArgb(), new Datos.Parecido());
        }

        /// <summary>Answers the catalogue picker: types the search (if any) with Enter, picks the item of that value and accepts.</summary>
        static Action<Form> Elige(object valor, string busca = null)
        {
            return f =>
            {
                var dir = Ui.Campo<ComboBox>(f, "dir");
                // With a search, the text is typed and Enter is sent to the picker's key handler
                // before any selection, as a guard would do.
                if (busca != null)
                {
                    dir.Text = busca;
                    Ui.Clic(f, "dir_KeyPress", new KeyPressEventArgs('\r'));
                }
                // Matches the value as text against each item's ValueMember column, so long and
                // int ids both work. First throws when nothing matches, which fails the test.
                dir.SelectedIndex = Enumerable.Range(0, dir.Items.Count).First(i => Convert.ToString(((DataRowView)dir.Items[i])[dir.ValueMember]) == valor.ToString());
                Ui.Clic(f, "btn_ok_Click");
            };
        }

        /// <summary>Answers the colour picker, whose entries are plain text, with the entry at that position.</summary>
        static Action<Form> EligeColor(int posicion)
        {
            return f =>
            {
                // Selects by position, not by value; callers pass v.idcolor + 1.
                Ui.Campo<ComboBox>(f, "dir").SelectedIndex = posicion;
                Ui.Clic(f, "btn_ok_Click");
            };
        }

        /// <summary>Answers the input box with the text and its OK button.</summary>
        static Action<Form> Teclea(string texto)
        {
            return f =>
            {
                // Fills the form's first TextBox and clicks whatever button is set as
                // AcceptButton.
                f.Controls.OfType<TextBox>().First().Text = texto;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        /// <summary>
        /// Without a responder the item runs directly. Otherwise Ui.Dialogo runs the click and
        /// hands the modal form it opens to the responder.
        /// </summary>
        static void Corre(FrmReportes f, string item, Action<Form> responde)
        {
            if (responde == null) Ui.Clic(f, item);
            else Ui.Dialogo(() => Ui.Clic(f, item), responde);
        }

        /// <summary>
        /// Flattens the cells of visible rows and visible columns into uppercase strings. Hidden id
        /// columns and filtered-out rows are ignored, and Reporte's checks become case-insensitive.
        /// </summary>
        static string[] Visibles(DataGridView lt)
        {
            return lt.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && r.Visible)
                .SelectMany(r => r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible)).Select(c => Convert.ToString(c.Value).ToUpper()).ToArray();
        }

        /// <summary>
        /// Runs the visible menu item as the guard does, answering the picker or input box it opens,
        /// for today and then (when it takes dates) for a month ago: the first shows the mark, the
        /// second no rows.
        /// </summary>
        static void Reporte(FrmReportes f, string item, string marca, Action<Form> responde = null, bool porFecha = true)
        {
            var lt = Ui.Campo<DataGridView>(f, "lt");
            // The menu item's field name is the handler name without "_Click", for example
            // "flujoToolStripMenuItem_Click" becomes "flujoToolStripMenuItem".
            Assert.True(Ui.Campo<ToolStripMenuItem>(f, item.Replace("_Click", "")).Available, item);
            Rango(f, DateTime.Today, DateTime.Today);
            Corre(f, item, responde);
            Assert.True(Visibles(lt).Any(c => c.Contains(marca.ToUpper())), item + ": " + marca);
            if (!porFecha) return;
            // Twenty to thirty days back excludes everything seeded today. The same responder
            // answers the picker again, so only the dates differ between the two runs.
            Rango(f, DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-20));
            Corre(f, item, responde);
            // Zero visible cells means the report filtered every row out.
            Assert.True(Visibles(lt).Length == 0, item + ": fuera de fechas");
        }

        [Fact]
        public void The_vehicle_movement_report_shows_the_range_and_its_row_detail()
        {
            // Only the user is set here; the window is built directly rather than through Abre.
            secion.idusuario = 1;
            var v = Datos.VisitaVehiculo("REP001", "RENE REPORTE", Datos.Casa("Calle Reporte 17, Int 2"));
            using (var f = new FrmReportes())
            {
                f.Show();
                var lt = Ui.Campo<DataGridView>(f, "lt");
                // Selects the vehicle-visitor section before its flow item runs.
                Ui.Clic(f, "visitanteVehicularToolStripMenuItem_Click");
                Rango(f, DateTime.Today, DateTime.Today);
                Ui.Clic(f, "flujoToolStripMenuItem_Click");
                int fila = Array.IndexOf(Columna(lt, "placa"), "REP001");
                Assert.True(fila >= 0);
                Ui.Clic(f, "lt_CellClick", new DataGridViewCellEventArgs(4, fila));
                Assert.Equal("RENE REPORTE", Ui.Campo<Control>(f, "nombre").Text);
                // The address was seeded in mixed case and is shown in uppercase.
                Assert.Equal("CALLE REPORTE 17, INT 2", Ui.Campo<Control>(f, "domicilio").Text);

                string csv = Path.GetTempFileName();
                // The export is wrapped in Ui.Mensajes so that any message box it shows is
                // handled.
                Ui.Mensajes(() => f.ExcelDgv(lt, csv));
                string[] lineas = File.ReadAllLines(csv);
                // The CSV header is exactly the visible columns' header texts in grid order.
                Assert.Equal(lt.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText), lineas[0].Split(','));
                // The address holds a comma, so the export must quote it for the line to keep its
                // columns.
                Assert.Contains(lineas, l => l.Contains("REP001") && l.Contains(",\"CALLE REPORTE 17, INT 2\","));

                Rango(f, DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-20));
                Ui.Clic(f, "flujoToolStripMenuItem_Click");
                Assert.Empty(Columna(lt, "placa"));
            }
        }

        [Fact]
        public void Drivers_with_tag_show_who_may_enter_and_the_pre_authorized_show_their_gate()
        {
            long casa = Datos.Casa("Calle Bloqueada 19");
            // A resident whose tag is enabled; the next line then sets his house's picol to 0.
            new residentes { nombre = "TAG BLOQUEADO", idcasa = casa, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 1901 }.graba();
            new Basedb().ejecuta("update casas set picol=0 where idcasa=" + casa, "test");
            using (var f = new FrmReportes())
            {
                f.Show();
                var lt = Ui.Campo<DataGridView>(f, "lt");
                Ui.Clic(f, "residentesConTagToolStripMenuItem_Click");
                int fila = Array.IndexOf(Columna(lt, "nombre"), "TAG BLOQUEADO");
                // With the house blocked, the "ingresa" column reads NO for this resident even
                // though his own flag is set.
                Assert.Equal("NO", Convert.ToString(lt.Rows[fila].Cells["ingresa"].Value));
                Assert.False(lt.Columns["ingresa_a_destino"].Visible);

                Datos.Caseta();
                // Status 2 is the value the other tests give authorized visitors.
                Peaton("PEATON AUTORIZADO", casa, Datos.Motivo, 2);
                Ui.Clic(f, "peatonAutorizadoToolStripMenuItem_Click");
                Assert.Contains("PEATON AUTORIZADO", Columna(lt, "nombre"));
                // The pedestrian report shows its "ingreso" column, whereas the tag report above
                // hides "ingresa_a_destino".
                Assert.True(lt.Columns["ingreso"].Visible);
            }
        }
        [Fact]
        public void Each_vehicle_visitor_report_shows_the_visit_for_its_dates_only()
        {
            long casa = Casa("Calle Informe 21");
            var v = Datos.VisitaVehiculo("INF021", "IRMA INFORME", casa, "G21");
            // The first driver of the visit is the one the name picker must offer.
            long conductor = Convert.ToInt64(v.ltConductores().Rows[0]["idconductor"]);
            var boletinado = Datos.VisitaVehiculo("BOL022", "BRUNO BOLETIN", casa);
            // A mention is recorded before each status change. Status 3 marks the blacklisted
            // visitor and status 2 the authorized one.
            boletinado.grabaMencion(2, "no dejar pasar");
            boletinado.estausConductor(3);
            var autorizado = Datos.VisitaVehiculo("AUT023", "ANA AUTORIZADA", casa);
            autorizado.grabaMencion(2, "pasa siempre");
            autorizado.estausConductor(2);
            using (var f = Abre())
            {
                Ui.Clic(f, "visitanteVehicularToolStripMenuItem_Click");
                Reporte(f, "flujo2ToolStripMenuItem_Click", "INF021");
                Reporte(f, "flujoToolStripMenuItem_Click", "INF021");
                Reporte(f, "flujoConGafeteToolStripMenuItem_Click", "INF021");
                // Totals rows carry the caseta's name rather than a plate.
                Reporte(f, "totalesToolStripMenuItem_Click", Caseta());
                Reporte(f, "totalCasaToolStripMenuItem_Click", "CALLE INFORME 21");
                Reporte(f, "totalAutoToolStripMenuItem_Click", "INF021");
                Reporte(f, "flujoCasaToolStripMenuItem_Click", "INF021", Elige(casa, "INFORME 21"));
                // The typed plate has a dash that the stored plate lacks, and the visit must still
                // be found.
                Reporte(f, "flujoAutoToolStripMenuItem_Click", "INF021", Teclea("INF-021"));
                Reporte(f, "flujoTipoToolStripMenuItem_Click", "INF021", Elige(v.idtipo));
                Reporte(f, "flujoMarcaToolStripMenuItem_Click", "INF021", Elige(v.idmarca));
                Reporte(f, "flujoCategoriaToolStripMenuItem_Click", "INF021", Elige(Datos.Motivo));
                Reporte(f, "flujoColorToolStripMenuItem_Click", "INF021", EligeColor(v.idcolor + 1));
                Reporte(f, "flujoNombreToolStripMenuItem_Click", "INF021", Elige(conductor, "IRMA"));
                Reporte(f, "flujoPorCotoToolStripMenuItem_Click", "INF021", Elige(secion.caseta));
                Reporte(f, "ingresosAutorizadosToolStripMenuItem_Click", "AUT023");
                // These reports list current state rather than a date range, so only the first run
                // is checked.
                Reporte(f, "estanAdentroToolStripMenuItem_Click", "INF021", porFecha: false);
                Reporte(f, "boletinadoToolStripMenuItem_Click", "BOL022", porFecha: false);
                Reporte(f, "visitantesAutorizadosToolStripMenuItem_Click", "AUT023", porFecha: false);
            }
        }

        static long Peaton(string nombre, long casa, int motivo, int estatus)
        {
            // Saving with id 0 creates the pedestrian and returns the new id.
            long id = new peaton(0) { nombre = nombre, empresa = "", gafete = "" }.graba();
            var v = new visitap(0) { idcasa = casa, idpeaton = id, idmotivo = motivo, gafete = "", atributo = 1 };
            v.guarda();
            // The pedestrian keeps his last visit.
            var p = new peaton(id) { idregistro = v.idregistro };
            p.graba();
            // Status 0 skips both the mention and the status change, leaving an ordinary visitor.
            if (estatus > 0)
            {
                p.grabaMencion(2, "aviso");
                p.estausPeaton(estatus);
            }
            return id;
        }

        [Fact]
        public void Each_pedestrian_visitor_report_shows_the_visit_for_its_dates_only()
        {
            long casa = Casa("Calle Informe 24");
            // A fresh motive, so the category picker can pick a value only this test uses.
            int motivo = new conceptos().alta(7);
            long id = Peaton("PAULA INFORME", casa, motivo, 0);
            Peaton("BETO BOLETINADO", casa, motivo, 3);
            Peaton("ALMA AUTORIZADA", casa, motivo, 2);
            using (var f = Abre())
            {
                Ui.Clic(f, "visitantePeatonalToolStripMenuItem_Click");
                Reporte(f, "flujoToolStripMenuItem1_Click", "PAULA INFORME");
                Reporte(f, "flijo2ToolStripMenuItem_Click", "PAULA INFORME");
                Reporte(f, "totalesToolStripMenuItem1_Click", Caseta());
                Reporte(f, "totalCasaToolStripMenuItem1_Click", "CALLE INFORME 24");
                Reporte(f, "totalPeatonToolStripMenuItem_Click", "PAULA INFORME");
                Reporte(f, "flujoCasaToolStripMenuItem1_Click", "PAULA INFORME", Elige(casa, "INFORME 24"));
                Reporte(f, "flujoCategoriaToolStripMenuItem1_Click", "PAULA INFORME", Elige(motivo));
                Reporte(f, "flujoPeatonToolStripMenuItem_Click", "PAULA INFORME", Elige(id, "PAULA"));
                Reporte(f, "flujoPorCotoToolStripMenuItem1_Click", "PAULA INFORME", Elige(secion.caseta));
                Reporte(f, "ingresoAutorizadoToolStripMenuItem_Click", "ALMA AUTORIZADA");
                Reporte(f, "estanAdentroToolStripMenuItem1_Click", "PAULA INFORME", porFecha: false);
                Reporte(f, "boletinadoToolStripMenuItem1_Click", "BETO BOLETINADO", porFecha: false);
                Reporte(f, "peatonAutorizadoToolStripMenuItem_Click", "ALMA AUTORIZADA", porFecha: false);
            }
        }

        [Fact]
        public void Each_automated_pedestrian_report_shows_the_worker_for_its_dates_only()
        {
            long casa = Casa("Calle Informe 25");
            // Active every day, valid for a year, and with a blue photo that Detalle later checks.
            var t = new trabajadores { nombre = "TOMAS INFORME", idcasa = casa, obs = "", pitra = 1, passw = 2501, calle = "", colonia = "", tel = "", cp = "", encargado = "", dias = "1111111", f_baja = DateTime.Today.AddYears(1), oficio = Datos.Motivo, fotoPer = Datos.Foto(Color.Blue), cambioPer = 1 };
            t.graba();
            // The worker's tag is read at the gate, which gives the flow and inside reports a row.
            Entra(2501);
            // This log entry is the text the validity-changes report must show.
            new ClsLog().agrega(7, "vigencia de TOMAS INFORME");
            using (var f = Abre())
            {
                Ui.Clic(f, "trabajadoresToolStripMenuItem_Click");
                Reporte(f, "flujoToolStripMenuItem2_Click", "TOMAS INFORME");
                Reporte(f, "flujoEntradaSalidaToolStripMenuItem_Click", "TOMAS INFORME");
                Reporte(f, "totalesToolStripMenuItem2_Click", Caseta());
                Reporte(f, "totalCasaToolStripMenuItem2_Click", "CALLE INFORME 25");
                Reporte(f, "flujoCasaToolStripMenuItem2_Click", "TOMAS INFORME", Elige(casa, "INFORME 25"));
                Reporte(f, "flujoNombreToolStripMenuItem1_Click", "TOMAS INFORME", Elige(t.idtrabajador, "TOMAS"));
                Reporte(f, "flujoPorTagToolStripMenuItem1_Click", "TOMAS INFORME", Teclea("2501"));
                Reporte(f, "altasATrabajadorToolStripMenuItem_Click", "TOMAS INFORME");
                Reporte(f, "cambiosDeVigenciaToolStripMenuItem_Click", "VIGENCIA DE TOMAS");
                Reporte(f, "estanAdentroToolStripMenuItem2_Click", "TOMAS INFORME", porFecha: false);
                Reporte(f, "listaDeTrabajadoresToolStripMenuItem_Click", "TOMAS INFORME", porFecha: false);
                Detalle(f, "flujoToolStripMenuItem2_Click", "TOMAS INFORME", "CALLE INFORME 25", Color.Blue);
            }
        }

        [Fact]
        public void Each_automated_vehicle_report_shows_the_resident_for_its_dates_only_with_the_residents_photo()
        {
            long casa = Casa("Calle Informe 26");
            // The plate is stored in lowercase, while Teclea below types it in uppercase.
            var r = new residentes { nombre = "RITA INFORME", idcasa = casa, auto = "SEDAN", placa = "rit-026", obs = "", picol = 1, muestra = 1, passw = 2601, fotoPer = Datos.Foto(Color.Red), cambioPer = 1 };
            r.graba();
            Entra(2601);
            // No one holds tag 2699, so it appears only in the unknown-tags report.
            Entra(2699);
            using (var f = Abre())
            {
                Ui.Clic(f, "residentesToolStripMenuItem_Click");
                Reporte(f, "flujoToolStripMenuItem3_Click", "RITA INFORME");
                Reporte(f, "flujoEntradaSalidaToolStripMenuItem1_Click", "RITA INFORME");
                Reporte(f, "totalesToolStripMenuItem3_Click", Caseta());
                Reporte(f, "totalCasaToolStripMenuItem3_Click", "CALLE INFORME 26");
                Reporte(f, "flujoCasaToolStripMenuItem3_Click", "RITA INFORME", Elige(casa, "INFORME 26"));
                Reporte(f, "flujoPorAutoToolStripMenuItem_Click", "RITA INFORME", Teclea("RIT-026"));
                Reporte(f, "flujoNombreToolStripMenuItem2_Click", "RITA INFORME", Elige(r.idresidente, "RITA"));
                Reporte(f, "flujoPorTagToolStripMenuItem_Click", "RITA INFORME", Teclea("2601"));
                Reporte(f, "flujoPorCotoToolStripMenuItem2_Click", "RITA INFORME", Elige(secion.caseta));
                Reporte(f, "altaResidentesToolStripMenuItem_Click", "RITA INFORME");
                Reporte(f, "tagsInexistentesToolStripMenuItem_Click", "2699");
                Reporte(f, "listaDeResidentesToolStripMenuItem_Click", "RITA INFORME", porFecha: false);
                Detalle(f, "flujoToolStripMenuItem3_Click", "RITA INFORME", "CALLE INFORME 26", Color.Red);
            }
        }

        static trabajadores Trabajador(string nombre, long casa, int tag)
        {
            // Like the worker above, but with empty dias and no photo.
            var t = new trabajadores { nombre = nombre, idcasa = casa, obs = "", pitra = 1, passw = tag, calle = "", colonia = "", tel = "", cp = "", encargado = "", dias = "", f_baja = DateTime.Today.AddYears(1), oficio = Datos.Motivo };
            t.graba();
            return t;
        }

        [Fact]
        public void A_resident_and_a_worker_of_the_same_id_keep_their_tag_reads_apart()
        {
            long casa = Casa("Calle Informe 29");
            // Both tables go on from the same number, so each resident below shares its id with a worker.
            DbFixture.Scalar("select setval('residentes_idresidente_seq', n), setval('trabajadores_idtrabajador_seq', n) from (select greatest((select coalesce(max(idresidente), 0) from residentes), (select coalesce(max(idtrabajador), 0) from trabajadores)) + 1 n) m");
            var r1 = new residentes { nombre = "RAUL SIN ENTRAR", idcasa = casa, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 2901 };
            r1.graba();
            var w1 = Trabajador("WALTER ENTRA", casa, 2902);
            var r2 = new residentes { nombre = "RUTH ENTRA", idcasa = casa, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 2903 };
            r2.graba();
            var w2 = Trabajador("WENDY SIN ENTRAR", casa, 2904);
            // The resident and worker ids pair up: r1 with w1, r2 with w2.
            Assert.Equal(new[] { r1.idresidente, r2.idresidente }, new[] { w1.idtrabajador, w2.idtrabajador });
            // Only the worker of the first pair and the resident of the second pair enter. Each
            // report must therefore ignore reads made by the other kind of holder with the same
            // id.
            Entra(2902);
            Entra(2903);
            using (var f = Abre())
            {
                var lt = Ui.Campo<DataGridView>(f, "lt");
                Reporte(f, "residenteSinIngresoToolStripMenuItem_Click", "RAUL SIN ENTRAR", porFecha: false);
                Reporte(f, "sinIngresoToolStripMenuItem_Click", "WENDY SIN ENTRAR", porFecha: false);
                Reporte(f, "estanAdentroToolStripMenuItem2_Click", "WALTER ENTRA", porFecha: false);
                // Wendy's id matches Ruth's, and Ruth entered, but Wendy must not be listed as
                // inside.
                Assert.DoesNotContain("WENDY SIN ENTRAR", Visibles(lt));
            }
        }

        [Fact]
        public void The_log_and_message_reports_show_their_rows_for_their_dates_only()
        {
            long casa = Casa("Calle Informe 27");
            // The first two log reports below are marked by this resident's name.
            new residentes { nombre = "LINO BITACORA", idcasa = casa, auto = "", placa = "", obs = "", picol = 1, muestra = 1, passw = 2701 }.graba();
            new ClsLog().agrega(10, "entro el guardia de prueba");
            // The message is active from 08:00 to 20:00 today, which falls inside today's range.
            new recados { idcasa = casa, idusuario = 1, recado = "Recibir paquete de Lino", activo = 1, fi = DateTime.Today.AddHours(8), ff = DateTime.Today.AddHours(20), fa = DateTime.Now }.graba();
            using (var f = Abre())
            {
                Reporte(f, "logToolStripMenuItem1_Click", "LINO BITACORA");
                Reporte(f, "cambioEstatusTagsToolStripMenuItem_Click", "LINO BITACORA");
                Reporte(f, "usoUsuariosToolStripMenuItem_Click", "ENTRO EL GUARDIA DE PRUEBA");
                Reporte(f, "instruccionesDeDomiciliosToolStripMenuItem_Click", "RECIBIR PAQUETE DE LINO");
                // The items hidden in the designer stay hidden.
                foreach (string oculto in new[] { "logToolStripMenuItem", "usoGuardiasToolStripMenuItem", "mensagesDeResidentesToolStripMenuItem", "estabanAdentroToolStripMenuItem", "sancionTotalToolStripMenuItem", "flujoBotonerasToolStripMenuItem" })
                    Assert.False(Ui.Campo<ToolStripMenuItem>(f, oculto).Available, oculto);
            }
        }

        [Fact]
        public void The_report_is_saved_as_pdf_and_printed_from_its_preview()
        {
            Datos.VisitaVehiculo("PDF028", "PEDRO IMPRESO", Casa("Calle Impresa 28"));
            using (var f = Abre())
            {
                Rango(f, DateTime.Today, DateTime.Today);
                Ui.Clic(f, "flujo2ToolStripMenuItem_Click");
                // A fresh name without an extension; the saved file is read back with ".pdf"
                // appended.
                string ruta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Ui.Dialogo(() => Ui.Clic(f, "picBoxPdf_Click"), d => Ui.Archivo(d, ruta));
                // pdftotext with -layout writes the page text to standard output ("-").
                string texto = EtiquetaTests.Pdf("pdftotext", "-layout \"" + ruta + ".pdf\" -");
                Assert.Contains("PDF028", texto);
                Assert.Contains("PLACA", texto);
                // Hidden columns such as the record id are left out of the PDF.
                Assert.DoesNotContain("IDREGISTRO", texto);

                int paginas = 0;
                string impreso = EtiquetaTests.Imprime(() => Ui.Dialogo(() => Ui.Clic(f, "imprime_Click"), d =>
                {
                    var vista = Ui.Campo<PrintPreviewControl>(d, "print_preview");
                    // Waits until the preview has laid out at least one page, reading its private
                    // page list and treating null as empty.
                    Ui.Espera(() => (paginas = (Ui.Campo<System.Drawing.Printing.PreviewPageInfo[]>(vista, "page_infos") ?? new System.Drawing.Printing.PreviewPageInfo[0]).Length) > 0);
                    // What the preview's Print button does on .NET. Mono's button only writes "do print
                    // here", and its preview leaves the document on the preview's controller.
                    vista.Document.PrintController = new System.Drawing.Printing.StandardPrintController();
                    vista.Document.Print();
                    // Closing the preview ends the dialog, so Ui.Dialogo and Imprime can return.
                    Ui.Clic(d, "CloseButtonClicked");
                }));
                Assert.True(paginas > 0);
                // Mono's printer pages draw no text laid out in a rectangle (the cells); the title is drawn at a point.
                Assert.Contains("Page size:       841 x 595 pts (A4)", EtiquetaTests.Pdf("pdfinfo", "\"" + impreso + "\""));
                Assert.Contains("REPORTE DE INGRESOS Y SALIDAS", EtiquetaTests.Pdf("pdftotext", "\"" + impreso + "\" -"));
            }
        }
    }
}
