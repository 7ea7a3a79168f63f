#!/bin/bash
# Starts PostgreSQL 15 and makes the databases of web/Web.config (renvoza, and ems for the EMS stand-in) when
# they are missing, loading db/. With --fresh both are made anew.
set -e
cd "$(dirname "$0")"
pg_ctlcluster 15 main start >/dev/null 2>&1 || pg_ctlcluster 15 main status >/dev/null
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
psql_() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
psql_ "-tAc \"SELECT 1 FROM pg_roles WHERE rolname='renvoza'\"" | grep -q 1 ||
    psql_ "-c \"CREATE ROLE renvoza LOGIN PASSWORD 'renvoza'\""
for db in renvoza ems; do
    [ "$1" = --fresh ] && psql_ "-c 'DROP DATABASE IF EXISTS $db WITH (FORCE)'"
    if ! psql_ "-tAc \"SELECT 1 FROM pg_database WHERE datname='$db'\"" | grep -q 1; then
        psql_ "-c 'CREATE DATABASE $db OWNER renvoza'"
        if [ $db = renvoza ]; then files="schema.sql data.sql"; else files="ems.sql"; fi
        for f in $files; do
            if [ -f $f ]; then PGPASSWORD=renvoza psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U renvoza -d $db -f $f; fi
        done
    fi
done
