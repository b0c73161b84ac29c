#!/bin/bash
# Serves the site at http://127.0.0.1:8080/ until it is stopped.
set -e
cd "$(dirname "$0")"
dpkg -s mono-complete mono-fastcgi-server4 nginx postgresql >/dev/null 2>&1 || {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx postgresql
}
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster -o "-c listen_addresses=127.0.0.1" 15 main start
timeout 60 sh -c 'until pg_isready -q -h 127.0.0.1; do sleep 1; done'
sql() { su postgres -c "psql -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='ead_final'")" ] || sql "CREATE ROLE ead_final LOGIN PASSWORD 'ead_final'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname='databasemdf'")" ] || sql "CREATE DATABASE databasemdf OWNER ead_final"
PGPASSWORD=ead_final psql -q -h 127.0.0.1 -U ead_final -d databasemdf -f schema.sql
dotnet build src
mkdir -p tmp
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 & fcgi=$!
nginx -p "$PWD/" -c nginx.conf & web=$!
trap 'kill $fcgi $web' EXIT
wait
