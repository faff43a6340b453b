#!/usr/bin/env bash
# Builds everything and runs all the tests against a throwaway PostgreSQL on 127.0.0.1:5434.
set -e
here=$(cd "$(dirname "$0")" && pwd)
"$here/deps.sh"
pg=$(mktemp -d /tmp/puerta-test-pg.XXXXXX)
# Mono's file dialogs fall back to the Desktop folder when the one they remember is gone, and stop
# on a message box when that is missing too: the run gets a Desktop of its own.
export XDG_DESKTOP_DIR=$(mktemp -d /tmp/puerta-test-desktop.XXXXXX)
trap '"$here/pg.sh" --stop "$pg"; rm -rf "$pg" "$XDG_DESKTOP_DIR"' EXIT
"$here/pg.sh" "$pg" 5434
"$here/impresora.sh"
cd "$here/.."
xvfb-run -a dotnet test Puerta.slnx "$@"
