-- =====================================================================================
-- Puerta -- base schema for the PHOTO database (dbCon.dbfotos,
-- "fotospk" in clsBackup.cs), reached through Basedbf (class fotos).
-- verciondb v9 runs "update fotohaz set ok=0;" here (through a fotos instance).
--
-- spalta / spupdate are called by fotos.grabaFoto with CommandType.StoredProcedure and are
-- NOT created anywhere in the code, so the base must provide them.  Parameter names must be
-- exactly fotoe / idfotoe (Npgsql >= 3.1 calls with named notation), in this order
-- (older Npgsql calls positionally).  Both must return an integer: the caller does
-- Convert.ToInt32(ExecuteScalar()) and uses the result as the photo id, also after an
-- update (vehiculo.graba: idfotoAuto = grabaFoto(idfotoAuto, ...)).
-- =====================================================================================

CREATE TABLE fotohaz (
    idfoto serial PRIMARY KEY,                      -- Int32 on the C# side (spupdate idfotoe integer)
    foto   bytea,                                   -- read as byte[] by fotos.fotoXid
    ok     smallint NOT NULL DEFAULT 0              -- 0 = not yet checked by clsLimpear.fotosFalsas, 1 = referenced
);

CREATE FUNCTION spalta(fotoe bytea)
  RETURNS integer AS
$BODY$
DECLARE
    nid integer;
BEGIN
    INSERT INTO fotohaz (foto) VALUES (fotoe) RETURNING idfoto INTO nid;
    RETURN nid;
END
$BODY$
  LANGUAGE plpgsql VOLATILE;

CREATE FUNCTION spupdate(fotoe bytea, idfotoe integer)
  RETURNS integer AS
$BODY$
BEGIN
    UPDATE fotohaz SET foto = fotoe WHERE idfoto = idfotoe;
    RETURN idfotoe;
END
$BODY$
  LANGUAGE plpgsql VOLATILE;

DO $$ BEGIN EXECUTE format('ALTER DATABASE %I SET datestyle TO ''ISO, DMY''', current_database()); END $$;
