#!/usr/bin/env bash
# Starts the local PostgreSQL cluster and creates the role, the database named by $1 and its
# schema when they are missing. Connection settings: role syvarex, password syvarex, 127.0.0.1.
set -euo pipefail
database="${1:?database name}"
here="$(cd "$(dirname "$0")" && pwd)"
cluster="$(pg_lsclusters --no-header | awk 'NR==1 {print $1" "$2}')"
[ -n "$cluster" ] || { echo "no PostgreSQL cluster found" >&2; exit 1; }
pg_lsclusters --no-header | awk 'NR==1 {print $4}' | grep -q online || pg_ctlcluster $cluster start
as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }
for i in $(seq 1 30); do as_postgres "-c 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
[ "$(as_postgres "-c \"select 1 from pg_roles where rolname = 'syvarex'\"")" = 1 ] ||
  as_postgres "-c \"create role syvarex login password 'syvarex'\""
[ "$(as_postgres "-c \"select 1 from pg_database where datname = '$database'\"")" = 1 ] ||
  as_postgres "-c 'create database $database owner syvarex'"
if [ "$(PGPASSWORD=syvarex psql -h 127.0.0.1 -U syvarex -d "$database" -qtA -c "select to_regclass('systemobjects') is not null")" != t ]; then
  PGPASSWORD=syvarex psql -h 127.0.0.1 -U syvarex -d "$database" -v ON_ERROR_STOP=1 -q -f "$here/schema.sql"
fi
