#!/usr/bin/env bash
# Запускает временный PostgreSQL на сокете во временной папке, загружает src/database.sql,
# выполняет тесты с PR13_CONNECTION, указывающей на этот сервер, и останавливает сервер.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1; then
    apt-get update -qq && apt-get install -y -qq postgresql >/dev/null
fi
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
DIR=$(mktemp -d)
AS=()
if [ "$(id -u)" = 0 ]; then
    chown postgres "$DIR"
    AS=(runuser -u postgres --)
fi

"${AS[@]}" "$BIN/initdb" -D "$DIR/data" -U postgres -A trust >/dev/null
"${AS[@]}" "$BIN/pg_ctl" -D "$DIR/data" -l "$DIR/log" -o "-k $DIR -c listen_addresses=''" -w start >/dev/null
trap '"${AS[@]}" "$BIN/pg_ctl" -D "$DIR/data" -m fast -w stop >/dev/null; rm -rf "$DIR"' EXIT

PGOPTIONS="-c client_min_messages=warning" psql -h "$DIR" -U postgres -d postgres -q -v ON_ERROR_STOP=1 -f src/database.sql
export PR13_CONNECTION="Host=$DIR;Database=postgres;Username=postgres"
dotnet test tests
