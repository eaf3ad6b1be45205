#!/usr/bin/env bash
# Stand-in database: starts MariaDB (Debian's mariadb-server) in its own data folder on 127.0.0.1, in
# place of the SQL Server that the product runs on, then (re)creates the databases hdb (the product's),
# k3, k32 (the K3 package's two accounts), a3, if_db, xf freshly and loads stubs/sql/*.sql, then db/*.sql,
# in name order. Settings: HDB_DATA (data folder, default /tmp/hdb-data), HDB_PORT (default 3307).
# If the server already runs there, only the databases are reloaded. User hdb, password hdb.
set -euo pipefail

DATA="${HDB_DATA:-/tmp/hdb-data}"
PORT="${HDB_PORT:-3307}"
SOCK="$DATA/mysqld.sock"
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(dirname "$HERE")"
MARIADBD="$(command -v mariadbd || command -v mysqld || ls /usr/sbin/mariadbd /usr/sbin/mysqld 2>/dev/null | head -1)"
ROOTSQL=(mysql --no-defaults --socket="$SOCK" -uroot --default-character-set=utf8mb4)

ping_db() { mysqladmin --no-defaults --socket="$SOCK" -uroot ping >/dev/null 2>&1; }

if ! ping_db; then
    [ -n "$MARIADBD" ] || { echo "start-db: mariadbd not found (apt-get install mariadb-server)" >&2; exit 1; }
    mkdir -p "$DATA"
    if [ ! -d "$DATA/mysql" ]; then
        echo "start-db: initialising $DATA"
        mariadb-install-db --no-defaults --user=root --datadir="$DATA" --skip-test-db \
            --auth-root-authentication-method=socket >"$DATA/install.log" 2>&1 \
            || { cat "$DATA/install.log" >&2; exit 1; }
    fi
    echo "start-db: starting MariaDB on 127.0.0.1:$PORT"
    setsid nohup "$MARIADBD" --no-defaults --user=root --datadir="$DATA" --socket="$SOCK" \
        --port="$PORT" --bind-address=127.0.0.1 --skip-name-resolve \
        --pid-file="$DATA/mariadbd.pid" --log-error="$DATA/error.log" \
        --lower-case-table-names=1 --sql-mode='' \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        </dev/null >/dev/null 2>&1 &
    PID=$!
    for _ in $(seq 1 60); do
        ping_db && break
        kill -0 "$PID" 2>/dev/null || { echo "start-db: MariaDB stopped:" >&2; tail -20 "$DATA/error.log" >&2; exit 1; }
        sleep 1
    done
    ping_db || { echo "start-db: MariaDB does not answer:" >&2; tail -20 "$DATA/error.log" >&2; exit 1; }
fi

"${ROOTSQL[@]}" <<'SQL'
CREATE USER IF NOT EXISTS 'hdb'@'127.0.0.1' IDENTIFIED BY 'hdb';
CREATE USER IF NOT EXISTS 'hdb'@'localhost' IDENTIFIED BY 'hdb';
ALTER USER 'hdb'@'127.0.0.1' IDENTIFIED BY 'hdb';
ALTER USER 'hdb'@'localhost' IDENTIFIED BY 'hdb';
GRANT ALL PRIVILEGES ON *.* TO 'hdb'@'127.0.0.1' WITH GRANT OPTION;
GRANT ALL PRIVILEGES ON *.* TO 'hdb'@'localhost' WITH GRANT OPTION;
DROP DATABASE IF EXISTS hdb;   CREATE DATABASE hdb;
DROP DATABASE IF EXISTS k3;    CREATE DATABASE k3;
DROP DATABASE IF EXISTS k32;   CREATE DATABASE k32;
DROP DATABASE IF EXISTS a3;    CREATE DATABASE a3;
DROP DATABASE IF EXISTS if_db; CREATE DATABASE if_db;
DROP DATABASE IF EXISTS xf;    CREATE DATABASE xf;
SQL

shopt -s nullglob
export LC_ALL=C   # name order
for f in "$ROOT"/stubs/sql/*.sql "$ROOT"/db/*.sql; do
    echo "start-db: loading ${f#$ROOT/}"
    "${ROOTSQL[@]}" hdb <"$f" || { echo "start-db: failed in ${f#$ROOT/}" >&2; exit 1; }
done
echo "start-db: ready on 127.0.0.1:$PORT (user hdb, password hdb)"
