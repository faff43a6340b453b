/*
 * Loads a vehicle by its plate and works out a status from the vehiculos, residentes and casas
 * tables. It also writes the vehicle, its message and its driver photos back to PostgreSQL through
 * the Basedb helpers. The constructor fills the fields, and conductorXid has to run before graba
 * or grabaFotosConductor so that idConductor and the driver photo ids refer to the intended
 * conductor row. Callers set the cambio flags and the Bitmap fields, and graba reads them to
 * decide which photos go through fotos.grabaFoto. buacaSancion has to run before
 * sancionIncrementa, because it sets idsancion.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using System.Drawing;

namespace Puerta.clase
{
    public class vehiculo : Basedb
    {
        #region ++++ Atributos ++++

            /// <summary>
            /// Key of the vehiculos row. It is -1 when the plate was not found, and graba replaces
            /// it with the key returned by the save when that key is accepted.
            /// </summary>
            public long     idvehiculo          { get; set; }
            public string   placa               { get; set; }
            public int      idcolor             { get; set; }
            public int      idtipo              { get; set; }
            public int      idmarca             { get; set; }
            /// <summary>
            /// Read from vehiculos for a known plate. For an unknown plate that belongs to an
            /// active resident, it takes the resident's idcasa instead. graba passes it to
            /// spvehiculo_graba on update but inserts a literal 0 for a new row.
            /// </summary>
            public long     idregistro          { get; set; }
            public string   gafete              { get; set; }
            /// <summary>
            /// Id of the stored vehicle photo, from the idfoto column. completo treats a value
            /// below 1 as no photo unless cambioAuto is 1.
            /// </summary>
            public long     idfotoAuto          { get; set; }
            /// <summary>
            /// Text of the tipo 1 Mensage row for this vehicle. graba always writes it back through
            /// grabaMencion.
            /// </summary>
            public string   mencion             { get; set; }
            public long     idfotoPer           { get; set; }
            public long     idfotoCred          { get; set; }
            /// <summary>
            /// Set from the conductor row by conductorXid, or -1 when that row is missing. completo
            /// asks for a driver while it is below 1, which includes the default 0 before
            /// conductorXid runs.
            /// </summary>
            public long     idConductor         { get; set; }
            private long    idmensage           { get; set; }
            /// <summary>
            /// Callers set this to 1 when the matching Bitmap holds a new photo. graba stores a
            /// photo only on 1, completo counts 1 as a present photo, and each loader resets the
            /// flags it covers to 0.
            /// </summary>
            public short    cambioAuto          { get; set; }
            public short    cambioPer           { get; set; }
            public short    cambioCred          { get; set; }

            /// <summary>
            /// Photo images supplied by callers; only graba and grabaFotosConductor read them.
            /// </summary>
            public Bitmap   fotoAuto            { get; set; }
            public Bitmap   fotoPer             { get; set; }
            public Bitmap   fotoCred            { get; set; }
            /// <summary>
            /// The atributos value of the registros row named by idregistro, or 0 when no row is
            /// found. It is set only for a known plate.
            /// </summary>
            public short    ultimoIngreso       { get; set; }
            /// <summary>
            /// Starts from the stored estatus column, where a 4 is remapped to 8, and the resident
            /// checks may then replace it with 4, 5, 6 or 7. An unknown plate gets 1, 4 or 5.
            /// </summary>
            public short    estatus             { get; set; }

            /// <summary>
            /// First column of the first active sanciones row, set by buacaSancion. It stays 0
            /// until that runs, and sancionIncrementa uses it as the row id to update.
            /// </summary>
            public int      idsancion           { get; set; }

        #endregion

        #region ++++ Constructores ++++
            /// <summary>
            /// Fills the object from the vehiculos row whose placa matches pl, or fills defaults
            /// with idvehiculo -1 when no such row exists. On both paths an active residentes row
            /// with the same plate can override estatus. An exception is logged, cut to 160
            /// characters, and leaves only the fields assigned before it.
            /// </summary>
            public vehiculo(string pl)
            {
                DataTable dt = new DataTable();
                try
                {
                    string sql = "SELECT idvehiculo, placa, idcolor, idtipo, idmarca, idregistro, gafete, idfoto, idregistro,estatus FROM vehiculos where placa='" + filtro.pl(pl) + "';";
                    dt = dtq(sql, "clsVehiculo");
                    if (dt.Rows.Count > 0)
                    {
                        idvehiculo = Convert.ToInt64(dt.Rows[0]["idvehiculo"].ToString());
                        placa = dt.Rows[0]["placa"].ToString();
                        idcolor = Convert.ToInt32(dt.Rows[0]["idcolor"].ToString());
                        idtipo = Convert.ToInt32(dt.Rows[0]["idtipo"].ToString());
                        idmarca = Convert.ToInt32(dt.Rows[0]["idmarca"].ToString());
                        idregistro = Convert.ToInt32(dt.Rows[0]["idregistro"].ToString());
                        gafete = dt.Rows[0]["gafete"].ToString();
                        idfotoAuto = Convert.ToInt64(dt.Rows[0]["idfoto"].ToString());
                        // hay_mencion queries by idvehiculo, so it must run after idvehiculo is
                        // assigned above.
                        hay_mencion();
                        fnultimoIngreso(Convert.ToInt64(dt.Rows[0]["idregistro"].ToString()));
                        estatus = Convert.ToInt16(dt.Rows[0]["estatus"].ToString());
                        // Moving a stored 4 to 8 here means a final 4 can only come from the
                        // resident checks below, while a non-resident keeps 8.
                        if (estatus == 4 ) { estatus = 8; }
                        cambioAuto = 0;
                        cambioCred = 0;
                        cambioPer = 0;
                        // Resident checks run only for stored values below 4 or the remapped 8.
                        // Any other stored value, such as 5, is kept as read.
                        if (estatus < 4 || estatus == 8)
                        {
                            dt = null;
                            sql = "select idcasa,picol from residentes where placa = '" + filtro.pl(pl) + "' and activo=1";
                            dt = dtq(sql, "clsResidentes");
                            // A resident match sets 4. The residentes picol then gives 6 for 2 and
                            // 7 for 3, and any other picol falls through to the house's picol,
                            // where a value other than 1 gives 5. Example: resident picol 1 with
                            // casas picol 2 ends as 5, and a missing casas row keeps 4.
                            if (dt.Rows.Count > 0)
                            {
                                estatus = 4;
                                if (Convert.ToInt16(dt.Rows[0]["picol"].ToString()) == 2) { estatus = 6; }
                                else
                                {
                                    if (Convert.ToInt16(dt.Rows[0]["picol"].ToString()) == 3)
                                    {
                                        estatus = 7;
                                    }
                                    else
                                    {
                                        // The idcasa is copied into the SQL text before dt is
                                        // replaced by the casas result.
                                        sql = "select picol from casas where idcasa=" + dt.Rows[0]["idcasa"].ToString() + " and activo=1";
                                        dt = null;
                                        dt = dtq(sql, "clsResidentes");
                                        if (dt.Rows.Count > 0)
                                        {
                                            if (Convert.ToInt16(dt.Rows[0]["picol"].ToString()) != 1)
                                            {
                                                estatus = 5;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // With no vehiculos row, the object becomes an unsaved vehicle for the
                        // given plate. idcolor -1 makes completo ask for a color, and estatus
                        // starts at 1.
                        idvehiculo = -1;
                        placa = pl;
                        idcolor = -1;
                        idtipo = 0;
                        idmarca = 0;
                        idregistro = 0;
                        gafete = "";
                        idfotoAuto = 0;
                        mencion = "";
                        cambioAuto = 0;
                        cambioCred = 0;
                        cambioPer = 0;
                        estatus = 1;
                        if (estatus == 1)
                        {
                            dt = null;
                            // For an active resident with this plate, idregistro takes the
                            // resident's idcasa and estatus becomes 4, or 5 when the house's picol
                            // is not 1. The residentes picol is not read on this path.
                            sql = "select idcasa from residentes where placa = '" + filtro.pl(pl) + "' and activo=1";
                            dt = dtq(sql, "clsResidentes");
                            if (dt.Rows.Count > 0)
                            {
                                idregistro = Convert.ToInt64(dt.Rows[0]["idcasa"].ToString());
                                estatus = 4;
                                sql = "select picol from casas where idcasa=" + dt.Rows[0]["idcasa"].ToString() + " and activo=1";
                                dt = null;
                                dt = dtq(sql, "clsResidentes");
                                if (dt.Rows.Count > 0)
                                {
                                    if (Convert.ToInt16(dt.Rows[0]["picol"].ToString()) != 1)
                                    {
                                        estatus = 5;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string err = ex.ToString();
                    Seguro.Log("clsvehiculo", err.Substring(0, Math.Min(160, err.Length)));
                }
            }
        #endregion

        #region ++++ Metodos mios ++++

            /// <summary>
            /// Sets ultimoIngreso from the atributos column of one registros row, or to 0 when the
            /// row is absent. An error is logged and leaves ultimoIngreso unchanged.
            /// </summary>
            private void fnultimoIngreso(long id)
            {
                DataTable dt = new DataTable();
                try
                {
                    string sql = "SELECT atributos FROM registros where idregistro=" + id.ToString() + ";";
                    dt = dtq(sql, "clsVehiculo");
                    if (dt.Rows.Count > 0)
                    {
                        ultimoIngreso = Convert.ToInt16(dt.Rows[0]["atributos"].ToString());
                    }
                    else
                    {
                        ultimoIngreso = 0;
                    }
                }
                catch (Exception ex)
                {
                    string err = ex.ToString();
                    Seguro.Log("clsVehiculo", err.Trim());
                }
            }

            /// <summary>
            /// Stores the text of the first tipo 1 Mensage row for the current idvehiculo in
            /// mencion, or an empty string when there is none. Exceptions are not caught here, so
            /// they reach the catch in the constructor or in conductorXid.
            /// </summary>
            private void hay_mencion()
            {
                DataTable dt = new DataTable();
                string sql = "select * from Mensage where idRegistro = " + idvehiculo.ToString() + " and tipo = 1;";
                dt = dtq(sql, "clsVehiculo");
                if (dt.Rows.Count > 0)
                {
                    mencion = dt.Rows[0]["texto"].ToString();
                }
                else
                {
                    mencion = "";
                }
            }

            /// <summary>
            /// Does the same lookup as hay_mencion for any tipo, but returns the text instead of
            /// storing it, and returns an empty string when no row exists.
            /// </summary>
            public string hay_comentario(int ltipo)
            {
                DataTable dt = new DataTable();
                string sql = "select * from Mensage where idRegistro = " + idvehiculo.ToString() + " and tipo = " + ltipo.ToString() + ";";
                dt = dtq(sql, "clsCvehiculo");
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["texto"].ToString();
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// All conductor rows of this vehicle, in idconductor order. estausConductor uses this
            /// list to choose the drivers to update.
            /// </summary>
            public DataTable ltConductores()
            {
                DataTable dt = new DataTable();
                string sql = "select * from conductor where idvehiculo=" + idvehiculo.ToString() + " order by idconductor;";
                dt = dtq(sql, "clsVehiculo");
                return dt;
            }

            /// <summary>
            /// Distinct idcasa and direccion pairs from this vehicle's registros rows joined to
            /// casas, so a house visited many times appears once.
            /// </summary>
            public DataTable ltCasasVisitadas()
            {
                DataTable dt = new DataTable();
                string sql = "select distinct r.idcasa,c.direccion from vehiculos v inner join registros r " +
                             "on v.idvehiculo=r.idvehiculo inner join casas c on r.idcasa=c.idcasa "+
                             "where r.idvehiculo='" + idvehiculo.ToString() + "';";
                dt = dtq(sql, "clsVehiculo");
                return dt;
            }

            /// <summary>
            /// Loads the driver with the given id into idConductor and the two photo ids, taken
            /// from idfoto1 and idfoto2, and resets both driver change flags. A missing row gives
            /// idConductor -1 and photo ids 0, which completo then reports.
            /// </summary>
            public void conductorXid(long id)
            {
                DataTable dt = new DataTable();
                try {
                    string sql = "SELECT * FROM conductor where idconductor= " + id.ToString() + ";";
                    dt = dtq(sql, "clsVehiculo");
                    if (dt.Rows.Count > 0)
                    {
                        idConductor = Convert.ToInt64(dt.Rows[0]["idconductor"].ToString());
                        idfotoPer = Convert.ToInt64(dt.Rows[0]["idfoto1"].ToString());
                        idfotoCred = Convert.ToInt64(dt.Rows[0]["idfoto2"].ToString());
                        // Reloads mencion from the database, so any text a caller set before this
                        // call is replaced.
                        hay_mencion();
                        cambioCred = 0;
                        cambioPer = 0;
                    }
                    else
                    {
                        idConductor = -1;
                        idfotoPer = 0;
                        idfotoCred = 0;
                        cambioCred = 0;
                        cambioPer = 0;
                    }
                }
                catch (Exception ex)
                {
                    string err = ex.ToString();
                    Seguro.Log("clsvehiculo", err.Substring(0, Math.Min(60, err.Length)));
                }

            }

            /// <summary>
            /// Lists missing data, one CRLF-terminated line per item, and returns an empty string
            /// when nothing is missing. A photo counts as present when its stored id is at least 1
            /// or its change flag is set. Example: idfotoAuto 0 with cambioAuto 1 adds nothing,
            /// while idcolor -1 adds the color line.
            /// </summary>
            public string completo()
            {
                string s = "";
                if (idfotoAuto < 1 && cambioAuto == 0) s = s + "Tomar Foto auto \r\n";
                if (idConductor < 1) s = s + "Agregar conductor \r\n";
                if (idfotoPer < 1 && cambioPer == 0) s = s + "Tomar foto conductor \r\n";
                if (idfotoCred < 1 && cambioCred == 0) s = s + "Tomar foto credencial \r\n";
                if (idcolor < 0) s = s + "Seleccionar color \r\n";
                if (idtipo < 1) s = s + "Seleccionar tipo vehiculo \r\n";
                if (idmarca < 1) s = s + "Seleccionar marca \r\n";
                return s;
            }

            /// <summary>
            /// Saves the message text for this vehicle and tipo through spmensage_graba inside a
            /// transaction that is committed right after the call. Because it is keyed by
            /// idvehiculo, graba calls it only after the vehicle key is settled.
            /// </summary>
            public void grabaMencion(int tipo,string wmencion)
            {
                OpenConn();
                NpgsqlTransaction transaccion = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spmensage_graba", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("widvehiculo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idvehiculo;
                cmd.Parameters.Add("wtexto", NpgsqlTypes.NpgsqlDbType.Text).Value = wmencion;
                cmd.Parameters.Add("wtipo", NpgsqlTypes.NpgsqlDbType.Integer).Value = tipo;
                long result = Convert.ToInt32(cmd.ExecuteScalar());
                transaccion.Commit();
                CloseConn();
            }

            /// <summary>
            /// Saves the vehicle first, then its message, then the driver photos. The vehicle photo
            /// is stored before the row so that its id goes into the row, and the key is settled
            /// before grabaMencion uses it. A plate shorter than 4 characters saves nothing, and
            /// vieneDe appears only in log titles.
            /// </summary>
            public void graba(int vieneDe)
            {
                if (placa.Length < 4 )
                {
                    return;
                }
                // A gafete of two or more characters is first cleared from every vehicle holding
                // it, including this one. The save below then writes it again, so after a
                // successful save only this vehicle holds it.
                if (gafete.Length > 1 )
                {
                    ejecuta("update vehiculos set gafete='' where gafete='" + gafete.Replace("'", "''") + "';", "clsvehiculo");
                }
                fotos f = new fotos();
                // grabaFoto receives the current id and the new Bitmap, and its return value
                // becomes the id written into the vehicle row.
                if (cambioAuto == 1)
                {
                    idfotoAuto = f.grabaFoto(idfotoAuto, fotoAuto);
                }
                long result = 0;
                // A known vehicle is updated through spvehiculo_graba, whose scalar result must
                // equal idvehiculo for the check below to accept it.
                if (idvehiculo > 0)
                {
                    OpenConn();
                    NpgsqlTransaction transaccion = conn.BeginTransaction();
                    NpgsqlCommand cmd = new NpgsqlCommand("spvehiculo_graba", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("widvehiculo", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idvehiculo;
                    cmd.Parameters.Add("wplaca", NpgsqlTypes.NpgsqlDbType.Text).Value = placa;
                    cmd.Parameters.Add("widcolor", NpgsqlTypes.NpgsqlDbType.Integer).Value = idcolor;
                    cmd.Parameters.Add("widtipo", NpgsqlTypes.NpgsqlDbType.Integer).Value = idtipo;
                    cmd.Parameters.Add("widmarca", NpgsqlTypes.NpgsqlDbType.Integer).Value = idmarca;
                    cmd.Parameters.Add("widregistro", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idregistro;
                    cmd.Parameters.Add("wgafete", NpgsqlTypes.NpgsqlDbType.Text).Value = gafete;
                    cmd.Parameters.Add("widfoto", NpgsqlTypes.NpgsqlDbType.Bigint).Value = idfotoAuto;
                    result = Convert.ToInt32(cmd.ExecuteScalar());
                    transaccion.Commit();
                    CloseConn();
                }
                else
                {
                    DataTable dt = new DataTable();
                    string xsql="";
                    string xsql2 = "";
                    // A new vehicle is inserted and then looked up by plate, with up to five
                    // attempts and a log line for each failed lookup. Setting i to 9 ends the loop
                    // after the first lookup that finds a row.
                    for (int i = 0; i < 5; i++)
                    {
                        xsql = "INSERT INTO vehiculos(placa, idcolor, idtipo, idmarca, idregistro, gafete, idfoto) ";
                        xsql = xsql + " VALUES ('" + placa.Trim().Replace("'", "''") + "', " + idcolor.ToString() + ", " + idtipo.ToString() + ", " + idmarca.ToString() + ", 0, '" + gafete.Replace("'", "''") + "', " + idfotoAuto.ToString() + ");";
                        ejecuta(xsql, "insertAuto");
                        xsql2 = "select idvehiculo from vehiculos where placa='" + placa.Trim().Replace("'", "''") + "';";
                        dt = dtq(xsql2, "insertAutoQ");
                        if (dt.Rows.Count > 0)
                        {
                            i = 9;
                            result = Convert.ToInt64(dt.Rows[0][0].ToString());
                        }
                        else
                        {
                            Seguro.Log("insertAuto " + vieneDe.ToString(), xsql.Trim());
                        }
                    }
                }
                // A result below 1, or one that differs from a known id, is only logged and leaves
                // idvehiculo unchanged; the rest of the save still runs.
                if (result < 1 || (idvehiculo != result && idvehiculo > 0))
                {
                    Seguro.Log("Alta " + vieneDe.ToString(), "ERROR DE RED ALTA VEHICULO" + placa);
                }
                else
                {
                    idvehiculo = result;
                }
                // Always writes the tipo 1 message, even when the text is empty.
                grabaMencion(1, mencion);
                long idc = 0;
                long idp = 0;
                // Driver photos are stored only when their flag is set, and their new ids stay in
                // locals until the check below.
                if (cambioPer == 1) 
                {
                    idc = f.grabaFoto(idfotoPer, fotoPer);
                }
                if (cambioCred == 1)
                {
                    idp = f.grabaFoto(idfotoCred, fotoCred);
                }
                // Ids are written to the driver only when one of them was missing; a photo that was
                // not taken again keeps its stored id.
                if (idfotoPer < 1 || idfotoCred < 1)
                {
                    if (cambioCred == 1) idfotoCred = idp;
                    if (cambioPer == 1) idfotoPer = idc;
                    Gidfc();
                }
                
            }

            /// <summary>
            /// Stores both driver Bitmaps whatever the change flags say. As in graba, it writes the
            /// new ids to the conductor row only when one of the stored ids was below 1.
            /// </summary>
            public void grabaFotosConductor()
            {
                fotos f = new fotos();
                long idc = 0;
                long idp = 0;

                idc = f.grabaFoto(idfotoPer, fotoPer);
                idp = f.grabaFoto(idfotoCred, fotoCred);
                if (idfotoPer < 1 || idfotoCred < 1)
                {
                    idfotoCred = idp;
                    idfotoPer = idc;
                    Gidfc();
                }

            }

            /// <summary>
            /// Writes idfotoPer and idfotoCred to the conductor row whose id is idConductor. Errors
            /// are logged.
            /// </summary>
            private void Gidfc()
            {
                OpenConn();
                try
                {
                    string sql = "update conductor set idfoto1=" + idfotoPer.ToString() + ",idfoto2=" + idfotoCred.ToString() + " where idconductor=" + idConductor.ToString() + ";";
                    NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
                    int result = cmd.ExecuteNonQuery();
                    CloseConn();
                }
                catch (Exception ex)
                {
                    string err = ex.ToString();
                    Seguro.Log("clsfotoConductor", err.Trim());
                }
            }

            /// <summary>
            /// Returns the plate of the first vehicle holding the given gafete, or an empty string
            /// when none does. A null argument is searched as an empty gafete.
            /// </summary>
            public string buacaPlacaXgafete(string wgafete)
            {
                DataTable dt = new DataTable();
                string sql = "select placa from vehiculos where gafete = '" + (wgafete ?? "").Replace("'", "''") + "';";
                dt = dtq(sql, "clsvehiculo");
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["placa"].ToString();
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Returns the active sanciones rows for this vehicle. When there is one, it also keeps
            /// the first column of the first row in idsancion for sancionIncrementa.
            /// </summary>
            public DataTable buacaSancion()
            {
                DataTable dt = new DataTable();
                string sql = "select * from sanciones where activo=1 and idvehiculo = '" + idvehiculo.ToString() + "';";
                dt = dtq(sql, "clsvehiculo");
               if (dt.Rows.Count > 0) idsancion = Convert.ToInt32(dt.Rows[0][0].ToString());
                return dt;
            }

            /// <summary>
            /// Adds one to ingresos only inside a window read from the database clock, where
            /// PostgreSQL dow 0 is Sunday: Monday to Friday from 9:00 to 17:59, Saturday from 9:00
            /// to 12:59, and never on Sunday. Example: dow 6 at hour 12 counts, while hour 13
            /// returns early.
            /// </summary>
            public void sancionIncrementa()
            {
                DataTable dt = new DataTable();
                string sql = "select extract(dow from now())";
                dt = dtq(sql, "sancion");
                int dow = Convert.ToInt32(dt.Rows[0][0].ToString());
                if (dow == 0) return;
                sql = "select extract(hour from now())";
                dt = dtq(sql, "sancion");
                int hora = Convert.ToInt32(dt.Rows[0][0].ToString());

                if (dow < 6 && hora < 9) return;
                if (dow < 6 && hora > 17) return;
                if (dow == 6 && hora < 9) return;
                if (dow == 6 && hora > 12) return;
                ejecuta( "update sanciones set ingresos = ingresos + 1 where id =" + idsancion.ToString() + ";","Sancion");
            }

            /// <summary>
            /// Writes st to this vehicle's estatus and to each of its conductor rows, but only when
            /// the vehicle has at least one driver. The updates run one by one without a
            /// transaction. An error in the vehicle update reaches the caller, while an error in
            /// the driver loop is logged and keeps the rows already changed.
            /// </summary>
            public void estausConductor(int st)
            {
                string sql = "";
                DataTable dt = new DataTable();
                dt = ltConductores();
                if (dt.Rows.Count > 0)
                {
                    OpenConn();
                    sql = "update vehiculos set estatus=" + st.ToString() + " where idvehiculo=" + idvehiculo.ToString() + ";";
                    NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
                    int result = cmd.ExecuteNonQuery();
                    try
                    {
                        for (int i = 0; i< dt.Rows.Count;i++ )
                        {
                            sql = "update conductor set estatus=" + st.ToString() + " where idconductor=" + dt.Rows[i]["idconductor"].ToString() + ";";
                            NpgsqlCommand cmd2 = new NpgsqlCommand(sql, conn);
                            int result2 = cmd2.ExecuteNonQuery();
                        }
                        CloseConn();
                    }
                    catch (Exception ex)
                    {
                        string err = ex.ToString();
                        Seguro.Log("clsveviculo", err.Trim());
                    }
                }
            }

        #endregion
    }
}
