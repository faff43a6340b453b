-- =====================================================================================
-- Puerta -- BASE schema for the MAIN database (dbCon.dbPelmerel,
-- "datospk" in clsBackup.cs).  Load this into an empty database, THEN let
-- verciondb.actualiza(0, id) run (it adds functions, tables entransito/sanciones/condovive,
-- columns casas.email/fechacuota/contratocondovive and registros.gafete, and 2 indexes).
--
-- The photo database (dbCon.dbfotos, "fotospk") is in schema_draft_fotos.sql.
-- dbCon.dbPelmerel2 (BasedbTardado, clsReportesTardados) reads the same tables as the
-- main database plus fnatributo(): give it this file + the verciondb steps too (or point it
-- at a replica of the main database).
--
-- Rules followed (see schema.md for the evidence, file by file):
--   * Every id that a stored procedure reads back with currval('"<table>_<col>_seq"') is a
--     (big)serial with exactly that default sequence name.
--   * Columns that verciondb ADDs (casas.email, casas.fechacuota, casas.contratocondovive,
--     registros.gafete) and tables it CREATEs (entransito, sanciones, condovive) are NOT here;
--     neither are the index names it creates (ixtrabpassw, ixcasacuota, ix_transito,
--     ix_sanciones) nor any function (CREATE OR REPLACE cannot change parameter names or
--     return types of an existing function, so a pre-existing variant would break v1).
--   * Defaults are given for every column some INSERT leaves out (activo, fecha, f_alta,
--     estatus, idfoto1/2, gafete...).  NOT NULL is used where C# converts the value with
--     Convert.ToXxx(x.ToString()) (a NULL would throw), and avoided where a stored procedure
--     can legitimately write NULL (asiste, incidencias, residentes/trabajadores.grupo).
--   * Type constraints that are hard (a different type makes a query fail):
--       dispositivo.tipo must be smallint       (fn_dispositivo(smallint) is called with it)
--       *.atributos, vehiculos.idcolor, residentes.picol/muestra, trabajadores.pitra,
--       casas.picol/pitra must be smallint or integer (fnatributo/fn_color/fn_ingresa(integer))
--   * Strings are plain text (the procedures take text; no length is implied anywhere except
--     in the tables verciondb creates itself).
-- =====================================================================================

-- Gates, CPUs, cameras, Wi-Fi, Sentinelle, ED, licences (tipo 1..8).  Also the version
-- marker: verciondb writes the applied version into dispositivo.conecta of row "id".
CREATE TABLE dispositivo (
    iddispositivo bigserial PRIMARY KEY,            -- dispositivo_iddispositivo_seq (spdispositivo_graba)
    padre         bigint   NOT NULL DEFAULT 0,
    tipo          smallint NOT NULL DEFAULT 0,      -- MUST be smallint: fn_dispositivo(wtipo smallint)
    ip            text     NOT NULL DEFAULT '',
    usr           text     NOT NULL DEFAULT '',
    pw            text     NOT NULL DEFAULT '',     -- 6th char = direction flag (spasiste_carga)
    nombre        text     NOT NULL DEFAULT '',
    conecta       bigint   NOT NULL DEFAULT 0,
    envia         bigint   NOT NULL DEFAULT 0
);

CREATE TABLE usuarios (
    idusuario bigserial PRIMARY KEY,                -- usuarios_idusuario_seq (spusuario_graba)
    nombre    text     NOT NULL DEFAULT '',
    permiso   text     NOT NULL DEFAULT '',         -- flag string, e.g. '00000000000000000'
    com       text     NOT NULL DEFAULT '',
    passw     text     NOT NULL DEFAULT '',
    idfoto    bigint   NOT NULL DEFAULT 0,          -- fotohaz.idfoto in the photo database
    activo    smallint NOT NULL DEFAULT 1           -- spusuario_graba's INSERT leaves it to the default
);

-- Lookup lists by tipo: 1 oficios, 2 predios, 4 motivos vehiculo, 5 marcas, 6 tipos de auto,
-- 7 motivos peaton, 9 ip camara, 15 backup flags (BACKUPDATOS / BACKUPFOTOS).
CREATE TABLE conceptos (
    idconcepto serial PRIMARY KEY,                  -- read back as Int32 (conceptos.alta)
    tipo       integer  NOT NULL DEFAULT 0,
    concepto   text     NOT NULL DEFAULT '',
    activo     smallint NOT NULL DEFAULT 1          -- INSERTs leave it out; lists filter activo=1
);

