#!/usr/bin/env bash
# Stand-in database: stops the MariaDB that start-db.sh started (in place of SQL Server).
exec mysqladmin --no-defaults --socket="${HDB_DATA:-/tmp/hdb-data}/mysqld.sock" -uroot shutdown
