#!/usr/bin/env bash
# Starts the job database (PostgreSQL 15) on 127.0.0.1:54329 with a data folder of its own, and on the
# first start creates the database seltevan with db/schema.sql and db/sample.sql. Does nothing more when
# it is already running.
set -euo pipefail
cd "$(dirname "$0")"
BIN=/usr/lib/postgresql/15/bin
DATA=${SELTEVAN_PGDATA:-/tmp/seltevan-pgdata}
PORT=54329
# initdb and the server refuse root: run them as postgres.
as_server() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if as_server "$BIN/pg_ctl" status -D "$DATA" >/dev/null 2>&1; then
    exit 0
fi
if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"
    [ "$(id -u)" = 0 ] && chown postgres "$DATA"
    as_server "$BIN/initdb" -D "$DATA" -U postgres --auth=trust >/dev/null
    FRESH=1
fi
as_server "$BIN/pg_ctl" start -D "$DATA" -l "$DATA/server.log" -w -o "-h 127.0.0.1 -p $PORT -k /tmp"
if [ -n "${FRESH:-}" ]; then
    createdb -h 127.0.0.1 -p $PORT -U postgres seltevan
    psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $PORT -U postgres -d seltevan -f schema.sql -f sample.sql
fi
