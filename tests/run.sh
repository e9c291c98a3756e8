#!/usr/bin/env bash
# Sets up the database of example/appsettings.json, builds the example, runs the tests.
set -eu
cd "$(dirname "$0")/.."
command -v pg_ctlcluster >/dev/null || { apt-get update && apt-get install -y postgresql; }
pg_isready -q || { rm -f /var/lib/postgresql/15/main/postmaster.pid /run/postgresql/.s.PGSQL.5432.lock; pg_ctlcluster 15 main start; }
sql() { runuser -u postgres -- psql -qtA -c "$1"; }
[ -n "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'schreiber'")" ] || sql "CREATE ROLE schreiber LOGIN PASSWORD 'schreiber'"
[ -n "$(sql "SELECT 1 FROM pg_database WHERE datname = 'schreiber'")" ] || sql "CREATE DATABASE schreiber OWNER schreiber"
export SCHREIBER_TEST_DB="Host=127.0.0.1;Database=schreiber;Username=schreiber;Password=schreiber"
PGPASSWORD=schreiber psql -q -h 127.0.0.1 -U schreiber -d schreiber -f src/schema.sql
dotnet build example
dotnet test tests