CREATE TABLE casas (
    idcasa      bigserial PRIMARY KEY,              -- casas_idcasa_seq (spcasa_graba, spimp_casa_graba)
    direccion   text     NOT NULL DEFAULT '',
    tel         text     NOT NULL DEFAULT '',
    categoria   integer  NOT NULL DEFAULT 0,
    lote        text     NOT NULL DEFAULT '',
    restriccion text     NOT NULL DEFAULT '',
    picol       smallint NOT NULL DEFAULT 1,
    pitra       smallint NOT NULL DEFAULT 1,
    caseta      integer  NOT NULL DEFAULT 0,        -- dispositivo.iddispositivo of the gate (C# reads it as Int16)
    contrato    integer  NOT NULL DEFAULT 0,
    activo      smallint NOT NULL DEFAULT 1         -- spcasa_graba's INSERT leaves it out; soft delete sets 0
    -- added by verciondb, must NOT be here: email (v8), fechacuota (v11), contratocondovive (v15)
);

-- Residents = vehicle tags.
CREATE TABLE residentes (
    idresidente bigserial PRIMARY KEY,              -- residentes_idresidente_seq (spresidente_graba)
    nombre      text     NOT NULL DEFAULT '',
    idcasa      bigint   NOT NULL DEFAULT 0,
    auto        text     NOT NULL DEFAULT '',
    placa       text     NOT NULL DEFAULT '',
    picol       smallint NOT NULL DEFAULT 1,
    idfoto      integer  NOT NULL DEFAULT 0,
    obs         text     NOT NULL DEFAULT '',
    muestra     smallint NOT NULL DEFAULT 1,
    passw       bigint   NOT NULL DEFAULT 0,        -- tag number (C# Int64/UInt32; ingreso_residente compares with a bigint)
    grupo       integer  DEFAULT 0,                 -- = casas.caseta; written by spresidente_graba v5/v7 (v5 may write NULL)
    activo      smallint NOT NULL DEFAULT 1,        -- INSERT leaves it out; every listing filters activo=1
    f_alta      timestamp without time zone NOT NULL DEFAULT now(), -- INSERT leaves it out; C# takes Substring(0,10)
    esta        character(1) NOT NULL DEFAULT 'd'   -- only the legacy spingreso_residente writes it; kept because
                                                    -- frmAtraer hides grid columns 0..13 of "select * from residentes"
                                                    -- (needs >= 14 columns, id first, nombre second)
);

-- Workers = pedestrian tags.
CREATE TABLE trabajadores (
    idtrabajador bigserial PRIMARY KEY,             -- trabajadores_idtrabajador_seq (sptrabajador_graba)
    nombre       text     NOT NULL DEFAULT '',
    calle        text     NOT NULL DEFAULT '',
    colonia      text     NOT NULL DEFAULT '',
    tel          text     NOT NULL DEFAULT '',
    cp           text     NOT NULL DEFAULT '',
    idcasa       bigint   NOT NULL DEFAULT 0,
    encargado    text     NOT NULL DEFAULT '',
    oficio       integer  NOT NULL DEFAULT 0,       -- conceptos.idconcepto (tipo 1); reports INNER JOIN on it
    esta         character(1) NOT NULL DEFAULT 'd', -- sptrabajador_graba inserts 'd'
    h24          smallint NOT NULL DEFAULT 1,
    pitra        smallint NOT NULL DEFAULT 1,
    idfoto       integer  NOT NULL DEFAULT 0,
    idfoto2      integer  NOT NULL DEFAULT 0,
    dias         text     NOT NULL DEFAULT '1111111', -- one char per ISO weekday, '1' = allowed
    passw        integer  NOT NULL DEFAULT 0,       -- tag number (C# int; sptrabajador_graba wpassw integer)
    f_baja       timestamp without time zone NOT NULL DEFAULT (now() + interval '1 year'),
    obs          text     NOT NULL DEFAULT '',
    grupo        integer  DEFAULT 0,                -- = casas.caseta; written by sptrabajador_graba v5/v7
    activo       smallint NOT NULL DEFAULT 1,       -- 1 active, 0 deleted, 3 denied (boletina)
    f_alta       timestamp without time zone NOT NULL DEFAULT now(),
    placa        text     NOT NULL DEFAULT ''       -- only READ (trabajadores.ltXplaca, likely copied from residentes);
                                                    -- nothing writes it.  frmAtraer hides grid columns 0..20 of
                                                    -- "select * from trabajadores" (21 columns expected, id first,
                                                    -- nombre second), so as 22nd column it shows up as an extra
                                                    -- empty grid column; drop it if that matters more than ltXplaca.
    -- index ixtrabpassw (passw) is created by verciondb v11: must NOT be here
);

-- One row per tag pushed to the gate controllers; cambio is a change stamp.
CREATE SEQUENCE tagpi_cambio_seq;                   -- nextval('tagpi_cambio_seq') in C# and in the procedures
CREATE TABLE tagpi (
    idtagpi bigserial PRIMARY KEY,                  -- select into nid idtagpi ... (sptagpi_graba)
    tag     bigint   NOT NULL DEFAULT 0,
    pi      smallint NOT NULL DEFAULT 0,
    cambio  bigint   NOT NULL DEFAULT 0,            -- sptagpi_actualiza inserts without it, then updates
    tipop   smallint NOT NULL DEFAULT 1,            -- 1 residente, 2 trabajador
    grupo   integer  NOT NULL DEFAULT 0
);

-- Tag reads (residents/workers).  Written by ingreso_residente / spasiste_carga.
CREATE TABLE asiste (
    idasiste  bigserial PRIMARY KEY,
    idpersona bigint   DEFAULT 0,                   -- 0 = unknown tag; spasiste_carga can write NULL
    atributos smallint DEFAULT 0,                   -- fnatributo(integer) code
    idacceso  bigint,                               -- MUST be nullable: ingreso_residente's unknown-tag path inserts NULL
    fecha     timestamp without time zone NOT NULL DEFAULT now(),  -- ingreso_residente leaves it out
    tipop     smallint DEFAULT 0,
    passw     bigint   DEFAULT 0
);

-- Rejected/unknown tag reads (ingreso_residente).  Nothing reads it in this code.
CREATE TABLE incidencias (
    idincidencia bigserial PRIMARY KEY,             -- not referenced; surrogate key only
    evento    text,
    tipo      integer,
    coto      bigint,
    tipop     smallint,
    idpersona bigint,
    passw     bigint
);

CREATE TABLE log (
    idlog     bigserial PRIMARY KEY,                -- not referenced; surrogate key only
    que       text     NOT NULL DEFAULT '',
    idusuario bigint   NOT NULL DEFAULT 0,
    caseta    integer  NOT NULL DEFAULT 0,          -- sptrabajador_baja_fecha's INSERT leaves it out
    tipo      integer  NOT NULL DEFAULT 0,          -- 45 = daily marker row of sptrabajador_baja_fecha
    fecha     timestamp without time zone NOT NULL DEFAULT now()   -- every INSERT leaves it out
);

-- Visitor vehicles.
CREATE TABLE vehiculos (
    idvehiculo bigserial PRIMARY KEY,               -- vehiculos_idvehiculo_seq (spvehiculo_graba)
    placa      text     NOT NULL DEFAULT '',
    idcolor    integer  NOT NULL DEFAULT 0,         -- fn_color(integer); -1..14
    idtipo     integer  NOT NULL DEFAULT 0,         -- conceptos tipo 6
    idmarca    integer  NOT NULL DEFAULT 0,         -- conceptos tipo 5
    idregistro bigint   NOT NULL DEFAULT 0,         -- last registros.idregistro
    gafete     text     NOT NULL DEFAULT '',
    idfoto     bigint   NOT NULL DEFAULT 0,
    estatus    smallint NOT NULL DEFAULT 1          -- INSERTs leave it out; 2 autorizado, 3 boletinado
);

-- Drivers, one row per vehicle/driver pair.
CREATE TABLE conductor (
    idconductor bigserial PRIMARY KEY,
    conductor   text     NOT NULL DEFAULT '',       -- the driver's name
    idvehiculo  bigint   NOT NULL DEFAULT 0,
    idfoto1     bigint   NOT NULL DEFAULT 0,        -- Conductor.agrega leaves both photo ids out
    idfoto2     bigint   NOT NULL DEFAULT 0,
    estatus     smallint NOT NULL DEFAULT 1         -- 3 = denied (clsLn)
);

-- Messages on a vehicle (mensage) or a pedestrian (mensagep); tipo 1 mencion, 2 motivo.
CREATE TABLE mensage (
    idmensage  bigserial PRIMARY KEY,               -- mensage_idmensage_seq (spmensage_graba)
    idregistro bigint   NOT NULL DEFAULT 0,         -- holds idvehiculo
    texto      text     NOT NULL DEFAULT '',
    tipo       integer  NOT NULL DEFAULT 0
);
CREATE TABLE mensagep (
    idmensage  bigserial PRIMARY KEY,               -- mensagep_idmensage_seq (spmensagep_graba)
    idregistro bigint   NOT NULL DEFAULT 0,         -- holds idpeaton
    texto      text     NOT NULL DEFAULT '',
    tipo       integer  NOT NULL DEFAULT 0
);

-- Pedestrian visitors.
CREATE TABLE peaton (
    idpeaton   bigserial PRIMARY KEY,               -- peaton_idpeaton_seq (sppeaton_graba)
    nombre     text     NOT NULL DEFAULT '',
    empresa    text     NOT NULL DEFAULT '',
    tipo       integer  NOT NULL DEFAULT 0,         -- read by peaton(id), never written
    idfoto1    bigint   NOT NULL DEFAULT 0,
    idfoto2    bigint   NOT NULL DEFAULT 0,
    idregistro bigint   NOT NULL DEFAULT 0,         -- last registrosp.idregistro
    gafete     text     NOT NULL DEFAULT '',
    estatus    smallint NOT NULL DEFAULT 1          -- sppeaton_graba leaves it out; 2 autorizado, 3 boletinado
);

-- Vehicle visits (atributos 1 entro, 2 salio ...).
CREATE TABLE registros (
    idregistro  bigserial PRIMARY KEY,              -- registros_idregistro_seq (spregistro_graba)
    idusuario   bigint   NOT NULL DEFAULT 0,
    idcasa      bigint   NOT NULL DEFAULT 0,
    idvehiculo  bigint   NOT NULL DEFAULT 0,
    idconductor bigint   NOT NULL DEFAULT 0,
    ocupantes   integer  NOT NULL DEFAULT 0,
    idacceso    bigint   NOT NULL DEFAULT 0,        -- gate = dispositivo.iddispositivo
    idmotivo    bigint   NOT NULL DEFAULT 0,        -- conceptos tipo 4
    atributos   smallint NOT NULL DEFAULT 0,        -- fnatributo(integer)
    destino     integer  NOT NULL DEFAULT 0,
    fecha       timestamp without time zone NOT NULL DEFAULT now()   -- spregistro_graba leaves it out
    -- gafete is ADDED by verciondb v10: must NOT be here
);

-- Pedestrian visits.
CREATE TABLE registrosp (
    idregistro bigserial PRIMARY KEY,               -- registrosp_idregistro_seq (spregistrop_graba)
    idusuario  bigint   NOT NULL DEFAULT 0,
    idcasa     bigint   NOT NULL DEFAULT 0,
    idpeaton   bigint   NOT NULL DEFAULT 0,
    idacceso   bigint   NOT NULL DEFAULT 0,
    idmotivo   bigint   NOT NULL DEFAULT 0,         -- conceptos tipo 7
    atributos  smallint NOT NULL DEFAULT 0,
    fecha      timestamp without time zone NOT NULL DEFAULT now(),
    gafete     text     NOT NULL DEFAULT ''         -- NOT added by verciondb (only registros.gafete is): must pre-exist
);

-- Dated messages for a house.
CREATE TABLE recados (
    idrecado  bigserial PRIMARY KEY,                -- recados_idrecado_seq (sprecado_graba)
    idcasa    bigint   NOT NULL DEFAULT 0,
    idusuario bigint   NOT NULL DEFAULT 0,
    recado    text     NOT NULL DEFAULT '',
    activo    smallint NOT NULL DEFAULT 1,
    fi        timestamp without time zone NOT NULL DEFAULT now(),
    ff        timestamp without time zone NOT NULL DEFAULT now(),
    fa        timestamp without time zone NOT NULL DEFAULT now()
);

-- Vehicles held at a gate (clsTardon / clsTransito).
CREATE TABLE paso (
    idpaso     bigserial PRIMARY KEY,               -- not referenced; surrogate key only
    idvehiculo bigint NOT NULL DEFAULT 0,           -- holds a registros.idregistro (sic)
    placa      text   NOT NULL DEFAULT ''
);


-- The program's culture is es-MX (dd/MM/yyyy): the reports write dates in that form into SQL.
DO $$ BEGIN EXECUTE format('ALTER DATABASE %I SET datestyle TO ''ISO, DMY''', current_database()); END $$;

-- What a start on an empty database needs: the Servidor row, whose conecta holds the version
-- that verciondb.actualiza has applied (0: none yet), and one user to sign in with.
INSERT INTO dispositivo (padre, tipo, nombre) VALUES (0, 1, 'Servidor');
INSERT INTO usuarios (nombre, permiso, passw) VALUES ('ADMINISTRADOR', '11111111111111111', '1234');
