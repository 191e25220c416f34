#!/bin/bash
# Builds the solution and runs every test. Starts the MariaDB server the MySQL tests use
# (127.0.0.1:3306) when it is not running, and makes their database and user. Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! mysqladmin ping >/dev/null 2>&1; then
    [ -d /var/lib/mysql/mysql ] || mysql_install_db --user=mysql >/dev/null
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    (mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 &)
    for i in $(seq 1 60); do
        mysqladmin ping >/dev/null 2>&1 && break
        sleep 1
    done
    mysqladmin ping
fi

# the connection string is MySqlLinkStr in tests/Program.Tests/App.config
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS sycms_test CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'sycms'@'localhost' IDENTIFIED BY 'sycms';
CREATE USER IF NOT EXISTS 'sycms'@'%' IDENTIFIED BY 'sycms';
GRANT ALL ON sycms_test.* TO 'sycms'@'localhost';
GRANT ALL ON sycms_test.* TO 'sycms'@'%';
SQL

dotnet test Program.sln
