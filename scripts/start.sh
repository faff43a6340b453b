#!/usr/bin/env bash
# Starts Puerta: installs what is missing, builds, starts its PostgreSQL on 127.0.0.1:5433 (data
# in $PUERTA_PGDATA, by default /var/tmp/puerta/pg) and the stand-ins of stubs/, and runs the program under Mono, inside Xvfb
# where there is no display.
set -e
here=$(cd "$(dirname "$0")" && pwd)
"$here/deps.sh"
cd "$here/.."
dotnet build Puerta/Puerta.csproj -nologo -v q >/dev/null
dotnet build stubs/CondoVive/CondoVive.csproj -nologo -v q >/dev/null
"$here/pg.sh" "${PUERTA_PGDATA:-/var/tmp/puerta/pg}" 5433
"$here/impresora.sh"
# The stand-in of the CondoVive service (App.config's "condovive" points at it).
pgrep -f CondoVive.Stub.exe >/dev/null || (mono stubs/CondoVive/bin/Debug/net48/CondoVive.Stub.exe >/dev/null 2>&1 &)
cd Puerta/bin/Debug/net48
if [ -n "$DISPLAY" ]; then exec mono Puerta.exe; else exec xvfb-run -a mono Puerta.exe; fi
