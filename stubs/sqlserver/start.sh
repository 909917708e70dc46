#!/usr/bin/env bash
# Stand-in for SQL Server: starts MariaDB (sql_mode=MSSQL) on its own loopback port with a data folder under ${TMPDIR:-/tmp},
# registers Debian's MariaDB ODBC driver as "SQL Server", starts the T-SQL proxy (proxy/) on the driver's default port and
# creates the login and the databases named in settings.ini, then the tables (tables/, from 002's table definitions).
# Does nothing when it is already up.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
setting() { sed -n "s/^$1=//p" "$here/settings.ini"; }
host=$(setting Host); port=$(setting Port); dbport=$(setting MariaDbPort)
user=$(setting User); password=$(setting Password)
state="${TMPDIR:-/tmp}/qualaro-sqlserver"
socket="$state/mariadb.sock"
listening() { (exec 3<>"/dev/tcp/$host/$1") 2>/dev/null; }
wait_for() { for _ in $(seq 120); do listening "$1" && return 0; sleep 0.5; done; echo "nothing listens on $host:$1, see $state/*.log" >&2; return 1; }

if listening "$dbport" && listening "$port" && odbcinst -q -d -n "SQL Server" >/dev/null 2>&1; then exit 0; fi
mkdir -p "$state"

if ! odbcinst -q -d -n "SQL Server" >/dev/null 2>&1; then
  printf '[SQL Server]\nDescription=Stand-in for SQL Server: MariaDB Connector/ODBC\nDriver=libmaodbc.so\n' > "$state/odbcinst.ini"
  odbcinst -i -d -f "$state/odbcinst.ini" >/dev/null
fi

if ! listening "$dbport"; then
  if [ ! -d "$state/data/mysql" ]; then
    mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$state/data" --auth-root-authentication-method=socket >"$state/install.log" 2>&1
  fi
  setsid nohup /usr/sbin/mariadbd --no-defaults --user="$(id -un)" --datadir="$state/data" --port="$dbport" --bind-address=127.0.0.1 \
    --socket="$socket" --pid-file="$state/mariadb.pid" --log-error="$state/mariadb.log" --skip-ssl \
    --sql-mode=MSSQL --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    </dev/null >/dev/null 2>&1 &
  wait_for "$dbport"
fi

databases=""
for name in SapDatabase QualaroDatabase TestDatabase CommonDatabase; do
  databases="$databases CREATE DATABASE IF NOT EXISTS \`$(setting $name)\`;"
done
mariadb --no-defaults --socket="$socket" -uroot <<SQL
DELETE FROM mysql.global_priv WHERE User = '';
FLUSH PRIVILEGES;
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$password';
CREATE USER IF NOT EXISTS '$user'@'%' IDENTIFIED BY '$password';
GRANT ALL ON *.* TO '$user'@'localhost';
GRANT ALL ON *.* TO '$user'@'%';
$databases
SQL

if ! listening "$port"; then
  dotnet build "$here/proxy/SqlServerProxy.csproj" -nologo -v q -o "$state/proxy" >"$state/build.log" || { cat "$state/build.log" >&2; exit 1; }
  setsid nohup dotnet "$state/proxy/SqlServerProxy.dll" "$host" "$port" "$dbport" </dev/null >"$state/proxy.log" 2>&1 &
  wait_for "$port"
fi

dotnet build "$here/tables/SqlServerTables.csproj" -nologo -v q -o "$state/tables" >"$state/tables-build.log" || { cat "$state/tables-build.log" >&2; exit 1; }
dotnet "$state/tables/SqlServerTables.dll" "$here/settings.ini" >"$state/tables.log"
