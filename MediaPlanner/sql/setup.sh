#!/bin/sh
# Starts PostgreSQL, creates the planner's role and the databases named as arguments, and loads
# every sql/NN_*.sql into each of them in name order (each file is idempotent). With --fresh
# the databases are dropped first. Run as root.
set -e
cd "$(dirname "$0")"
pg_ctlcluster 15 main start >/dev/null 2>&1 || pg_ctlcluster 15 main status >/dev/null
su_psql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
fresh=
if [ "$1" = --fresh ]; then fresh=1; shift; fi
[ "$(su_psql -c "SELECT 1 FROM pg_roles WHERE rolname = 'mediaplanner'")" = 1 ] ||
    su_psql -c "CREATE ROLE mediaplanner LOGIN PASSWORD 'mediaplanner'"
for db in "$@"; do
    [ -z "$fresh" ] || echo 'DROP DATABASE IF EXISTS :"db"' | su_psql -v db="$db"
    [ "$(echo "SELECT 1 FROM pg_database WHERE datname = :'db'" | su_psql -v db="$db")" = 1 ] ||
        echo 'CREATE DATABASE :"db" OWNER mediaplanner' | su_psql -v db="$db"
    for f in [0-9][0-9]_*.sql; do
        PGPASSWORD=mediaplanner PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U mediaplanner -d "$db" -v ON_ERROR_STOP=1 -q -f "$f" >/dev/null
    done
done
