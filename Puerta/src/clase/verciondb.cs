/*
 * Brings a PostgreSQL database up to the tables, indexes and PL/pgSQL functions the program relies
 * on, one numbered step at a time, and records progress in a device row. actualiza is the only
 * method. It takes the version already applied and a dispositivo id, runs each block whose number
 * is above that version in ascending order, and passes the SQL to ejecuta from the Basedb base
 * class (one step goes through a fotos object instead). Each block then writes its own number into
 * dispositivo.conecta. An exception anywhere stops the run, is written through Seguro.Log, and
 * closes the connection through CloseConn. The installed functions call one another: the resident,
 * worker and house save routines keep tagpi in step through sptagpi_graba and sptagpi_graba_casa,
 * and the gate routines read tagpi, residentes, trabajadores and casas to decide each tag read.
 */
using System;
using Npgsql;

namespace Puerta.clase
{
    /// <summary>
    /// Applies schema steps in ascending order, each guarded by "v &lt; N". Every block ends by
    /// writing N into dispositivo.conecta for device row id, so that column holds the last version
    /// whose block finished. A later run with that value skips every block already applied. No
    /// block tests v &lt; 6, so a device at 5 goes straight to the version 7 block.
    /// </summary>
    class verciondb : Puerta.clase.Basedb
    {
        /// <summary>
        /// v is the version already applied (0 for a fresh database) and id is the dispositivo row
        /// that records progress. The first exception abandons all later blocks. The stored version
        /// then stays at the last finished block, and the next run retries from the block that
        /// failed.
        /// </summary>
        public void actualiza(Int64 v,Int64 id)
        {
            // Statements inside a block run one at a time through ejecuta, with no transaction
            // around the block. If a block stops halfway, its earlier statements remain in the
            // database.
            try
            {
                // Version 1 defines the lookup functions (codes to labels) and the stored
                // procedures the application calls. Every one uses CREATE OR REPLACE, so running
                // this block again only redefines them.
                if (v<1){
                    // Each function definition starts with a plain assignment to qry and continues
                    // with +=, so each ejecuta call in this block sends exactly one CREATE
                    // statement. Starting a definition with += instead would prepend the previous
                    // function's text and send both again.
                    string qry= "";
                    // fn_color takes an integer code and returns its text label. PL/pgSQL treats
                    // parameters as local variables, so the increment below changes only the copy
                    // inside the function, not anything the caller holds.
                    qry = "CREATE OR REPLACE FUNCTION fn_color(wcolor integer)\n";
                    qry += "  RETURNS text AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    color text;\n";
                    qry += "BEGIN  \n";
                    // The stored code is shifted up by one before matching, so the stored range
                    // -1..13 maps onto the labels. For example, stored -1 becomes 0 ('Sin color'),
                    // stored 0 becomes 1 ('Blanco') and stored 8 becomes 9 ('Rojo'). Stored 14 or
                    // more, and anything below -1, falls through to 'INDEFINIDO'.
                    qry += "wcolor=wcolor+1;\n";
                    qry += "IF wcolor=0 THEN\n";
                    qry += "	color='Sin color';\n";
                    qry += "ELSEIF wcolor=1 THEN\n";
                    qry += "	color='Blanco';\n";
                    qry += "ELSEIF wcolor=2 THEN\n";
                    qry += "	color='Negro';\n";
                    qry += "ELSEIF wcolor=3 THEN\n";
                    qry += "	color='Gris';\n";
                    qry += "ELSEIF wcolor=4 THEN\n";
                    qry += "	color='Plata';\n";
                    qry += "ELSEIF wcolor=5 THEN\n";
                    qry += "	color='Azul marino';\n";
                    qry += "ELSEIF wcolor=6 THEN\n";
                    qry += "	color='Azul agua';\n";
                    qry += "ELSEIF wcolor=7 THEN\n";
                    qry += "	color='Morado';\n";
                    qry += "ELSEIF wcolor=8 THEN\n";
                    qry += "	color='CafÃ©';\n";
                    qry += "ELSEIF wcolor=9 THEN\n";
                    qry += "	color='Rojo';\n";
                    qry += "ELSEIF wcolor=10 THEN\n";
                    qry += "	color='Naranja';\n";
                    qry += "ELSEIF wcolor=11 THEN\n";
                    qry += "	color='Dorado';\n";
                    qry += "ELSEIF wcolor=12 THEN\n";
                    qry += "	color='Amarillo';\n";
                    qry += "ELSEIF wcolor=13 THEN\n";
                    qry += "	color='Verde';\n";
                    qry += "ELSEIF wcolor=14 THEN\n";
                    qry += "	color='Rosa';\n";
                    // The ELSE also catches a null argument. Null plus one is null, and a
                    // comparison with null is never true, so every ELSEIF test fails and the label
                    // is 'INDEFINIDO'.
                    qry += "ELSE\n";
                    qry += "	color='INDEFINIDO';\n";
                    qry += "END IF;\n";
                    qry += " RETURN color;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    // Every function in this method ends with the same LANGUAGE plpgsql VOLATILE
                    // COST 100 tail. VOLATILE tells the planner the result may differ between
                    // calls, so it evaluates the function each time instead of folding or reusing
                    // the value within a query.
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    // If ejecuta throws here, the statements after it in this block never run and
                    // control goes to the catch at the end of the method. The block's conecta
                    // update is then skipped, so the next run starts again at this block and
                    // replaces the functions already created.
                    ejecuta(qry, "clsvercion");
                    // Maps device type codes 1..7 to names. Any other code, including 0, gives
                    // 'INDEFINIDO'.
                    qry = "CREATE OR REPLACE FUNCTION fn_dispositivo(wtipo smallint)\n";
                    qry += "  RETURNS text AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    anom text;\n";
                    qry += "BEGIN  \n";
                    qry += "IF wtipo=1 THEN\n";
                    qry += "	anom='Servidor';\n";
                    qry += "ELSEIF wtipo=2 THEN\n";
                    qry += "	anom='Caseta';\n";
                    qry += "ELSEIF wtipo=3 THEN\n";
                    qry += "	anom='CPU';\n";
                    qry += "ELSEIF wtipo=4 THEN\n";
                    qry += "	anom='Wifi';\n";
                    qry += "ELSEIF wtipo=5 THEN\n";
                    qry += "	anom='Camara';\n";
                    qry += "ELSEIF wtipo=6 THEN\n";
                    qry += "	anom='Sentinelle';\n";
                    qry += "ELSEIF wtipo=7 THEN\n";
                    qry += "	anom='ED';\n";
                    qry += "ELSE\n";
                    qry += "	anom='INDEFINIDO';\n";
                    qry += "END IF;\n";
                    qry += " RETURN anom;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    ejecuta(qry, "clsvercion");
                    // Label for a tag state: 0 and any unknown code give 'NO', and 1..3 give 'Si',
                    // 'mal uso' and 'extravio'.
                    qry = "CREATE OR REPLACE FUNCTION fn_ingresa(watrib integer)\n";
                    qry += "  RETURNS text AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    atrib text;\n";
                    qry += "BEGIN  \n";
                    qry += "IF watrib=0 THEN\n";
                    qry += "	atrib='NO';\n";
                    qry += "ELSEIF watrib=1 THEN\n";
                    qry += "	atrib='Si';\n";
                    qry += "ELSEIF watrib=2 THEN\n";
                    qry += "	atrib='mal uso';\n";
                    qry += "ELSEIF watrib=3 THEN\n";
                    qry += "	atrib='extravio';\n";
                    qry += "ELSE\n";
                    qry += "	atrib='NO';\n";
                    qry += "END IF;\n";
                    qry += " RETURN atrib;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Label for the atributos value stored in asiste and registros: 0..4 give
                    // NULO/ENTRO/SALIO/PASO/NEGO, and anything else gives 'INDEFINIDO'. The
                    // version 12 block redefines it to add code 5.
                    qry = "CREATE OR REPLACE FUNCTION fnatributo(watrib integer)\n";
                    qry += "  RETURNS text AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    atrib text;\n";
                    qry += "BEGIN  \n";
                    qry += "IF watrib=0 THEN\n";
                    qry += "	atrib='NULO';\n";
                    qry += "ELSEIF watrib=1 THEN\n";
                    qry += "	atrib='ENTRO';\n";
                    qry += "ELSEIF watrib=2 THEN\n";
                    qry += "	atrib='SALIO';\n";
                    qry += "ELSEIF watrib=3 THEN\n";
                    qry += "	atrib='PASO';\n";
                    qry += "ELSEIF watrib=4 THEN\n";
                    qry += "	atrib='NEGO';\n";
                    // Version 12 redefines this function by adding a branch for 5 just before this
                    // ELSE. Keeping the catch-all last lets a new code be added without changing
                    // the label of any existing one.
                    qry += "ELSE\n";
                    qry += "	atrib='INDEFINIDO';\n";
                    qry += "END IF;\n";
                    qry += " RETURN atrib;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    ejecuta(qry, "clsvercion");
                    // Same labels as fnatributo but offset by one: 0 is 'ENTRO', 1 'SALIO', 2
                    // 'PASO', 3 'NEGO', and 9 is 'NULO'. Any other code, including 4, gives 'NEGO'
                    // rather than 'INDEFINIDO'.
                    qry = "CREATE OR REPLACE FUNCTION fnatributor(watrib integer)\n";
                    qry += "  RETURNS text AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    atrib text;\n";
                    qry += "BEGIN  \n";
                    // The tested codes are all distinct, so placing 9 first gives the same results
                    // as placing it last.
                    qry += "IF watrib=9 THEN\n";
                    qry += "	atrib='NULO';\n";
                    qry += "ELSEIF watrib=0 THEN\n";
                    qry += "	atrib='ENTRO';\n";
                    qry += "ELSEIF watrib=1 THEN\n";
                    qry += "	atrib='SALIO';\n";
                    qry += "ELSEIF watrib=2 THEN\n";
                    qry += "	atrib='PASO';\n";
                    qry += "ELSEIF watrib=3 THEN\n";
                    qry += "	atrib='NEGO';\n";
                    qry += "ELSE\n";
                    qry += "	atrib='NEGO';\n";
                    qry += "END IF;\n";
                    qry += " RETURN atrib;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Decides one tag read at gate wcaseta and returns a result code in ok. Every
                    // path writes one asiste row; rejected and unknown tags also write an
                    // incidencias row.
                    qry = "CREATE OR REPLACE FUNCTION ingreso_residente(\n";
                    qry += "    ltag bigint,\n";
                    qry += "    wcaseta bigint,\n";
                    qry += "    tipoi integer)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "declare\n";
                    // ok is the only value the caller receives. The codes it can take below are
                    // tipoi itself, 3, 4, 5, 6, 7, 9 and 12, and 3 occurs only on the worker path.
                    qry += "ok integer;\n";
                    qry += "r_id bigint;\n";
                    qry += "r_pi smallint;\n";
                    qry += "r_picasa smallint;\n";
                    qry += "r_coto integer;\n";
                    qry += "r_grupo smallint;-- 0 solo su coto 1 todos los cotos\n";
                    qry += "r_tipop smallint;-- 1 residente 2 trabajador\n";
                    qry += "r_f_baja timestamp;\n";
                    // r_dias and r_f_baja are filled only by the worker lookup. On the resident
                    // path they stay null and are never read.
                    qry += "r_dias text;\n";
                    qry += "d integer;\n";
                    // dia is declared as char, a single character, which matches the one-character
                    // result of substring(r_dias, d, 1).
                    qry += "dia char;\n";
                    qry += "\n";
                    qry += "begin\n";
                    qry += "    -- ingreso residentes lomas del sol\n";
                    // tipop is taken from tagpi. A tag missing from tagpi is treated as a resident
                    // (1), so an unknown tag is still looked up in residentes.
                    qry += "    select into r_tipop tipop from tagpi where tag=ltag;\n";
                    qry += "IF NOT FOUND THEN\n";
                    qry += "    r_tipop=1; -- si no existe le doy tratamiento de residente\n";
                    qry += "END IF;\n";
                    // ok is set to 0 before either branch so it holds a value from the start.
                    // Every found and not-found path below then overwrites it, either with tipoi
                    // or with 7.
                    qry += "ok=0;\n";
                    // Only residentes rows with activo = 1 count. An inactive tag therefore takes
                    // the "inexistente" path (ok = 7).
                    qry += "if r_tipop=1 then\n";
                    // SELECT INTO keeps only the first row when more than one active resident
                    // shares the tag. r_picasa here is the house's picol, and the debt test below
                    // fires for any value other than 0. For that test, a house picol of 0 is
                    // therefore the only value that avoids code 4.
                    qry += "   select into r_id,r_pi,r_coto,r_picasa,r_grupo  r.idresidente, r.picol, c.caseta,c.picol,r.grupo from residentes r inner join casas c on r.idcasa=c.idcasa where r.passw= ltag and r.activo = 1;\n";
                    qry += "   IF FOUND THEN\n";
                    // The checks below run in sequence and each can overwrite ok, so the last
                    // matching one wins. The precedence is: debt (4), misuse (6), lost (5), "pasar
                    // a oficina" (12), other gate (9). For example, a resident with a house debt
                    // whose tag has picol = 3 returns 5, not 4. A resident with picol = 1 and no
                    // debt keeps tipoi.
                    qry += "	ok=tipoi;--0 entro, 1 salio, 2 abrio\n";
                    qry += "	If r_picasa <> 0 Then \n";
                    qry += "	ok = 4;--4 adeudo\n";
                    qry += "	end if;\n";
                    qry += "	\n";
                    qry += "	If r_pi = 2 Then \n";
                    qry += "	ok = 6;-- 6 mal uso\n";
                    qry += "	end if;\n";
                    // picol 0 counts as lost together with 3, so a resident blocked through
                    // spresidente_graba (which logs wpicol = 0 as a block) gets 5 here. A resident
                    // picol of exactly 4 matches none of these tests. With no debt and no
                    // other-gate match, ok then stays tipoi.
                    qry += "	If r_pi = 3 or r_pi=0 Then \n";
                    qry += "	ok = 5;-- extravio\n";
                    qry += "	end if;\n";
                    qry += "	If r_pi >4 Then \n";
                    qry += "	ok = 12;-- 12 Pasar a oficina\n";
                    qry += "	end if;\n";
                    // grupo = 0 limits the resident to the gate of their own house; any other
                    // grupo value skips this check. A read at another gate blocks the tag (picol =
                    // 2) and sets tipoi = 4, so the asiste row is recorded with atributos 4.
                    qry += "	if r_grupo=0 and r_coto<>wcaseta Then\n";
                    qry += "	   ok=9;-- 9 otro coto\n";
                    // The incidencias row records type 9, tipop 1 and the gate of the read
                    // (wcaseta), together with the resident id and the tag. The incident therefore
                    // shows where the tag was presented rather than the resident's own gate.
                    qry += "           insert into incidencias (evento, tipo,coto,tipop,idpersona,passw) values ( 'OTRO COTO' ,9,wcaseta,1,r_id,ltag);\n";
                    // The block is applied by tag, not by r_id. Every residentes row holding ltag
                    // is set to picol 2, including inactive rows that the lookup above skipped.
                    qry += "           UPDATE residentes SET picol=2 WHERE passw= ltag;\n";
                    // Reassigning tipoi changes only the function's local copy of the parameter,
                    // and the asiste insert below then reads that copy.
                    qry += "           tipoi=4;\n";
                    qry += "	end if;\n";
                    // asiste records tipoi, not ok. Only the other-gate case changes tipoi, so a
                    // debt or misuse rejection alone is stored with the original tipoi.
                    qry += "        insert into asiste (idpersona, atributos, idacceso, tipop, passw) values (r_id,tipoi,r_coto,1,ltag);\n";
                    qry += "   ELSE\n";
                    qry += "      ok=7;-- 7 inexistente\n";
                    // On the unknown-tag path, idpersona is 0 and atributos is 4. r_coto was never
                    // filled by a found row here, so the gate is only recorded in incidencias,
                    // through wcaseta.
                    qry += "      insert into asiste (idpersona, atributos, idacceso, tipop, passw) values (0,4,r_coto,1,ltag);\n";
                    qry += "--incidencia\n";
                    // The incidencias tipo here is 6 while the returned code is 7, so the same
                    // unknown-tag read carries two different numbers in the two places.
                    qry += "      insert into incidencias (evento, tipo,coto,tipop,idpersona,passw) values ( 'INEXISTENTE' ,6,wcaseta,1,0,ltag);\n";
                    qry += "   END IF;\n";
                    // Any tipop other than 1 from tagpi takes this worker branch, including 2,
                    // null and any unexpected value, because the IF above is true only for exactly
                    // 1.
                    qry += "ELSE -- es trabajador\n";
                    // The worker path runs the same checks as residents, using pitra from
                    // trabajadores and casas. It then adds two worker-only rules: the end date
                    // (f_baja) and the allowed weekdays.
                    qry += "   select into r_id,r_pi,r_coto,r_picasa,r_grupo,r_f_baja,r_dias  r.idtrabajador, r.pitra, c.caseta,c.pitra,r.grupo,r.f_baja,r.dias from trabajadores r inner join casas c on r.idcasa=c.idcasa where r.passw= ltag and r.activo = 1;\n";
                    qry += "   IF FOUND THEN\n";
                    qry += "	ok=tipoi;--0 entro, 1 salio, 2 abrio\n";
                    qry += "	If r_picasa <> 0 Then \n";
                    qry += "	ok = 4;--4 adeudo\n";
                    qry += "	end if;\n";
                    qry += "	\n";
                    qry += "	If r_pi = 2 Then \n";
                    qry += "	ok = 6;-- 6 mal uso\n";
                    qry += "	end if;\n";
                    qry += "	If r_pi = 3 or r_pi=0 Then \n";
                    qry += "	ok = 5;-- extravio\n";
                    qry += "	end if;\n";
                    qry += "	If r_pi >4 Then \n";
                    qry += "	ok = 12;-- 12 Pasar a oficina\n";
                    qry += "	end if;\n";
                    qry += "	if r_grupo=0 and r_coto<>wcaseta Then\n";
                    qry += "	   ok=9;-- 9 otro coto\n";
                    // Worker incidents use tipop 2, and the block is written to trabajadores.pitra
                    // by tag, so every worker row holding ltag is blocked.
                    qry += "           insert into incidencias (evento, tipo,coto,tipop,idpersona,passw) values ( 'OTRO COTO' ,9,wcaseta,2,r_id,ltag);\n";
                    qry += "           UPDATE trabajadores SET pitra=2 WHERE passw= ltag;\n";
                    qry += "           tipoi=4;\n";
                    qry += "	end if;\n";
                    // Once f_baja has passed, the read is refused with ok = 3 and the tag is
                    // blocked (pitra = 2). Because this check comes after the other-gate check, ok
                    // becomes 3 even when the other-gate check also matched.
                    qry += "	if r_f_baja<current_timestamp Then\n";
                    // A null f_baja makes this comparison null, which IF treats as false, so a
                    // worker with no end date is never refused by this rule.
                    qry += "	   ok=3;-- 3 fuera de horario\n";
                    // Each refusal adds its own incidencias row and its own pitra update. A worker
                    // past f_baja who also presents the tag on an off day gets two rows, 'BAJA POR
                    // FECHA' and 'DIA NO ENTRA', and ok ends as 3 either way.
                    qry += "           insert into incidencias (evento, tipo,coto,tipop,idpersona,passw) values ( 'BAJA POR FECHA' ,3,wcaseta,2,r_id,ltag);\n";
                    qry += "           UPDATE trabajadores SET pitra=2 WHERE passw= ltag;\n";
                    qry += "           tipoi=4;\n";
                    qry += "	end if;\n";
                    // ISODOW is 1 for Monday through 7 for Sunday and picks one character of dias.
                    // For example, with dias = '1111100' a read on Saturday (d = 6) sees '0' and
                    // is refused as out of schedule.
                    qry += "	SELECT into d EXTRACT(ISODOW FROM current_timestamp);\n";
                    // substring with a start past the end of dias returns an empty string, and a
                    // null dias returns null. Neither equals '0', so a mask shorter than the
                    // weekday number, or no mask at all, does not refuse the read. For example,
                    // dias = '11111' read on a Sunday (d = 7) passes this test.
                    qry += "	select into dia substring(r_dias,d,1);\n";
                    qry += "	if dia='0' Then\n";
                    qry += "	   ok=3;-- 3 fuera de horario\n";
                    qry += "           insert into incidencias (evento, tipo,coto,tipop,idpersona,passw) values ( 'DIA NO ENTRA' ,3,wcaseta,2,r_id,ltag);\n";
                    qry += "           UPDATE trabajadores SET pitra=2 WHERE passw= ltag;\n";
                    qry += "           tipoi=4;\n";
                    qry += "	end if;\n";
                    // As on the resident path, atributos takes tipoi. Here tipoi is 4 after any of
                    // the other-gate, end-date or weekday refusals, and the requested movement
                    // otherwise.
                    qry += "        insert into asiste (idpersona, atributos, idacceso, tipop, passw) values (r_id,tipoi,r_coto,2,ltag);\n";
                    qry += "        -- checar fecha baja y dias\n";
                    qry += "   ELSE\n";
                    qry += "      ok=7;-- 7 inexistente\n";
                    // This is the same shape as the resident unknown-tag path, with tipop 2 in
                    // both the asiste and the incidencias row.
                    qry += "      insert into asiste (idpersona, atributos, idacceso, tipop, passw) values (0,4,r_coto,2,ltag);\n";
                    qry += "      insert into incidencias (evento, tipo,coto,tipop,idpersona,passw) values ( 'INEXISTENTE' ,6,wcaseta,2,0,ltag);\n";
                    qry += "   END IF;\n";
                    qry += "END IF;\n";
                    // The returned code is all the caller learns. The asiste, incidencias,
                    // residentes and trabajadores writes above happen within the same call and are
                    // not reported separately.
                    qry += "return ok;\n";
                    qry += "\n";
                    qry += "END;\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Loads an access read that was captured elsewhere. The reading device is
                    // matched by its ip, and its direction comes from the 6th character of its pw
                    // field. idacceso is the padre of the device's parent, two levels up the
                    // dispositivo tree.
                    qry = "CREATE OR REPLACE FUNCTION spasiste_carga(\n";
                    qry += "    watributos smallint,\n";
                    qry += "    wfecha timestamp without time zone,\n";
                    qry += "    wtipop smallint,\n";
                    qry += "    wpassw integer,\n";
                    // wipacceso is the ip text of the reading device and is matched exactly
                    // against dispositivo.ip.
                    qry += "    wipacceso text)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "declare\n";
                    qry += "r_atributos bigint;-- 0 NO,1 entrada, 2 salida,3 paso,4 nego\n";
                    qry += "r_idacceso integer;\n";
                    qry += "r_idpersona bigint;\n";
                    qry += "begin\n";
                    // The sixth character of the device's pw is cast to integer. If pw is shorter
                    // than six characters or holds a non-digit there, the cast raises an error and
                    // the call fails before anything is inserted. For example, a pw whose sixth
                    // character is '2' gives atributos 2. A device whose padre matches no
                    // dispositivo row is not found through the inner join and takes the fallback
                    // below.
                    qry += "select into r_atributos,r_idacceso cast(substring(d.pw,6,1) as integer) tipoes,dp.padre from dispositivo d inner join dispositivo dp on d.padre=dp.iddispositivo where d.ip=wipacceso;\n";
                    // An unknown ip, or watributos = 0, forces the row to atributos 4 with
                    // idacceso 0. The returned value is then 0.
                    qry += "if not found then\n";
                    qry += "   r_atributos=4;\n";
                    qry += "   r_idacceso=0;\n";
                    // The elsif runs only when a device was found. Any other watributos value is
                    // not stored: with watributos 1 and a found device, atributos comes from pw.
                    // For a found device, watributos therefore acts only as a zero or non-zero
                    // switch.
                    qry += "elsif watributos=0 then\n";
                    qry += "   r_atributos=4;\n";
                    qry += "   r_idacceso=0;\n";
                    qry += "end if;\n";
                    // wtipop 0 means an unidentified tag, 1 a resident and 2 a worker. A tag not
                    // found in the matching table stores idpersona 0, but the row is still
                    // inserted.
                    qry += "if wtipop=0 then --- no encontrado\n";
                    qry += "   r_idpersona=0;\n";
                    qry += "ELSIF wtipop=1 then--- residente\n";
                    // wpassw is compared with residentes.passw. When several residents share the
                    // tag, SELECT INTO keeps the first row returned.
                    qry += "   select into r_idpersona idresidente from residentes where passw=wpassw;\n";
                    qry += "	if not found then\n";
                    qry += "		r_idpersona=0;\n";
                    qry += "	end if;\n";
                    qry += "ELSIF wtipop=2 then--- trabajador\n";
                    qry += "   select into r_idpersona idtrabajador from trabajadores where passw=wpassw;\n";
                    qry += "	if not found then\n";
                    qry += "		r_idpersona=0;\n";
                    qry += "	end if;\n";
                    // A wtipop other than 0, 1 or 2 matches no branch and leaves r_idpersona null,
                    // which is then the value the insert receives.
                    qry += "end if;\n";
                    // fecha comes from wfecha, so the row keeps the time the read was captured
                    // rather than the time it was loaded.
                    qry += "insert into asiste (idpersona, atributos, idacceso,fecha,tipop,passw) values (r_idpersona, r_atributos, r_idacceso,wfecha,wtipop,wpassw);\n";
                    // The function returns the resolved access point, which is 0 on the fallback
                    // path. A caller can tell a matched device from an unmatched one by this value
                    // only when the device's grandparent id is not 0.
                    qry += "return r_idacceso;\n";
                    qry += "\n";
                    qry += "END;\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a house. widcasa < 1 inserts a new row; any other value updates that
                    // row. The function returns the id either way.
                    qry = "CREATE OR REPLACE FUNCTION spcasa_graba(\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wdireccion text,\n";
                    qry += "    wtel text,\n";
                    qry += "    wcategoria integer,\n";
                    qry += "    wlote text,\n";
                    qry += "    wrestriccion text,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    wpitra smallint,\n";
                    qry += "    wcaseta integer,\n";
                    qry += "    wcontrato integer,\n";
                    qry += "    widusuario bigint,\n";
                    // wcasetalog is used only as the caseta of the log rows, while wcaseta is the
                    // gate stored on the house itself, so the two can differ.
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    acasa text;\n";
                    qry += "    apicol smallint;\n";
                    qry += "    apitra smallint;\n";
                    qry += "BEGIN\n";
                    // Any id below 1, including 0 and negative values, takes the insert path.
                    qry += "IF widcasa<1 THEN  \n";
                    qry += "   INSERT INTO casas(direccion, tel, categoria, lote, restriccion, picol, pitra, caseta, contrato)\n";
                    qry += "     VALUES (wdireccion, wtel, wcategoria, wlote, wrestriccion, wpicol, wpitra, wcaseta, wcontrato);\n";
                    // currval returns the value nextval just produced in this same session, which
                    // here is the id generated by the INSERT above.
                    qry += "    nid = currval ('\"casas_idcasa_seq\"');\n";
                    // Only the new address goes into the log text, and no tagpi call is made on
                    // this path.
                    qry += "    INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "      VALUES ('Alta destino '||wdireccion,widusuario,wcasetalog,2);\n";
                    qry += " ELSE\n";
                    // The old values are read before the UPDATE so each change can be logged with
                    // both the old and new text. Log tipo 2 records an address change, 3 a vehicle
                    // block or unblock, and 4 a pedestrian block or unblock.
                    qry += "     select into acasa,apicol,apitra direccion,picol,pitra from casas where idcasa=widcasa;\n";
                    // If the stored address is null, != yields null and no change is logged. The
                    // same holds when widcasa names no row, because SELECT INTO then leaves all
                    // three old values null.
                    qry += "     if acasa != wdireccion then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio destino de ' || acasa || ' A ' || wdireccion, widusuario,wcasetalog,2);\n";
                    qry += "     end if;\n";
                    // Any change of picol is logged. Only a new value of 0 is reported as a block,
                    // and every other new value, such as 2, is reported as an unblock.
                    qry += "     if apicol <> wpicol then\n";
                    qry += "        if wpicol=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloquearon vehiculos automatizados de ' || wdireccion,widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloquearon vehiculos automatizados de ' || wdireccion,widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     if apitra != wpitra then\n";
                    qry += "        if wpitra=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloquearon peatones automatizados de ' || wdireccion,widusuario,wcasetalog,4);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloquearon peatones automatizados de ' || wdireccion,widusuario,wcasetalog,4);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    // The UPDATE writes every column from the arguments, so a caller must pass the
                    // current values of fields it does not mean to change. If widcasa names no
                    // row, nothing is updated and the function still returns widcasa.
                    qry += "     UPDATE casas SET direccion=wdireccion, tel=wtel, categoria=wcategoria, lote=wlote, restriccion=wrestriccion, picol=wpicol, pitra=wpitra, caseta=wcaseta, contrato=wcontrato\n";
                    qry += "     WHERE idcasa=widcasa;\n";
                    // Propagates the house's new picol/pitra to the tagpi rows of its residents
                    // and workers. The value returned by that call is discarded, and the function
                    // returns the house id.
                    qry += "     select into nid sptagpi_graba_casa(widcasa,wpicol,wpitra);\n";
                    qry += "     nid=widcasa;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a device row. widdispositivo < 1 inserts; any other value overwrites
                    // all fields of that row.
                    qry = "CREATE OR REPLACE FUNCTION spdispositivo_graba(\n";
                    qry += "    widdispositivo bigint,\n";
                    qry += "    wpadre bigint,\n";
                    qry += "    wtipo smallint,\n";
                    qry += "    wip text,\n";
                    qry += "    wusr text,\n";
                    qry += "    wpw text,\n";
                    qry += "    wnombre text,\n";
                    qry += "    wconecta bigint,\n";
                    qry += "    wenvia bigint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN\n";
                    qry += "IF widdispositivo<1 THEN  \n";
                    qry += "INSERT INTO dispositivo(padre, tipo, ip, usr, pw, nombre, conecta, envia)\n";
                    qry += "    VALUES (wpadre, wtipo, wip, wusr, wpw, wnombre, wconecta, wenvia);\n";
                    qry += "      nid = currval ('\"dispositivo_iddispositivo_seq\"');\n";
                    qry += " ELSE\n";
                    // The update also writes conecta, the column actualiza uses to record the
                    // applied schema version for a device row. Saving that device through this
                    // function replaces the stored version with wconecta.
                    qry += "     UPDATE dispositivo SET padre=wpadre, tipo=wtipo, ip=wip, usr=wusr, pw=wpw, nombre=wnombre, conecta=wconecta, envia=wenvia\n";
                    qry += "     WHERE iddispositivo=widdispositivo;\n";
                    qry += "     nid=widdispositivo;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Import variant of spcasa_graba. It matches on the exact address text instead
                    // of on an id. A matching row is updated without a log entry; only new
                    // addresses are logged.
                    qry = "CREATE OR REPLACE FUNCTION spimp_casa_graba(\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wdireccion text,\n";
                    qry += "    wtel text,\n";
                    qry += "    wcategoria integer,\n";
                    qry += "    wlote text,\n";
                    qry += "    wrestriccion text,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    wpitra smallint,\n";
                    qry += "    wcaseta integer,\n";
                    qry += "    wcontrato integer,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    acasa text;\n";
                    qry += "    apicol smallint;\n";
                    qry += "    apitra smallint;\n";
                    qry += "BEGIN\n";
                    // If several houses share the same address, SELECT INTO takes the first row
                    // returned, and only that row is updated.
                    qry += "select into nid idcasa from casas where direccion=wdireccion;\n";
                    qry += "\n";
                    // Because a found address is updated in place, running the same import twice
                    // updates the house it created the first time instead of adding a second row
                    // with that address.
                    qry += "IF FOUND THEN\n";
                    // The update sets direccion to the same text it was matched on, so only the
                    // other fields change, and no log row is written on this path.
                    qry += "     UPDATE casas SET direccion=wdireccion, tel=wtel, categoria=wcategoria, lote=wlote, restriccion=wrestriccion, picol=wpicol, pitra=wpitra, caseta=wcaseta, contrato=wcontrato\n";
                    qry += "     WHERE idcasa=nid;\n";
                    qry += " ELSE\n";
                    qry += "   INSERT INTO casas(direccion, tel, categoria, lote, restriccion, picol, pitra, caseta, contrato)\n";
                    qry += "     VALUES (wdireccion, wtel, wcategoria, wlote, wrestriccion, wpicol, wpitra, wcaseta, wcontrato);\n";
                    qry += "    nid = currval ('\"casas_idcasa_seq\"');\n";
                    qry += "    INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "      VALUES ('Alta destino '||wdireccion,widusuario,wcasetalog,2);\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Older gate routine that only accepts a tag whose house belongs to wcaseta. A
                    // tag from another gate is found by the second lookup and gets picol = 3, a
                    // row in HW and ok = 9.
                    qry = "CREATE OR REPLACE FUNCTION spingreso_residente(\n";
                    qry += "    ltag bigint,\n";
                    qry += "    wcaseta bigint,\n";
                    qry += "    tipoi integer)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "declare\n";
                    qry += "ok integer;\n";
                    qry += "r_id bigint;\n";
                    qry += "r_pi integer;\n";
                    qry += "r_coto integer;\n";
                    qry += "\n";
                    qry += "begin\n";
                    qry += "--  lomas del sol\n";
                    qry += "ok=0;\n";
                    qry += "select into r_id,r_pi,r_coto  r.idresidente, r.picol, c.caseta from residentes r inner join casas c on r.idcasa=c.idcasa where r.passw= ltag and r.activo = 1 and c.caseta=  wcaseta;\n";
                    qry += "IF FOUND THEN\n";
                    // Here r_pi maps differently from ingreso_residente: 0 or 4 give 4, 3 gives 6,
                    // 2 gives 5 and 5 gives 12.
                    qry += "	ok=tipoi;\n";
                    qry += "	If r_pi = 0 Then \n";
                    qry += "	ok = 4;\n";
                    qry += "	end if;\n";
                    qry += "	If r_pi = 3 Then \n";
                    qry += "	ok = 6;\n";
                    qry += "	end if;\n";
                    qry += "	If r_pi = 2 Then \n";
                    qry += "	ok = 5;\n";
                    qry += "	end if;\n";
                    qry += "	If r_pi = 4 Then \n";
                    qry += "	ok = 4;\n";
                    qry += "	end if;\n";
                    // For example, r_pi 1 with tipoi 0 leaves ok at 0, while r_pi 5 gives 12
                    // whatever tipoi was.
                    qry += "	If r_pi = 5 Then \n";
                    qry += "	ok = 12;\n";
                    qry += "	end if;\n";
                    qry += "\n";
                    // This insert fills idusuario, idresidente, atributos and idacceso. ok goes
                    // into idusuario, the resident id into idresidente, tipoi into atributos and
                    // the resident's own gate into idacceso.
                    qry += "   insert into asiste (idusuario, idresidente, atributos, idacceso) values (ok,r_id,tipoi,r_coto);\n";
                    // tipoi 0 sets esta to 'd' and tipoi 1 sets it to 'f'. Other tipoi values
                    // leave esta unchanged.
                    qry += "   If tipoi = 0 Then\n";
                    qry += "      UPDATE residentes SET esta = 'd' where idresidente = r_id;\n";
                    qry += "   End If;\n";
                    qry += "   If tipoi = 1 Then\n";
                    qry += "      UPDATE residentes SET esta = 'f' where idresidente = r_id;\n";
                    qry += "   End If;\n";
                    qry += "ELSE\n";
                    qry += "   ok=7;\n";
                    // The second lookup repeats the first without the gate filter, so it finds the
                    // tag only when the tag belongs to an active resident of another gate.
                    qry += "   select into r_id,r_pi,r_coto  r.idresidente, r.picol, c.caseta from residentes r inner join casas c on r.idcasa=c.idcasa where r.passw= ltag and r.activo = 1;\n";
                    qry += "   IF FOUND THEN\n";
                    qry += "--      insert into incidencias (evento, idusuario,tipo,coto,idresidente,passw) values ( 'OTRO COTO' ,6,tipoi,wcaseta,r_id,ltag);\n";
                    // picol 3 is the value ingreso_residente reads as lost, so after this update a
                    // read of the same tag through that routine returns 5.
                    qry += "      UPDATE residentes SET picol = 3 where idresidente = r_id;\n";
                    // The HW row carries the tag, bGrupo 0, tipo 'r', bloqueado 'b' and the
                    // resident's own gate r_coto, not the gate of the read.
                    qry += "      insert into HW (iCodigo, bGrupo, tipo, bloqueado, coto) values (ltag,0,'r','b',r_coto);\n";
                    qry += "\n";
                    qry += "	ok=9;\n";
                    qry += "   END IF;\n";
                    // On this path asiste stores 0 as idusuario, the tag number as idresidente, ok
                    // (7 or 9) as atributos and the gate of the read as idacceso.
                    qry += "   insert into asiste (idusuario, idresidente, atributos, idacceso) values (0,ltag,ok,wcaseta);\n";
                    qry += "--incidencia\n";
                    qry += "END IF;\n";
                    qry += "return ok;\n";
                    qry += "\n";
                    qry += "END;\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Upsert keyed on (idregistro, tipo). At most one message per record and type
                    // is created through this function, and a second call replaces its text.
                    qry = "CREATE OR REPLACE FUNCTION spmensage_graba(\n";
                    // widvehiculo is matched against mensage.idregistro, and wtipo selects which
                    // of that record's messages is meant.
                    qry += "    widvehiculo bigint,\n";
                    qry += "    wtexto text,\n";
                    qry += "    wtipo integer)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN  \n";
                    // If more than one message already matches the record and type, SELECT INTO
                    // takes the first and only that row is updated. The function is declared to
                    // return integer while nid is bigint, so the id is converted on return.
                    qry += "select into nid idmensage from mensage where idregistro=widvehiculo and tipo=wtipo;\n";
                    qry += "IF FOUND THEN\n";
                    qry += "	UPDATE mensage set texto=wtexto\n";
                    qry += "	WHERE idmensage=nid;\n";
                    qry += "ELSE\n";
                    qry += "        INSERT INTO mensage (idregistro,texto,tipo)\n";
                    qry += "        VALUES (widvehiculo,wtexto,wtipo);\n";
                    qry += "      nid = currval ('\"mensage_idmensage_seq\"');\n";
                    qry += "END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // This is the pedestrian counterpart of spmensage_graba. It does the same
                    // upsert on (idregistro, tipo) against mensagep and its own sequence.
                    qry = "CREATE OR REPLACE FUNCTION spmensagep_graba(\n";
                    qry += "    widpeaton bigint,\n";
                    qry += "    wtexto text,\n";
                    qry += "    wtipo integer)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN  \n";
                    qry += "select into nid idmensage from mensagep where idregistro=widpeaton and tipo=wtipo;\n";
                    qry += "IF FOUND THEN\n";
                    qry += "	UPDATE mensagep set texto=wtexto\n";
                    qry += "	WHERE idmensage=nid;\n";
                    qry += "ELSE\n";
                    qry += "        INSERT INTO mensagep (idregistro,texto,tipo)\n";
                    qry += "        VALUES (widpeaton,wtexto,wtipo);\n";
                    qry += "      nid = currval ('\"mensagep_idmensage_seq\"');\n";
                    qry += "      \n";
                    qry += "END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a pedestrian visitor. widpeaton < 1 inserts; any other value updates
                    // that row.
                    qry = "CREATE OR REPLACE FUNCTION sppeaton_graba(\n";
                    qry += "    widpeaton bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    wempresa text,\n";
                    qry += "    widregistro bigint,\n";
                    qry += "    wgafete text,\n";
                    qry += "    widfoto1 bigint,\n";
                    qry += "    widfoto2 bigint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN\n";
                    qry += "IF widpeaton<1 THEN  \n";
                    qry += "INSERT INTO peaton(nombre, empresa, idregistro, gafete, idfoto1, idfoto2)\n";
                    qry += "    VALUES (wnombre, wempresa, widregistro, wgafete, widfoto1, widfoto2);\n";
                    qry += "      nid = currval ('\"peaton_idpeaton_seq\"');\n";
                    qry += " ELSE\n";
                    qry += "     UPDATE peaton SET nombre=wnombre, empresa=wempresa, idregistro=widregistro, gafete=wgafete, idfoto1=widfoto1, idfoto2=widfoto2\n";
                    qry += "     WHERE idpeaton=widpeaton;\n";
                    qry += "     nid=widpeaton;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Here only widrecado = 0 inserts. A negative id goes to the UPDATE, which
                    // matches no row, and that id is returned.
                    qry = "CREATE OR REPLACE FUNCTION sprecado_graba(\n";
                    qry += "    widrecado bigint,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wrecado text,\n";
                    qry += "    wactivo smallint,\n";
                    qry += "    wfi timestamp without time zone,\n";
                    qry += "    wff timestamp without time zone,\n";
                    qry += "    wfa timestamp without time zone)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN  \n";
                    // The UPDATE does not set idcasa, so a message cannot be moved to another
                    // house through this function.
                    qry += "IF widrecado=0 THEN\n";
                    qry += "        INSERT INTO recados (idcasa, idusuario, fi, ff, recado, activo, fa)\n";
                    qry += "        VALUES (widcasa, widusuario, wfi, wff, wrecado, wactivo, wfa);\n";
                    qry += "      nid = currval ('\"recados_idrecado_seq\"');\n";
                    qry += "ELSE\n";
                    // The update replaces fa with the caller's wfa and activo with wactivo on
                    // every call. Nothing here stamps the time of the change.
                    qry += "UPDATE recados   SET idusuario=widusuario, fi=wfi, ff=wff, recado=wrecado, activo=wactivo, fa=wfa\n";
                    qry += "	WHERE idrecado=widrecado;\n";
                    qry += "	nid=widrecado;\n";
                    qry += "END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Always inserts one vehicle visitor entry and returns its new idregistro.
                    qry = "CREATE OR REPLACE FUNCTION spregistro_graba(\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    widvehiculo bigint,\n";
                    qry += "    widconductor bigint,\n";
                    qry += "    wocupantes integer,\n";
                    qry += "    widacceso bigint,\n";
                    qry += "    widmotivo bigint,\n";
                    qry += "    watributos integer,\n";
                    qry += "    wdestino integer)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN  \n";
                    // Every listed column is taken from the arguments. Columns not listed, such as
                    // gafete added in version 10, take their defaults.
                    qry += "INSERT INTO registros(idusuario, idcasa, idvehiculo, idconductor, ocupantes, idacceso, idmotivo, atributos, destino)\n";
                    qry += "    VALUES (widusuario, widcasa, widvehiculo, widconductor, wocupantes, widacceso, widmotivo, watributos, wdestino);\n";
                    qry += "      nid = currval ('\"registros_idregistro_seq\"');\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // This is the pedestrian counterpart of spregistro_graba. It always inserts
                    // into registrosp, with widpeaton in place of the vehicle, driver and occupant
                    // fields, and returns the new idregistro.
                    qry = "CREATE OR REPLACE FUNCTION spregistrop_graba(\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    widpeaton bigint,\n";
                    qry += "    widacceso bigint,\n";
                    qry += "    widmotivo bigint,\n";
                    qry += "    watributos integer,\n";
                    qry += "    wdestino integer)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN  \n";
                    // wdestino is accepted but not stored in registrosp.
                    qry += "INSERT INTO registrosp(idusuario, idcasa, idpeaton, idacceso, idmotivo, atributos)\n";
                    qry += "    VALUES (widusuario, widcasa, widpeaton, widacceso, widmotivo, watributos);\n";
                    qry += "      nid = currval ('\"registrosp_idregistro_seq\"');\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a resident (vehicle tag). Before writing the row, it computes wpicasa,
                    // the pi value pushed to tagpi for this tag.
                    qry = "CREATE OR REPLACE FUNCTION spresidente_graba(\n";
                    qry += "    widresidente bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wauto text,\n";
                    qry += "    wplaca text,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    widfoto integer,\n";
                    qry += "    wobs text,\n";
                    qry += "    wmuestra smallint,\n";
                    qry += "    wpassw integer,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    nod bigint;\n";
                    qry += "    anombre text;\n";
                    qry += "    apicol smallint;\n";
                    qry += "    aplaca text;\n";
                    qry += "    apassw integer;\n";
                    qry += "    wtipop smallint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "BEGIN\n";
                    // wtipop is fixed at 1, the resident type, and is passed to every
                    // sptagpi_graba call below, so the tagpi rows this function writes are marked
                    // as resident tags.
                    qry += "wtipop=1;\n";
                    // wpicasa combines the resident state with the house state. It is 1 only when
                    // both are 1. A resident state above 1 is shifted up by one, for example 2
                    // becomes 3. Otherwise it is 2. A resident without a tag (wpassw <= 0) gets 1,
                    // and sptagpi_graba is still called for it.
                    qry += "if wpassw>0 then\n";
                    // When the house is missing, wpicasa becomes 2, so the combined value is 2
                    // unless the resident's own picol is above 1.
                    qry += "   select into wpicasa picol from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=2;\n";
                    qry += "   end if;\n";
                    qry += "   if wpicol=1 and wpicasa=1 then \n";
                    qry += "      wpicasa=1;\n";
                    qry += "   else\n";
                    // Worked values for a resident with a tag: wpicol 1 with house picol 1 gives
                    // 1; wpicol 1 with house picol 0 gives 2; wpicol 0 gives 2; wpicol 2 gives 3;
                    // wpicol 3 gives 4.
                    qry += "      if wpicol>1 then\n";
                    qry += "      wpicasa=wpicol+1;\n";
                    qry += "      else\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      end if;\n";
                    qry += "   end if;\n";
                    qry += "else\n";
                    qry += "    wpicasa=1;\n";
                    qry += "end if;\n";
                    // Any id below 1 inserts; otherwise the stored row is updated.
                    qry += "IF widresidente<1 THEN  \n";
                    qry += "INSERT INTO residentes(nombre, idcasa, auto, placa, picol, idfoto, obs, muestra, passw)\n";
                    qry += "    VALUES (wnombre, widcasa, wauto, wplaca, wpicol, widfoto, wobs, wmuestra, wpassw);\n";
                    qry += "      nid = currval ('\"residentes_idresidente_seq\"');\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    // If the name or the plate is null, the whole log text becomes null, because
                    // text concatenated with null is null in PostgreSQL.
                    qry += "         VALUES ('Alta vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,4);\n";
                    // On insert, tagpi is written after the residentes row exists, because
                    // sptagpi_graba looks up the tag's gate through residentes.passw. Written
                    // before, a new tag would find no holder, and its new tagpi row would get
                    // grupo 0.
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += " ELSE\n";
                    // If widresidente names no row, all four old values stay null and no change is
                    // logged. The UPDATE below then matches nothing, but sptagpi_graba is still
                    // called for wpassw.
                    qry += "     select into anombre,aplaca,apicol,apassw nombre,placa,picol,passw from residentes where idresidente=widresidente;\n";
                    qry += "     if anombre != wnombre then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio vehiculo automatizado de ' || anombre || ' A ' || wnombre,widusuario,wcasetalog,4);\n";
                    qry += "     end if;\n";
                    qry += "     if aplaca != wplaca then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio placa vehiculo automatizado de ' || anombre || ', ' || aplaca || ' A ' || wnombre || ', ' || wplaca,widusuario,wcasetalog,4);\n";
                    qry += "     end if;\n";
                    qry += "     if apicol <> wpicol then\n";
                    qry += "        if wpicol=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloqueo vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloqueo vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    // On a tag change, the old tag is first written to tagpi with pi 0 so it stops
                    // opening the gate. The new tag is written below with wpicasa.
                    qry += "     if apassw <> wpassw then\n";
                    qry += "        INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "           VALUES ('Se cambio TAG vehiculo automatizado ' || wnombre || ', ' || wplaca || ' de ' || CAST(apassw AS text) || ' A ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "	if apassw>0 then\n";
                    // cast(0 as smallint) makes the argument match sptagpi_graba's smallint
                    // parameter. A bare 0 is an integer, and PostgreSQL does not convert it to
                    // smallint implicitly when choosing a function.
                    qry += "		select into nod sptagpi_graba(apassw, cast(0 as smallint),wtipop);\n";
                    qry += "	end if;\n";
                    qry += "     end if;\n";
                    qry += "     UPDATE residentes SET nombre=wnombre, auto=wauto, placa=wplaca, picol=wpicol, idfoto=widfoto, obs=wobs, muestra=wmuestra, passw=wpassw\n";
                    qry += "        WHERE idresidente=widresidente;\n";
                    qry += "     nid=widresidente;\n";
                    // The new tag is written after the UPDATE for the same reason as on insert:
                    // residentes.passw now holds wpassw, so the gate lookup inside sptagpi_graba
                    // finds this resident. When the tag did not change, this call only refreshes
                    // pi with wpicasa and draws a new cambio.
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Rebuilds tagpi from scratch, using only active residents and workers with a
                    // tag above 0. Every new row gets the same new cambio number, and that number
                    // is returned.
                    qry = "CREATE OR REPLACE FUNCTION sptagpi_actualiza()\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "BEGIN\n";
                    // Taking nextval first means all rows of this rebuild carry a cambio greater
                    // than any earlier change.
                    qry += "select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    qry += "nid=ncambio;\n";
                    qry += "\n";
                    // Because tagpi is emptied first, any row whose tag no longer belongs to an
                    // active person with a tag above 0 disappears. This includes the pi 0 rows the
                    // save functions write for replaced tags.
                    qry += "delete from tagpi;\n";
                    // Residents are loaded with their own picol as pi and workers with their own
                    // pitra, not the combined person-and-house value the save functions compute.
                    // grupo comes from the house's caseta, and tipop is 1 or 2 depending on the
                    // source table.
                    qry += "insert into tagpi (tag,pi,tipop,grupo) select r.passw,r.picol,1,c.caseta from residentes r  inner join casas c on r.idcasa=c.idcasa where r.activo=1 and r.passw>0;\n";
                    qry += "insert into tagpi (tag,pi,tipop,grupo) select t.passw,t.pitra,2,c.caseta from trabajadores t  inner join casas c on t.idcasa=c.idcasa  where t.activo=1 and t.passw>0;\n";
                    // cambio is filled by a separate update after both inserts rather than by the
                    // inserts themselves.
                    qry += "update tagpi set cambio=ncambio;\n";
                    qry += "nid = ncambio;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Inserts or updates one tag in tagpi and stamps it with a fresh cambio. It
                    // returns the tag's gate (ncaseta), or 0 when no person holds the tag, not the
                    // tagpi id.
                    qry = "CREATE OR REPLACE FUNCTION sptagpi_graba(\n";
                    qry += "    wtag integer,\n";
                    qry += "    wpi smallint,\n";
                    qry += "    wtipop smallint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    ncaseta integer;\n";
                    qry += "BEGIN\n";
                    // A new cambio is drawn on every call, so each tag save is numbered after
                    // every earlier change, even when pi does not change.
                    qry += "select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    qry += "if wtipop=1 then\n";
                    // ncaseta is the house gate of whoever holds wtag. If several residents share
                    // the tag, the first row returned decides.
                    qry += "   select into ncaseta c.caseta from residentes r inner join casas c on r.idcasa=c.idcasa where r.passw=wtag;\n";
                    qry += "   IF not FOUND THEN\n";
                    qry += "      ncaseta=0;\n";
                    qry += "   end if;\n";
                    // tagpi is matched on tag alone. The same tag number held by both a resident
                    // and a worker shares one tagpi row.
                    qry += "   select into nid idtagpi from tagpi where tag=wtag;\n";
                    qry += "   IF FOUND THEN\n";
                    // The update leaves grupo as it was; only a newly inserted row takes ncaseta
                    // as its grupo.
                    qry += "      UPDATE tagpi SET pi=wpi, cambio=ncambio, tipop=wtipop where tag=wtag;\n";
                    qry += "   ELSE\n";
                    qry += "      INSERT INTO tagpi(tag,pi,cambio,tipop,grupo) VALUES (wtag,wpi,ncambio,wtipop,ncaseta);\n";
                    qry += "   END IF;\n";
                    // nid first held the idtagpi found above. It is replaced here by the gate,
                    // which is what callers receive.
                    qry += "   nid = ncaseta;\n";
                    qry += "ELSE\n";
                    // Any wtipop other than 1 takes this branch. It is the same as the resident
                    // branch except that the holder is looked up in trabajadores.
                    qry += "   select into ncaseta c.caseta from trabajadores r inner join casas c on r.idcasa=c.idcasa where r.passw=wtag;\n";
                    qry += "   IF not FOUND THEN\n";
                    qry += "      ncaseta=0;\n";
                    qry += "   end if;\n";
                    qry += "   select into nid idtagpi from tagpi where tag=wtag;\n";
                    qry += "   IF FOUND THEN\n";
                    qry += "      UPDATE tagpi SET pi=wpi, cambio=ncambio, tipop=wtipop where tag=wtag;\n";
                    qry += "   ELSE\n";
                    qry += "      INSERT INTO tagpi(tag,pi,cambio,tipop,grupo) VALUES (wtag,wpi,ncambio,wtipop,ncaseta);\n";
                    qry += "   END IF;\n";
                    qry += "   nid = ncaseta;\n";
                    qry += "END IF;\n";
                    qry += "RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Applies a house's state to all its active tags. The resident and worker tags
                    // keep their pi only when both the person and the house flags are 1; otherwise
                    // they are set to 2.
                    qry = "CREATE OR REPLACE FUNCTION sptagpi_graba_casa(\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    wpitra smallint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "BEGIN\n";
                    qry += "select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    // nid is the new cambio number, and it is what the function returns.
                    qry += "nid=ncambio;\n";
                    // The house's current picol is read from casas. spcasa_graba runs its UPDATE
                    // before calling this function, so this reads the value just saved.
                    qry += "   select into wpicasa picol from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=0;\n";
                    qry += "   end if;\n";
                    qry += "if wpicol=1 and wpicasa=1 then\n";
                    qry += "-- el activo\n";
                    // This branch touches only resident tags whose own picol is 1, and it writes
                    // pi = wpicol, which is 1 here. Residents of the house with another picol keep
                    // their tagpi row unchanged.
                    qry += "   UPDATE tagpi SET pi=wpicol, cambio=ncambio where tag in (select passw from residentes where idcasa=widcasa and passw>0 and activo=1 and picol=1);\n";
                    qry += "else\n";
                    qry += "-- inactivar\n";
                    // Here every active resident tag of the house is set to 2, whatever each
                    // resident's own picol. For example, a house switched to picol 0 turns all its
                    // active residents' tags to 2 in one statement.
                    qry += "   UPDATE tagpi SET pi=2, cambio=ncambio where tag in (select passw from residentes where idcasa=widcasa and passw>0 and activo=1);\n";
                    qry += "end if;\n";
                    qry += "   select into wpicasa pitra from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=0;\n";
                    qry += "   end if;\n";
                    // The worker check repeats the resident one, using the house's pitra and
                    // wpitra.
                    qry += "if wpitra=1 and wpicasa=1  then\n";
                    qry += "-- el activo\n";
                    qry += "   UPDATE tagpi SET pi=wpicol, cambio=ncambio where tag in (select passw from trabajadores where idcasa=widcasa and passw>0 and activo=1 and pitra=1);\n";
                    qry += "else\n";
                    qry += "-- inactivar\n";
                    qry += "   UPDATE tagpi SET pi=2, cambio=ncambio where tag in (select passw from trabajadores where idcasa=widcasa and passw>0 and activo=1);\n";
                    qry += "end if;\n";
                    qry += "nid = ncambio;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Periodic job over workers whose f_baja has passed. It returns how many were
                    // affected, or 0.
                    qry = "CREATE OR REPLACE FUNCTION sptrabajador_baja_fecha()\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    nbajas smallint;\n";
                    qry += "BEGIN\n";
                    qry += "select into nbajas count(*) from trabajadores where f_baja<'now'::timestamp without time zone and pitra=1;\n";
                    qry += "if fount then\n";
                    qry += "   if nbajas>0 then\n";
                    qry += "      select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    qry += "      nid=nbajas;\n";
                    qry += "      UPDATE tagpi SET pi=wpitra, cambio=ncambio where tag in (select passw trabajadores where f_baja<'now'::timestamp without time zone and pitra=1);\n";
                    qry += "      UPDATE trabajadores SET pitra=4 where idtrabajador in (select idtrabajador trabajadores where f_baja<'now'::timestamp without time zone and pitra=1);\n";
                    qry += "   else\n";
                    qry += "      nid=0;\n";
                    qry += "   end if;\n";
                    qry += "else\n";
                    qry += "   nid=0;\n";
                    qry += "end if;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a worker (pedestrian tag). tagpi is written before the trabajadores
                    // row, using the same wpicasa rule as spresidente_graba but with pitra.
                    qry = "CREATE OR REPLACE FUNCTION sptrabajador_graba(\n";
                    qry += "    widtrabajador bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wpitra smallint,\n";
                    qry += "    widfoto integer,\n";
                    qry += "    widfoto2 integer,\n";
                    qry += "    wobs text,\n";
                    qry += "    wpassw integer,\n";
                    qry += "    wcalle text,\n";
                    qry += "    wcolonia text,\n";
                    qry += "    wtel text,\n";
                    qry += "    wcp text,\n";
                    qry += "    wencargado text,\n";
                    qry += "    woficio integer,\n";
                    qry += "    wh24 smallint,\n";
                    qry += "    wdias text,\n";
                    qry += "    wf_baja timestamp without time zone,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    nod bigint;\n";
                    qry += "    anombre text;\n";
                    qry += "    apitra smallint;\n";
                    qry += "    apassw integer;\n";
                    qry += "    wtipop smallint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "BEGIN\n";
                    // wtipop is fixed at 2, the worker type, for every sptagpi_graba call below.
                    qry += "wtipop=2;\n";
                    // Unlike spresidente_graba, a worker without a tag (wpassw <= 0) gets no tagpi
                    // call at all.
                    qry += "if wpassw>0 then\n";
                    qry += "   select into wpicasa pitra from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=2;\n";
                    qry += "   end if;\n";
                    qry += "   if wpitra=1 and wpicasa=1 then \n";
                    qry += "      wpicasa=1;\n";
                    qry += "   else\n";
                    qry += "      if wpitra>1 then\n";
                    qry += "      wpicasa=wpitra+1;\n";
                    qry += "      else\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      end if;\n";
                    qry += "   end if;\n";
                    // This call runs before the trabajadores INSERT or UPDATE, so sptagpi_graba
                    // takes the tag's gate from whichever worker row held the tag before this
                    // save. On a first insert with a new tag no holder exists yet, so a new tagpi
                    // row gets grupo 0.
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += "end if;\n";
                    qry += "IF widtrabajador<1 THEN  \n";
                    // New workers start with esta = 'd'.
                    qry += "INSERT INTO trabajadores(nombre, calle, colonia, tel, cp, idcasa, encargado, oficio, esta, h24, pitra, idfoto, idfoto2, dias, passw, f_baja, obs)\n";
                    qry += "   VALUES (wnombre, wcalle, wcolonia, wtel, wcp, widcasa, wencargado, woficio, 'd', wh24, wpitra, widfoto, widfoto2, wdias, wpassw, wf_baja, wobs);\n";
                    qry += "      nid = currval ('\"trabajadores_idtrabajador_seq\"');\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    // New workers are logged with tipo 5, as are name changes, while block and tag
                    // changes below use tipo 3.
                    qry += "         VALUES ('Alta peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,5);\n";
                    qry += " ELSE\n";
                    // If widtrabajador names no row, the old values stay null, no change is logged
                    // and the UPDATE below matches nothing. The tagpi write above has already
                    // happened by then.
                    qry += "     select into anombre,apitra,apassw nombre,pitra,passw from trabajadores where idtrabajador=widtrabajador;\n";
                    qry += "     if anombre != wnombre then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio peaton automatizado de ' || anombre || ' A ' || wnombre,widusuario,wcasetalog,5);\n";
                    qry += "     end if;\n";
                    qry += "     if apitra <> wpitra then\n";
                    qry += "        if wpitra=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloqueo peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloqueo peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     if apassw <> wpassw then\n";
                    qry += "        INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "           VALUES ('Se cambio TAG peaton automatizado ' || wnombre || ' ' || ' de ' || CAST(apassw AS text) || ' A ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    // The old tag is reset to pi 0 only when it was above 0. This happens after
                    // the new tag was already written above.
                    qry += "	if apassw>0 then\n";
                    qry += "		select into nod sptagpi_graba(apassw,cast(0 as smallint),wtipop);\n";
                    qry += "	end if;\n";
                    qry += "     end if;\n";
                    // The update writes every listed column, including passw, dias and f_baja, so
                    // a caller must pass the stored values of fields it does not mean to change.
                    qry += "     UPDATE trabajadores SET nombre=wnombre, calle=wcalle, colonia=wcolonia, tel=wtel, cp=wcp, encargado=wencargado, oficio=woficio, h24=wh24, pitra=wpitra, idfoto=widfoto, idfoto2=widfoto2, dias=wdias, passw=wpassw, f_baja=wf_baja, obs=wobs\n";
                    qry += "        WHERE idtrabajador=widtrabajador;\n";
                    qry += "     nid=widtrabajador;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a user. id < 1 inserts a new row, leaving activo to the column
                    // default; an update also sets activo.
                    qry = "CREATE OR REPLACE FUNCTION spusuario_graba(\n";
                    qry += "    id bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    wpermiso text,\n";
                    qry += "    wpassw text,\n";
                    qry += "    wcom text,\n";
                    qry += "    widfoto bigint,\n";
                    qry += "    wactivo smallint)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN  \n";
                    qry += "IF id<1 THEN\n";
                    qry += "        INSERT INTO usuarios (nombre,permiso,com,passw,idfoto)\n";
                    qry += "        VALUES (wnombre,wpermiso,wcom,wpassw,widfoto);\n";
                    qry += "      nid = currval ('\"usuarios_idusuario_seq\"');\n";
                    qry += "ELSE\n";
                    // The update also sets passw on every call, so the caller must pass the stored
                    // value to keep it unchanged.
                    qry += "	UPDATE usuarios set nombre=wnombre, permiso=wpermiso,com=wcom,passw=wpassw,idfoto=widfoto,activo=wactivo\n";
                    qry += "	WHERE idusuario=id;\n";
                    qry += "	nid=id;\n";
                    qry += "END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Saves a visitor vehicle. widvehiculo < 1 inserts; any other value updates
                    // that row.
                    qry = "CREATE OR REPLACE FUNCTION spvehiculo_graba(\n";
                    qry += "    widvehiculo bigint,\n";
                    qry += "    wplaca text,\n";
                    qry += "    widcolor integer,\n";
                    qry += "    widtipo integer,\n";
                    qry += "    widmarca integer,\n";
                    qry += "    widregistro bigint,\n";
                    qry += "    wgafete text,\n";
                    qry += "    widfoto bigint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "BEGIN\n";
                    qry += "IF widvehiculo<1 THEN  \n";
                    qry += "    INSERT INTO vehiculos(placa, idcolor, idtipo, idmarca, idregistro, gafete, idfoto)\n";
                    qry += "    VALUES (wplaca, widcolor, widtipo, widmarca, widregistro, wgafete, widfoto);\n";
                    qry += "      nid = currval ('\"vehiculos_idvehiculo_seq\"');\n";
                    qry += " ELSE\n";
                    qry += "     UPDATE vehiculos SET placa=wplaca, idcolor=widcolor, idtipo=widtipo, idmarca=widmarca, idregistro=widregistro, gafete=wgafete, idfoto=widfoto\n";
                    qry += "     WHERE idvehiculo=widvehiculo;\n";
                    qry += "     nid=widvehiculo;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;";
                    ejecuta(qry, "clsvercion");
                    // Marks version 1 as applied on the device row. id is an Int64, so the
                    // concatenated text can only be digits or a minus sign.
                    ejecuta("update dispositivo set conecta=1 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 2 redefines sptrabajador_baja_fecha as a job that does its work at most
                // once per calendar day.
                if (v < 2)
                {
                    string qry = "";
                    qry = "CREATE OR REPLACE FUNCTION sptrabajador_baja_fecha()\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    nbajas integer;\n";
                    qry += "    nbajad integer;\n";
                    qry += "    fechau timestamp without time zone;\n";
                    qry += "    d text;\n";
                    qry += "BEGIN\n";
                    // nbajas starts at 0 and becomes 1 only when the marker row is missing, so it
                    // also serves as the value returned from the first call.
                    qry += "nbajas=0;\n";
                    // The log row with tipo 45 serves as the daily marker. The first call creates
                    // it, and nbajas = 1 forces that call to run the updates.
                    qry += "select into fechau fecha from \"log\" where tipo=45;\n";
                    qry += "if not found then\n";
                    qry += "   nbajas=1;\n";
                    qry += "   fechau='now'::timestamp without time zone;\n";
                    // The marker row is inserted without fecha, so its fecha comes from the
                    // column's default, if any. fechau is set to now locally so the comparison
                    // below has a value on this first call.
                    qry += "   insert into \"log\" (que,idusuario,tipo) values ('ULTIMA ACTUALIZACION FECHA PEATON AUTOMATIZADO',1,45);\n";
                    qry += "end if;\n";
                    // After the first call, the updates run only when the marker date is earlier
                    // than today, and running them moves the marker to today. The date compared is
                    // the one held in fecha of the tipo 45 row.
                    qry += "   if nbajas>0 or  fechau::date<'now'::date then\n";
                    // Every tipo 45 row is moved to now, even if more than one exists, while
                    // fechau above came from only the first one.
                    qry += "      update \"log\" set fecha='now'::timestamp without time zone where tipo=45;\n";
                    qry += "      select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    // d is declared as text, so each use below casts it back with d::integer for
                    // substring.
                    qry += "	SELECT into d EXTRACT(ISODOW FROM current_timestamp);\n";
                    // Workers inside their valid period are moved between pitra 4 (resting today)
                    // and 1 (allowed today), according to today's character in dias.
                    qry += "        update tagpi set pi=1,cambio=ncambio where tag in (select passw from trabajadores where pitra=4 and substring(dias,d::integer,1)='1' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    // tagpi is updated before trabajadores because both subqueries select on the
                    // current pitra. Swapping the order would make the second query miss the rows
                    // the first one just changed.
                    qry += "        update tagpi set pi=5,cambio=ncambio where tag in (select passw from trabajadores where pitra=1 and substring(dias,d::integer,1)='0' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    qry += "\n";
                    // Both trabajadores updates select by passw, so every worker row sharing a
                    // matching tag is updated, not only the row that matched.
                    qry += "        update trabajadores set pitra=1 where passw in (select passw from trabajadores where pitra=4 and substring(dias,d::integer,1)='1' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    // A worker just moved from 4 to 1 by the line above is not moved back here,
                    // since that would need today's character to be both '1' and '0'.
                    qry += "        update trabajadores set pitra=4 where passw in (select passw from trabajadores where pitra=1 and substring(dias,d::integer,1)='0' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    qry += "   \n";
                    // Workers whose f_baja has passed get tag pi 5 and pitra 4.
                    qry += "      UPDATE tagpi SET pi=5, cambio=ncambio where tag in (select passw from trabajadores where f_baja<'now'::timestamp without time zone and pitra=1);\n";
                    qry += "      UPDATE trabajadores SET pitra=4 where idtrabajador in (select idtrabajador from trabajadores where f_baja<'now'::timestamp without time zone and pitra=1);\n";
                    // The return value is 1 on the very first call and 0 on every later call, even
                    // on days when the updates ran, because nbajas is set to 1 only when the
                    // marker row is created.
                    qry += "      nid=nbajas;\n";
                    qry += "   else\n";
                    qry += "      nid=0;\n";
                    qry += "   end if;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    ejecuta(qry, "clsvercion");
                    ejecuta("update dispositivo set conecta=2 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 3 redefines sptagpi_graba_casa so active worker tags get pi from wpitra,
                // not wpicol.
                if (v < 3)
                {
                    string qry = "";
                    qry = "CREATE OR REPLACE FUNCTION sptagpi_graba_casa(\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    wpitra smallint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "BEGIN\n";
                    qry += "select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    qry += "nid=ncambio;\n";
                    qry += "   select into wpicasa picol from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=0;\n";
                    qry += "   end if;\n";
                    qry += "if wpicol=1 and wpicasa=1 then\n";
                    qry += "-- el activo\n";
                    qry += "   UPDATE tagpi SET pi=wpicol, cambio=ncambio where tag in (select passw from residentes where idcasa=widcasa and passw>0 and activo=1 and picol=1);\n";
                    qry += "else\n";
                    qry += "-- inactivar\n";
                    qry += "   UPDATE tagpi SET pi=2, cambio=ncambio where tag in (select passw from residentes where idcasa=widcasa and passw>0 and activo=1);\n";
                    qry += "end if;\n";
                    qry += "   select into wpicasa pitra from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=0;\n";
                    qry += "   end if;\n";
                    qry += "if wpitra=1 and wpicasa=1  then\n";
                    qry += "-- el activo\n";
                    // pi = wpitra is 1 here, since this branch requires wpitra = 1.
                    qry += "   UPDATE tagpi SET pi=wpitra, cambio=ncambio where tag in (select passw from trabajadores where idcasa=widcasa and passw>0 and activo=1 and pitra=1);\n";
                    qry += "else\n";
                    qry += "-- inactivar\n";
                    qry += "   UPDATE tagpi SET pi=2, cambio=ncambio where tag in (select passw from trabajadores where idcasa=widcasa and passw>0 and activo=1);\n";
                    qry += "end if;\n";
                    qry += "nid = ncambio;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    ejecuta(qry, "clsvercion");
                    ejecuta("update dispositivo set conecta=3 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 4 adds entransito, one row per vehicle currently inside. CREATE TABLE
                // fails if the table already exists, and that exception stops all later blocks.
                if (v < 4)
                {
                    string qry = "";
                    // entransito is keyed by idvehiculo alone, so a vehicle has at most one row,
                    // and spen_transito_graba updates that row instead of adding one per movement.
                    qry = "CREATE TABLE entransito\n";
                    qry += "(\n";
                    qry += "  idvehiculo bigint NOT NULL DEFAULT 0,\n";
                    qry += "  caseta integer NOT NULL DEFAULT 0,\n";
                    // paso 'p' is an entry at the main gate and 'e' an exit there; 'i' and 's' are
                    // in and out at any other gate, set by spen_transito_graba.
                    qry += "  paso character(1) NOT NULL DEFAULT 'p'::bpchar, -- p = entro caseta ppal...\n";
                    qry += "  placa character varying(10) NOT NULL DEFAULT ''::character varying,\n";
                    qry += "  gafete character varying(7) NOT NULL DEFAULT ''::character varying,\n";
                    qry += "  fecha timestamp without time zone NOT NULL DEFAULT ('now'::text)::timestamp without time zone,\n";
                    qry += "  CONSTRAINT pk_entransito PRIMARY KEY (idvehiculo)\n";
                    qry += ")\n";
                    qry += "WITH (\n";
                    qry += "  OIDS=FALSE\n";
                    qry += ");\n";
                    // The table, owner change and index are sent as one text in a single ejecuta
                    // call, so an error in any of these statements surfaces as the failure of that
                    // call.
                    qry += "ALTER TABLE entransito\n";
                    qry += "  OWNER TO postgres;\n";
                    // The index on (caseta, paso) serves lookups of vehicles in transit by gate
                    // and by movement kind.
                    qry += "CREATE INDEX ix_transito\n";
                    qry += "  ON entransito\n";
                    qry += "  USING btree\n";
                    qry += "  (caseta, paso COLLATE pg_catalog.\"default\");\n";
                    ejecuta(qry, "clsvercion");
                    qry = "CREATE OR REPLACE FUNCTION spen_transito_graba(\n";
                    qry += "    widvehiculo bigint,\n";
                    qry += "    wcaseta integer,\n";
                    qry += "    wplaca text,\n";
                    qry += "    wgafete text,\n";
                    qry += "    wtipoi integer,\n";
                    // wesprincipal says whether wcaseta is the main gate, and only there does an
                    // exit remove the vehicle.
                    qry += "    wesprincipal boolean)\n";
                    qry += "  RETURNS integer AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    wpaso text;\n";
                    qry += "BEGIN\n";
                    // Only wtipoi = 1 counts as an entry; any other value is treated as an exit.
                    // An exit at the main gate ('e') deletes the vehicle's row, and every other
                    // movement inserts or refreshes it.
                    qry += "   if wesprincipal then\n";
                    qry += "      if wtipoi=1 then\n";
                    qry += "         wpaso='p';\n";
                    qry += "      else\n";
                    qry += "         wpaso='e';\n";
                    qry += "      end if;\n";
                    qry += "   else\n";
                    qry += "      if wtipoi=1 then\n";
                    qry += "         wpaso='i';\n";
                    qry += "      else\n";
                    qry += "         wpaso='s';\n";
                    qry += "      end if;\n";
                    qry += "   end if;\n";
                    // For example, an entry at the main gate (wtipoi 1, wesprincipal true) inserts
                    // paso 'p'. A later read at another gate with wtipoi 0 rewrites the row to
                    // paso 's' and that gate. An exit at the main gate then deletes the row.
                    qry += "   if wpaso='e' then\n";
                    qry += "      delete from entransito where idvehiculo=widvehiculo;\n";
                    qry += "   else\n";
                    // nid serves only the FOUND test; the function returns wcaseta on every path.
                    qry += "      select into nid idvehiculo from entransito where idvehiculo=widvehiculo;\n";
                    qry += "      IF FOUND THEN\n";
                    // Each update refreshes fecha to now, so fecha holds the time of the vehicle's
                    // latest movement rather than its first entry.
                    qry += "         UPDATE entransito SET caseta=wcaseta, paso=wpaso, placa=wplaca, gafete=wgafete, fecha=('now'::text)::timestamp without time zone where idvehiculo=widvehiculo;\n";
                    qry += "      ELSE\n";
                    // An insert leaves fecha to its column default, the time of the insert.
                    qry += "         INSERT INTO entransito(idvehiculo,caseta,paso,placa,gafete) VALUES (widvehiculo,wcaseta,wpaso,wplaca,wgafete);\n";
                    qry += "      END IF;\n";
                    qry += "   end if;\n";
                    qry += "   return wcaseta;\n";
                    qry += "END;\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    qry += "\n";
                    qry += "ALTER TABLE entransito\n";
                    qry += "  OWNER TO postgres;\n";
                    ejecuta(qry, "clsvercion");
                    ejecuta("update dispositivo set conecta=4 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 5 keeps residentes.grupo, trabajadores.grupo and tagpi.grupo equal to
                // the house's caseta. ingreso_residente compares grupo with 0 to decide whether
                // the other-gate check runs.
                if (v < 5)
                {
                    string qry = "";
                    qry = "CREATE OR REPLACE FUNCTION spresidente_graba(\n";
                    qry += "    widresidente bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wauto text,\n";
                    qry += "    wplaca text,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    widfoto integer,\n";
                    qry += "    wobs text,\n";
                    qry += "    wmuestra smallint,\n";
                    qry += "    wpassw integer,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    nod bigint;\n";
                    qry += "    anombre text;\n";
                    qry += "    apicol smallint;\n";
                    qry += "    aplaca text;\n";
                    qry += "    apassw integer;\n";
                    qry += "    wtipop smallint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "    wcaseta integer;\n";
                    qry += "BEGIN\n";
                    qry += "wtipop=1;\n";
                    qry += "if wpassw>0 then\n";
                    // The house's caseta is read only when a tag is given. Without a tag, wcaseta
                    // remains null and is stored as grupo.
                    qry += "   select into wpicasa,wcaseta picol,caseta from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      wcaseta=0;\n";
                    qry += "   end if;\n";
                    qry += "   if wpicol=1 and wpicasa=1 then \n";
                    qry += "      wpicasa=1;\n";
                    qry += "   else\n";
                    qry += "      if wpicol>1 then\n";
                    qry += "      wpicasa=wpicol+1;\n";
                    qry += "      else\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      end if;\n";
                    qry += "   end if;\n";
                    qry += "else\n";
                    qry += "    wpicasa=1;\n";
                    qry += "end if;\n";
                    qry += "IF widresidente<1 THEN  \n";
                    qry += "INSERT INTO residentes(nombre, idcasa, auto, placa, picol, idfoto, obs, muestra, passw,grupo)\n";
                    qry += "    VALUES (wnombre, widcasa, wauto, wplaca, wpicol, widfoto, wobs, wmuestra, wpassw,wcaseta);\n";
                    qry += "      nid = currval ('\"residentes_idresidente_seq\"');\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Alta vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,4);\n";
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += " ELSE\n";
                    qry += "     select into anombre,aplaca,apicol,apassw nombre,placa,picol,passw from residentes where idresidente=widresidente;\n";
                    qry += "     if anombre != wnombre then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio vehiculo automatizado de ' || anombre || ' A ' || wnombre,widusuario,wcasetalog,4);\n";
                    qry += "     end if;\n";
                    qry += "     if aplaca != wplaca then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio placa vehiculo automatizado de ' || anombre || ', ' || aplaca || ' A ' || wnombre || ', ' || wplaca,widusuario,wcasetalog,4);\n";
                    qry += "     end if;\n";
                    qry += "     if apicol <> wpicol then\n";
                    qry += "        if wpicol=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloqueo vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloqueo vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     if apassw <> wpassw then\n";
                    qry += "        INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "           VALUES ('Se cambio TAG vehiculo automatizado ' || wnombre || ', ' || wplaca || ' de ' || CAST(apassw AS text) || ' A ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "	if apassw>0 then\n";
                    qry += "		select into nod sptagpi_graba(apassw, cast(0 as smallint),wtipop);\n";
                    qry += "	end if;\n";
                    qry += "     end if;\n";
                    qry += "     UPDATE residentes SET nombre=wnombre, auto=wauto, placa=wplaca, picol=wpicol, idfoto=widfoto, obs=wobs, muestra=wmuestra, passw=wpassw, grupo=wcaseta\n";
                    qry += "        WHERE idresidente=widresidente;\n";
                    qry += "     nid=widresidente;\n";
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    // ALTER FUNCTION names the full parameter type list because PostgreSQL
                    // identifies a function by its name together with its argument types. The list
                    // must match the CREATE above for this statement to find the function.
                    qry += "ALTER FUNCTION spresidente_graba(bigint, text, bigint, text, text, smallint, integer, text, smallint, integer, bigint, integer)\n";
                    qry += "  OWNER TO postgres;";
                    ejecuta(qry, "clsvercion");
                    qry = "CREATE OR REPLACE FUNCTION spcasa_graba(\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wdireccion text,\n";
                    qry += "    wtel text,\n";
                    qry += "    wcategoria integer,\n";
                    qry += "    wlote text,\n";
                    qry += "    wrestriccion text,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    wpitra smallint,\n";
                    qry += "    wcaseta integer,\n";
                    qry += "    wcontrato integer,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    acasa text;\n";
                    qry += "    apicol smallint;\n";
                    qry += "    apitra smallint;\n";
                    qry += "BEGIN\n";
                    qry += "IF widcasa<1 THEN  \n";
                    qry += "   INSERT INTO casas(direccion, tel, categoria, lote, restriccion, picol, pitra, caseta, contrato)\n";
                    qry += "     VALUES (wdireccion, wtel, wcategoria, wlote, wrestriccion, wpicol, wpitra, wcaseta, wcontrato);\n";
                    qry += "    nid = currval ('\"casas_idcasa_seq\"');\n";
                    qry += "    INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "      VALUES ('Alta destino '||wdireccion,widusuario,wcasetalog,2);\n";
                    qry += " ELSE\n";
                    qry += "     select into acasa,apicol,apitra direccion,picol,pitra from casas where idcasa=widcasa;\n";
                    qry += "     if acasa != wdireccion then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio destino de ' || acasa || ' A ' || wdireccion, widusuario,wcasetalog,2);\n";
                    qry += "     end if;\n";
                    qry += "     if apicol <> wpicol then\n";
                    qry += "        if wpicol=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloquearon vehiculos automatizados de ' || wdireccion,widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloquearon vehiculos automatizados de ' || wdireccion,widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     if apitra != wpitra then\n";
                    qry += "        if wpitra=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloquearon peatones automatizados de ' || wdireccion,widusuario,wcasetalog,4);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloquearon peatones automatizados de ' || wdireccion,widusuario,wcasetalog,4);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     UPDATE casas SET direccion=wdireccion, tel=wtel, categoria=wcategoria, lote=wlote, restriccion=wrestriccion, picol=wpicol, pitra=wpitra, caseta=wcaseta, contrato=wcontrato\n";
                    qry += "     WHERE idcasa=widcasa;\n";
                    // When a house changes gate, every resident of that house gets the new grupo.
                    qry += "     UPDATE residentes SET grupo=wcaseta\n";
                    // Only residentes rows are regrouped here. trabajadores.grupo changes when
                    // each worker is saved through sptrabajador_graba.
                    qry += "     WHERE idcasa=widcasa;\n";
                    // sptagpi_graba_casa runs after casas and residentes are updated, so its own
                    // casas read sees the new caseta and writes it into tagpi.grupo for the
                    // house's active tags.
                    qry += "     select into nid sptagpi_graba_casa(widcasa,wpicol,wpitra);\n";
                    qry += "     nid=widcasa;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    qry += "ALTER FUNCTION spcasa_graba(bigint, text, text, integer, text, text, smallint, smallint, integer, integer, bigint, integer)\n";
                    qry += "  OWNER TO postgres;";
                    ejecuta(qry, "clsvercion");
                    qry = "CREATE OR REPLACE FUNCTION sptagpi_graba_casa(\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    wpitra smallint)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "    ncaseta integer;\n";
                    qry += "BEGIN\n";
                    qry += "select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    qry += "nid=ncambio;\n";
                    // grupo of every affected tag is set to the house's caseta, or 0 when the
                    // house is not found.
                    qry += "   select into wpicasa,ncaseta picol,caseta from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=0;\n";
                    qry += "      ncaseta=0;\n";
                    qry += "   end if;\n";
                    qry += "if wpicol=1 and wpicasa=1 then\n";
                    qry += "-- el activo\n";
                    // The active and the inactive branches now both write grupo, so a house's tags
                    // follow its gate whichever way pi is set.
                    qry += "   UPDATE tagpi SET pi=wpicol, cambio=ncambio, grupo=ncaseta where tag in (select passw from residentes where idcasa=widcasa and passw>0 and activo=1 and picol=1);\n";
                    qry += "else\n";
                    qry += "-- inactivar\n";
                    qry += "   UPDATE tagpi SET pi=2, cambio=ncambio, grupo=ncaseta where tag in (select passw from residentes where idcasa=widcasa and passw>0 and activo=1);\n";
                    qry += "end if;\n";
                    qry += "   select into wpicasa pitra from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=0;\n";
                    qry += "   end if;\n";
                    qry += "if wpitra=1 and wpicasa=1  then\n";
                    qry += "-- el activo\n";
                    qry += "   UPDATE tagpi SET pi=wpitra, cambio=ncambio, grupo=ncaseta where tag in (select passw from trabajadores where idcasa=widcasa and passw>0 and activo=1 and pitra=1);\n";
                    qry += "else\n";
                    qry += "-- inactivar\n";
                    qry += "   UPDATE tagpi SET pi=2, cambio=ncambio, grupo=ncaseta where tag in (select passw from trabajadores where idcasa=widcasa and passw>0 and activo=1);\n";
                    qry += "end if;\n";
                    qry += "nid = ncambio;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    qry += "ALTER FUNCTION sptagpi_graba_casa(bigint, smallint, smallint)\n";
                    qry += "  OWNER TO postgres;";
                    ejecuta(qry, "clsvercion");
                    qry = "CREATE OR REPLACE FUNCTION sptrabajador_graba(\n";
                    qry += "    widtrabajador bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wpitra smallint,\n";
                    qry += "    widfoto integer,\n";
                    qry += "    widfoto2 integer,\n";
                    qry += "    wobs text,\n";
                    qry += "    wpassw integer,\n";
                    qry += "    wcalle text,\n";
                    qry += "    wcolonia text,\n";
                    qry += "    wtel text,\n";
                    qry += "    wcp text,\n";
                    qry += "    wencargado text,\n";
                    qry += "    woficio integer,\n";
                    qry += "    wh24 smallint,\n";
                    qry += "    wdias text,\n";
                    qry += "    wf_baja timestamp without time zone,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    nod bigint;\n";
                    qry += "    anombre text;\n";
                    qry += "    apitra smallint;\n";
                    qry += "    apassw integer;\n";
                    qry += "    wtipop smallint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "    ncaseta integer;\n";
                    qry += "BEGIN\n";
                    qry += "wtipop=2;\n";
                    qry += "if wpassw>0 then\n";
                    // When no house row matches, SELECT INTO leaves ncaseta null, and that null is
                    // stored as grupo. ncaseta also stays null when wpassw is 0 or below, because
                    // this lookup runs only inside the tag branch.
                    qry += "   select into wpicasa, ncaseta pitra,caseta from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=2;\n";
                    qry += "   end if;\n";
                    qry += "   if wpitra=1 and wpicasa=1 then \n";
                    qry += "      wpicasa=1;\n";
                    qry += "   else\n";
                    qry += "      if wpitra>1 then\n";
                    qry += "      wpicasa=wpitra+1;\n";
                    qry += "      else\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      end if;\n";
                    qry += "   end if;\n";
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += "end if;\n";
                    qry += "IF widtrabajador<1 THEN  \n";
                    qry += "INSERT INTO trabajadores(nombre, calle, colonia, tel, cp, idcasa, encargado, oficio, esta, h24, pitra, idfoto, idfoto2, dias, passw, f_baja, obs, grupo)\n";
                    qry += "   VALUES (wnombre, wcalle, wcolonia, wtel, wcp, widcasa, wencargado, woficio, 'd', wh24, wpitra, widfoto, widfoto2, wdias, wpassw, wf_baja, wobs,ncaseta);\n";
                    qry += "      nid = currval ('\"trabajadores_idtrabajador_seq\"');\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Alta peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,5);\n";
                    qry += " ELSE\n";
                    qry += "     select into anombre,apitra,apassw nombre,pitra,passw from trabajadores where idtrabajador=widtrabajador;\n";
                    qry += "     if anombre != wnombre then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio peaton automatizado de ' || anombre || ' A ' || wnombre,widusuario,wcasetalog,5);\n";
                    qry += "     end if;\n";
                    qry += "     if apitra <> wpitra then\n";
                    qry += "        if wpitra=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloqueo peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloqueo peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     if apassw <> wpassw then\n";
                    qry += "        INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "           VALUES ('Se cambio TAG peaton automatizado ' || wnombre || ' ' || ' de ' || CAST(apassw AS text) || ' A ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "	if apassw>0 then\n";
                    qry += "		select into nod sptagpi_graba(apassw,cast(0 as smallint),wtipop);\n";
                    qry += "	end if;\n";
                    qry += "     end if;\n";
                    qry += "     UPDATE trabajadores SET nombre=wnombre, calle=wcalle, colonia=wcolonia, tel=wtel, cp=wcp, encargado=wencargado, oficio=woficio, h24=wh24, pitra=wpitra, idfoto=widfoto, idfoto2=widfoto2, dias=wdias, passw=wpassw, f_baja=wf_baja, obs=wobs,grupo=ncaseta\n";
                    qry += "        WHERE idtrabajador=widtrabajador;\n";
                    qry += "     nid=widtrabajador;\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    qry += "ALTER FUNCTION sptrabajador_graba(bigint, text, bigint, smallint, integer, integer, text, integer, text, text, text, text, text, integer, smallint, text, timestamp without time zone, bigint, integer)\n";
                    qry += "  OWNER TO postgres;";
                    ejecuta(qry, "clsvercion");
                    ejecuta("update dispositivo set conecta=5 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 7 moves the casas lookup ahead of the tag test, so grupo is filled even
                // for people without a tag.
                if (v < 7)
                {
                    string qry = "";
                    qry = "CREATE OR REPLACE FUNCTION spresidente_graba(\n";
                    qry += "    widresidente bigint,\n";
                    qry += "    wnombre text,\n";
                    qry += "    widcasa bigint,\n";
                    qry += "    wauto text,\n";
                    qry += "    wplaca text,\n";
                    qry += "    wpicol smallint,\n";
                    qry += "    widfoto integer,\n";
                    qry += "    wobs text,\n";
                    qry += "    wmuestra smallint,\n";
                    qry += "    wpassw integer,\n";
                    qry += "    widusuario bigint,\n";
                    qry += "    wcasetalog integer)\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    nod bigint;\n";
                    qry += "    anombre text;\n";
                    qry += "    apicol smallint;\n";
                    qry += "    aplaca text;\n";
                    qry += "    apassw integer;\n";
                    qry += "    wtipop smallint;\n";
                    qry += "    wpicasa smallint;\n";
                    qry += "    wcaseta integer;\n";
                    qry += "BEGIN\n";
                    qry += "wtipop=1;\n";
                    // wpicasa and wcaseta are now set for every call, and a missing house gives 2
                    // and 0.
                    qry += "   select into wpicasa,wcaseta picol,caseta from casas where idcasa=widcasa;\n";
                    qry += "   if not found then\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      wcaseta=0;\n";
                    qry += "   end if;\n";
                    // The tag test still overrides wpicasa: without a tag it is 1, whatever the
                    // house lookup above gave.
                    qry += " if wpassw>0 then\n";
                    qry += "   if wpicol=1 and wpicasa=1 then \n";
                    qry += "      wpicasa=1;\n";
                    qry += "   else\n";
                    qry += "      if wpicol>1 then\n";
                    qry += "      wpicasa=wpicol+1;\n";
                    qry += "      else\n";
                    qry += "      wpicasa=2;\n";
                    qry += "      end if;\n";
                    qry += "   end if;\n";
                    qry += "else\n";
                    qry += "    wpicasa=1;\n";
                    qry += "end if;\n";
                    qry += "IF widresidente<1 THEN  \n";
                    qry += "INSERT INTO residentes(nombre, idcasa, auto, placa, picol, idfoto, obs, muestra, passw,grupo)\n";
                    // grupo now receives the house gate for every new resident, or 0 when the
                    // house is missing.
                    qry += "    VALUES (wnombre, widcasa, wauto, wplaca, wpicol, widfoto, wobs, wmuestra, wpassw,wcaseta);\n";
                    qry += "      nid = currval ('\"residentes_idresidente_seq\"');\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Alta vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,4);\n";
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += " ELSE\n";
                    qry += "     select into anombre,aplaca,apicol,apassw nombre,placa,picol,passw from residentes where idresidente=widresidente;\n";
                    qry += "     if anombre != wnombre then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio vehiculo automatizado de ' || anombre || ' A ' || wnombre,widusuario,wcasetalog,4);\n";
                    qry += "     end if;\n";
                    qry += "     if aplaca != wplaca then\n";
                    qry += "      INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "         VALUES ('Cambio placa vehiculo automatizado de ' || anombre || ', ' || aplaca || ' A ' || wnombre || ', ' || wplaca,widusuario,wcasetalog,4);\n";
                    qry += "     end if;\n";
                    qry += "     if apicol <> wpicol then\n";
                    qry += "        if wpicol=0 then\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se bloqueo vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        else\n";
                    qry += "           INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "             VALUES ('Se DES bloqueo vehiculo automatizado ' || wnombre || ', ' || wplaca || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "        end if;\n";
                    qry += "     end if;\n";
                    qry += "     if apassw <> wpassw then\n";
                    qry += "        INSERT INTO log(que, idusuario, caseta, tipo)\n";
                    qry += "           VALUES ('Se cambio TAG vehiculo automatizado ' || wnombre || ', ' || wplaca || ' de ' || CAST(apassw AS text) || ' A ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n";
                    qry += "	if apassw>0 then\n";
                    qry += "		select into nod sptagpi_graba(apassw, cast(0 as smallint),wtipop);\n";
                    qry += "	end if;\n";
                    qry += "     end if;\n";
                    qry += "     UPDATE residentes SET nombre=wnombre, auto=wauto, placa=wplaca, picol=wpicol, idfoto=widfoto, obs=wobs, muestra=wmuestra, passw=wpassw, grupo=wcaseta\n";
                    qry += "        WHERE idresidente=widresidente;\n";
                    qry += "     nid=widresidente;\n";
                    qry += "   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\n";
                    qry += " END IF;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    qry += "ALTER FUNCTION spresidente_graba(bigint, text, bigint, text, text, smallint, integer, text, smallint, integer, bigint, integer)\n";
                    qry += "  OWNER TO postgres;";
                    ejecuta(qry, "clsvercion");
                    // This worker save is sent as one literal with embedded newlines. It matches
                    // the version 5 text except that the casas lookup runs before the tag test and
                    // sets ncaseta to 0 when the house is missing, so grupo is filled for workers
                    // without a tag too.
                    qry= "CREATE OR REPLACE FUNCTION sptrabajador_graba(\n    widtrabajador bigint,\n    wnombre text,\n    widcasa bigint,\n    wpitra smallint,\n    widfoto integer,\n    widfoto2 integer,\n    wobs text,\n    wpassw integer,\n    wcalle text,\n    wcolonia text,\n    wtel text,\n    wcp text,\n    wencargado text,\n    woficio integer,\n    wh24 smallint,\n    wdias text,\n    wf_baja timestamp without time zone,\n    widusuario bigint,\n    wcasetalog integer)\n  RETURNS bigint AS\n$BODY$\nDECLARE\n    nid bigint;\n    nod bigint;\n    anombre text;\n    apitra smallint;\n    apassw integer;\n    wtipop smallint;\n    wpicasa smallint;\n    ncaseta integer;\nBEGIN\nwtipop=2;\n   select into wpicasa, ncaseta pitra,caseta from casas where idcasa=widcasa;\n   if not found then\n      wpicasa=2;\n      ncaseta=0;\n   end if;\nif wpassw>0 then\n   if wpitra=1 and wpicasa=1 then \n      wpicasa=1;\n   else\n      if wpitra>1 then\n      wpicasa=wpitra+1;\n      else\n      wpicasa=2;\n      end if;\n   end if;\n   select into nod sptagpi_graba(wpassw,wpicasa,wtipop);\nend if;\nIF widtrabajador<1 THEN  \nINSERT INTO trabajadores(nombre, calle, colonia, tel, cp, idcasa, encargado, oficio, esta, h24, pitra, idfoto, idfoto2, dias, passw, f_baja, obs, grupo)\n   VALUES (wnombre, wcalle, wcolonia, wtel, wcp, widcasa, wencargado, woficio, 'd', wh24, wpitra, widfoto, widfoto2, wdias, wpassw, wf_baja, wobs,ncaseta);\n      nid = currval ('\"trabajadores_idtrabajador_seq\"');\n      INSERT INTO log(que, idusuario, caseta, tipo)\n         VALUES ('Alta peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,5);\n ELSE\n     select into anombre,apitra,apassw nombre,pitra,passw from trabajadores where idtrabajador=widtrabajador;\n     if anombre != wnombre then\n      INSERT INTO log(que, idusuario, caseta, tipo)\n         VALUES ('Cambio peaton automatizado de ' || anombre || ' A ' || wnombre,widusuario,wcasetalog,5);\n     end if;\n     if apitra <> wpitra then\n        if wpitra=0 then\n           INSERT INTO log(que, idusuario, caseta, tipo)\n             VALUES ('Se bloqueo peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n        else\n           INSERT INTO log(que, idusuario, caseta, tipo)\n             VALUES ('Se DES bloqueo peaton automatizado ' || wnombre || ', ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n        end if;\n     end if;\n     if apassw <> wpassw then\n        INSERT INTO log(que, idusuario, caseta, tipo)\n           VALUES ('Se cambio TAG peaton automatizado ' || wnombre || ' ' || ' de ' || CAST(apassw AS text) || ' A ' || CAST(wpassw AS text),widusuario,wcasetalog,3);\n	if apassw>0 then\n		select into nod sptagpi_graba(apassw,cast(0 as smallint),wtipop);\n	end if;\n     end if;\n     UPDATE trabajadores SET nombre=wnombre, calle=wcalle, colonia=wcolonia, tel=wtel, cp=wcp, encargado=wencargado, oficio=woficio, h24=wh24, pitra=wpitra, idfoto=widfoto, idfoto2=widfoto2, dias=wdias, passw=wpassw, f_baja=wf_baja, obs=wobs,grupo=ncaseta\n        WHERE idtrabajador=widtrabajador;\n     nid=widtrabajador;\n END IF;\n RETURN nid;\nEND\n$BODY$\n  LANGUAGE plpgsql VOLATILE\n  COST 100;\nALTER FUNCTION sptrabajador_graba(bigint, text, bigint, smallint, integer, integer, text, integer, text, text, text, text, text, integer, smallint, text, timestamp without time zone, bigint, integer)\n  OWNER TO postgres;";
                    ejecuta(qry, "clsvercion");                  
                    ejecuta("update dispositivo set conecta=7 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 8 adds casas.email in three steps: add the column, fill every row with
                // '', then set NOT NULL. Setting NOT NULL first would fail on existing rows that
                // hold null.
                if (v < 8)
                {
                    ejecuta("ALTER TABLE casas ADD COLUMN email character varying(40) DEFAULT ''::character varying;", "clsvercion");
                    ejecuta("UPDATE casas set email='';", "clsvercion");
                    ejecuta("ALTER TABLE casas ALTER COLUMN email SET NOT NULL;", "clsvercion");
                    ejecuta("update dispositivo set conecta=8 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 9 sets ok to 0 on every fotohaz row.
                if (v < 9)
                {
                    // fotohaz is reached through a fotos object and its own connection, not
                    // through this class's connection.
                    fotos q = new fotos();
                    q.ejecuta("update fotohaz set ok=0;", "clsvercion");
                    // The version number is still written through this class's own ejecuta, on the
                    // dispositivo table.
                    ejecuta("update dispositivo set conecta=9 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 10 adds registros.gafete with the same three-step pattern as
                // casas.email.
                if (v < 10)
                {
                    ejecuta("ALTER TABLE registros ADD COLUMN gafete character varying(7) DEFAULT ''::character varying;", "clsvercion");
                    ejecuta("UPDATE registros set gafete='';", "clsvercion");
                    ejecuta("ALTER TABLE registros ALTER COLUMN gafete SET NOT NULL;", "clsvercion");
                    ejecuta("update dispositivo set conecta=10 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 11 adds an index on trabajadores.passw, which serves the lookups that
                // match workers by tag, and a casas.fechacuota column with its own index.
                if (v < 11)
                {
                    // CREATE INDEX fails when ixtrabpassw already exists. That stops the run
                    // before fechacuota is added and leaves conecta at the previous step's number.
                    ejecuta("CREATE INDEX ixtrabpassw ON trabajadores USING btree (passw);","clsvercion");
                    // fechacuota is filled with a far-future date before NOT NULL is set, so no
                    // existing house starts out overdue.
                    ejecuta("ALTER TABLE casas ADD COLUMN fechacuota timestamp without time zone;", "clsvercion");
                    ejecuta("UPDATE casas set fechacuota ='2050/01/01'::timestamp without time zone;", "clsvercion");
                    ejecuta("ALTER TABLE casas ALTER COLUMN fechacuota SET NOT NULL;", "clsvercion");
                    // The default is set so that later inserts that do not list fechacuota, such
                    // as the casas inserts in spcasa_graba and spimp_casa_graba, still get a value
                    // and pass the NOT NULL constraint.
                    ejecuta("ALTER TABLE casas ALTER COLUMN fechacuota SET DEFAULT ('2050/01/01'::text)::timestamp without time zone;", "clsvercion");
                    // The index on fechacuota serves queries that filter or sort houses by that
                    // date.
                    ejecuta("CREATE INDEX ixcasacuota ON casas USING btree (fechacuota);", "clsvercion");
                    ejecuta("update dispositivo set conecta=11 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 12 adds code 5, 'PREREGISTRO', to fnatributo; codes 0..4 keep their
                // labels.
                if (v < 12)
                {
                    // The function keeps the same name and integer signature, so CREATE OR REPLACE
                    // swaps the body in place and existing callers get the new label without any
                    // change.
                    ejecuta("CREATE OR REPLACE FUNCTION fnatributo(watrib integer)\n  RETURNS text AS\n$BODY$\nDECLARE\n    atrib text;\nBEGIN  \nIF watrib=0 THEN\n\tatrib='NULO';\nELSEIF watrib=1 THEN\n\tatrib='ENTRO';\nELSEIF watrib=2 THEN\n\tatrib='SALIO';\nELSEIF watrib=3 THEN\n\tatrib='PASO';\nELSEIF watrib=4 THEN\n\tatrib='NEGO';\nELSEIF watrib=5 THEN\n\tatrib='PREREGISTRO';\nELSE\n\tatrib='INDEFINIDO';\nEND IF;\n RETURN atrib;\nEND\n$BODY$\n  LANGUAGE plpgsql VOLATILE\n  COST 100;\n", "clsvercion");
                    ejecuta("update dispositivo set conecta=12 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 13 limits the f_baja expiry to workers with activo = 1; the rest is the
                // same as the version 2 job.
                if (v < 13)
                {
                    string qry = "";
                    qry = "CREATE OR REPLACE FUNCTION sptrabajador_baja_fecha()\n";
                    qry += "  RETURNS bigint AS\n";
                    qry += "$BODY$\n";
                    qry += "DECLARE\n";
                    qry += "    nid bigint;\n";
                    qry += "    ncambio bigint;\n";
                    qry += "    nbajas integer;\n";
                    qry += "    nbajad integer;\n";
                    qry += "    fechau timestamp without time zone;\n";
                    qry += "    d text;\n";
                    qry += "BEGIN\n";
                    qry += "nbajas=0;\n";
                    qry += "select into fechau fecha from \"log\" where tipo=45;\n";
                    qry += "if not found then\n";
                    qry += "   nbajas=1;\n";
                    qry += "   fechau='now'::timestamp without time zone;\n";
                    qry += "   insert into \"log\" (que,idusuario,tipo) values ('ULTIMA ACTUALIZACION FECHA PEATON AUTOMATIZADO',1,45);\n";
                    qry += "end if;\n";
                    qry += "   if nbajas>0 or  fechau::date<'now'::date then\n";
                    qry += "      update \"log\" set fecha='now'::timestamp without time zone where tipo=45;\n";
                    qry += "      select nextval('tagpi_cambio_seq') INTO ncambio;\n";
                    qry += "	SELECT into d EXTRACT(ISODOW FROM current_timestamp);\n";
                    qry += "        update tagpi set pi=1,cambio=ncambio where tag in (select passw from trabajadores where pitra=4 and substring(dias,d::integer,1)='1' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    qry += "        update tagpi set pi=5,cambio=ncambio where tag in (select passw from trabajadores where pitra=1 and substring(dias,d::integer,1)='0' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    qry += "\n";
                    qry += "        update trabajadores set pitra=1 where passw in (select passw from trabajadores where pitra=4 and substring(dias,d::integer,1)='1' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    qry += "        update trabajadores set pitra=4 where passw in (select passw from trabajadores where pitra=1 and substring(dias,d::integer,1)='0' and activo=1 and passw>0 and f_baja>'now'::timestamp without time zone);\n";
                    qry += "   \n";
                    // For example, an inactive worker with pitra 1 whose f_baja has passed keeps
                    // pitra 1 and its tagpi pi under this version. The version 2 job moved such a
                    // worker to 4 and set pi 5.
                    qry += "      UPDATE tagpi SET pi=5, cambio=ncambio where tag in (select passw from trabajadores where f_baja<'now'::timestamp without time zone and pitra=1 and activo = 1);\n";
                    qry += "      UPDATE trabajadores SET pitra=4 where idtrabajador in (select idtrabajador from trabajadores where f_baja<'now'::timestamp without time zone and pitra=1 and activo = 1);\n";
                    qry += "      nid=nbajas;\n";
                    qry += "   else\n";
                    qry += "      nid=0;\n";
                    qry += "   end if;\n";
                    qry += " RETURN nid;\n";
                    qry += "END\n";
                    qry += "$BODY$\n";
                    qry += "  LANGUAGE plpgsql VOLATILE\n";
                    qry += "  COST 100;\n";
                    ejecuta(qry, "clsvercion");
                    ejecuta("update dispositivo set conecta=13 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 14 creates sanciones. The index on (idvehiculo, fi, ff, activo) serves
                // lookups of active sanctions by vehicle and date range.
                if (v < 14)
                {
                    // id is a bigserial, so each sanction gets its own sequence value. idvehiculo
                    // and idusuario are plain integers that default to 0.
                    string qry = "CREATE TABLE sanciones\n";
                    qry += "(\n";
                    qry += "  id bigserial NOT NULL,\n";
                    qry += "  idvehiculo integer NOT NULL DEFAULT 0,\n";
                    qry += "  idusuario integer NOT NULL DEFAULT 0,\n";
                    qry += "  fi timestamp without time zone NOT NULL DEFAULT ('now'::text)::timestamp without time zone,\n";
                    qry += "  ff timestamp without time zone NOT NULL DEFAULT ('now'::text)::timestamp without time zone,\n";
                    // recado defaults to a single space rather than an empty text.
                    qry += "  recado character varying(200) NOT NULL DEFAULT ' '::character varying,\n";
                    qry += "  activo smallint NOT NULL DEFAULT 1,\n";
                    qry += "  ingresos integer NOT NULL DEFAULT 0,\n";
                    qry += "  folio integer NOT NULL DEFAULT 0,\n";
                    // fa defaults to the insert time, like fi and ff.
                    qry += "  fa timestamp without time zone NOT NULL DEFAULT ('now'::text)::timestamp without time zone,\n";
                    qry += "  CONSTRAINT sanciones_pkey PRIMARY KEY (id)\n";
                    qry += ")\n";
                    qry += "WITH (\n";
                    qry += "  OIDS=FALSE\n";
                    qry += ");\n";
                    qry += "ALTER TABLE sanciones\n";
                    qry += "  OWNER TO postgres;\n";
                    qry += "CREATE INDEX ix_sanciones\n";
                    qry += "  ON sanciones\n";
                    qry += "  USING btree\n";
                    qry += "  (idvehiculo, fi, ff, activo);\n";
                    ejecuta(qry, "clsvercion");
                    ejecuta("update dispositivo set conecta=14 where iddispositivo=" + id + ";", "clsvercion");
                }
                // Version 15 adds the house contract field and the condovive settings table.
                // Version 15 is the last step, so a fully updated device has conecta = 15.
                if (v < 15)
                {
                    // Adding a NOT NULL column with a default works on a table that already has
                    // rows, because PostgreSQL fills the existing rows with the default, so this
                    // step has no separate UPDATE.
                    string wqry = "Alter table casas add column contratocondovive character varying(50) not null default ''";
                    ejecuta(wqry, "clsversion");
                    // condovive keys its rows by a bigserial idcondovive. tolerancia defaults to
                    // 15, activo to 0 and the text fields to ''.
                    wqry = "CREATE TABLE condovive( idcondovive bigserial NOT NULL, tolerancia integer NOT NULL DEFAULT 15, apikey character varying(50) NOT NULL DEFAULT ''::character varying, slugcuenta character varying(50) NOT NULL DEFAULT ''::character varying, slugcondominio character varying(50) NOT NULL DEFAULT ''::character varying, activo smallint  NOT NULL DEFAULT 0, CONSTRAINT condovive_pkey PRIMARY KEY(idcondovive))\n";
                    wqry += " WITH(OIDS = FALSE);\n";
                    wqry += "            ALTER TABLE condovive \n";
                    wqry += " OWNER TO postgres;";
                    ejecuta(wqry, "clsvercion");
                    ejecuta("update dispositivo set conecta=15 where iddispositivo=" + id + ";", "clsvercion");
                }
            }
            catch (Exception er)
            {
                // The full exception text is written to the log, because the caller receives no
                // error. The connection is then closed, because the remaining steps are skipped.
                string error=er.ToString();
                // ToString includes the exception type, message and stack trace, and Trim drops
                // leading and trailing whitespace before the text is logged.
                Seguro.Log("clsVercion", error.Trim());
                // CloseConn runs only on this failure path. A run that completes every block
                // leaves the connection as the ejecuta calls left it.
                this.CloseConn();//al final si no se cierra la conexion cierro
            }
        }  
    }
}
