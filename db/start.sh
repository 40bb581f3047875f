#!/usr/bin/env bash
# Starts the program's local PostgreSQL on localhost:5433 (the port in src/App.config) and, the
# first time, creates the databases "restaurant" (the program's) and "restaurant_test" (the tests')
# and loads db/restaurant.sql into each.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=5433
data=/tmp/restaurant-pgdata
PATH="$PATH:$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | tail -n 1)"
as=()
if [ "$(id -u)" = 0 ]; then as=(runuser -u postgres --); fi

if [ ! -f "$data/PG_VERSION" ]; then
    mkdir -p "$data"
    if [ "$(id -u)" = 0 ]; then chown postgres "$data"; fi
    "${as[@]}" initdb -D "$data" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >/dev/null
fi
# A server stopped without cleaning up leaves its lock files behind, and the process number in them
# may belong to another process by now: only a server that answers on the port counts as running.
if ! pg_isready -q -h localhost -p "$port"; then
    rm -f "$data/postmaster.pid" "$data"/.s.PGSQL.*.lock
    "${as[@]}" pg_ctl -D "$data" -l "$data/server.log" -w \
        -o "-p $port -k $data -c listen_addresses=localhost" start >/dev/null
fi
psql=(psql -h localhost -p "$port" -U postgres -v ON_ERROR_STOP=1 -q)
for db in restaurant restaurant_test; do
    if [ -z "$("${psql[@]}" -tAc "SELECT 1 FROM pg_database WHERE datname = '$db'")" ]; then
        "${psql[@]}" -c "CREATE DATABASE $db"
        "${psql[@]}" -d "$db" -f "$here/restaurant.sql"
    fi
done
echo "PostgreSQL is up on localhost:$port, databases restaurant and restaurant_test"
