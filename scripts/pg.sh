#!/usr/bin/env bash
# Creates (once) and starts Debian's PostgreSQL 15 in folder DIR on 127.0.0.1:PORT, then loads the
# schema into the databases datospk and fotospk where they do not exist yet.
# Usage: scripts/pg.sh DIR PORT        scripts/pg.sh --stop DIR
set -e
bin=/usr/lib/postgresql/15/bin
db=$(cd "$(dirname "$0")/../Puerta/db" && pwd)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ "$1" = --stop ]; then as_pg "$bin/pg_ctl" -D "$2" -m fast stop >/dev/null 2>&1 || true; exit 0; fi
dir=$1; port=$2
if [ ! -s "$dir/PG_VERSION" ]; then
  mkdir -p "$dir"; [ "$(id -u)" = 0 ] && chown postgres: "$dir"
  as_pg "$bin/initdb" -D "$dir" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
fi
if ! as_pg "$bin/pg_ctl" -D "$dir" status >/dev/null 2>&1; then
  as_pg "$bin/pg_ctl" -D "$dir" -w -l "$dir/server.log" \
    -o "-p $port -c listen_addresses=127.0.0.1 -c unix_socket_directories=$dir" start >/dev/null
fi
psql() { command psql -X -q -h 127.0.0.1 -p "$port" -U postgres -v ON_ERROR_STOP=1 "$@"; }
for pair in datospk:schema.sql fotospk:schema_fotos.sql; do
  name=${pair%%:*}
  if [ -z "$(psql -d postgres -tAc "select 1 from pg_database where datname='$name'")" ]; then
    psql -d postgres -c "create database $name"
    psql -d "$name" -f "$db/${pair#*:}" >/dev/null
  fi
done
