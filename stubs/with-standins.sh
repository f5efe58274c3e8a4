#!/usr/bin/env bash
# Builds the solution, starts the stand-ins in stubs/ (each on 127.0.0.1) unless they already run,
# sets the environment they and the program need, then runs the given command.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
export MONO_IOMAP=all
export TZDIR="$root/stubs/zoneinfo"
export UPLOAD_SERVICE_STATE=${UPLOAD_SERVICE_STATE:-/tmp/weldanor-stubs/upload-service.json}
mkdir -p /tmp/weldanor-stubs

dotnet build WeldaNor.slnx -v q -nologo > /tmp/weldanor-stubs/build.log 2>&1 || { cat /tmp/weldanor-stubs/build.log; exit 1; }

# The maker's upload service.
if ! curl -s -o /dev/null http://127.0.0.1:8733/DMUploadService; then
    nohup mono stubs/UploadService/bin/Debug/UploadServiceStandIn.exe > /tmp/weldanor-stubs/upload-service.log 2>&1 &
    echo $! > /tmp/weldanor-stubs/upload-service.pid
    for i in $(seq 1 30); do curl -s -o /dev/null http://127.0.0.1:8733/DMUploadService && break; sleep 1; done
fi

# The address-check page that registration reads.
if ! curl -s -o /dev/null http://127.0.0.1:8734/; then
    nohup python3 stubs/CheckIP/checkip.py > /tmp/weldanor-stubs/checkip.log 2>&1 &
    for i in $(seq 1 30); do curl -s -o /dev/null http://127.0.0.1:8734/ && break; sleep 1; done
fi

# The update location: publishes the built version unless a test or the user published another.
mkdir -p /tmp/weldanor-stubs/update
cp stubs/UpdateLocation/bin/Debug/DMUploadSetup.exe /tmp/weldanor-stubs/update/
[ -f /tmp/weldanor-stubs/update/update.xml ] || echo "<update><version>$(sed -n 's:.*<Version>\(.*\)</Version>.*:\1:p' Directory.Build.props).0</version><package>DMUploadSetup.exe</package></update>" > /tmp/weldanor-stubs/update/update.xml

# MariaDB: the log database.
if ! mysqladmin ping -s > /dev/null 2>&1; then
    (service mariadb start || (nohup mysqld_safe > /tmp/weldanor-stubs/mariadb.log 2>&1 &)) > /dev/null 2>&1
    for i in $(seq 1 30); do mysqladmin ping -s > /dev/null 2>&1 && break; sleep 1; done
fi
mysql < stubs/LogDatabase/schema.sql
# Open Dental's practice database.
mysql < stubs/OpenDental/demo.sql

# PostgreSQL on port 6597: Dentrix's c-treeACE database, reached through the ODBC data source in
# stubs/Dentrix/odbc.ini, and Eaglesoft's SQL Anywhere database.
pgversion=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | grep -q "^$pgversion weldanor "; then
    pg_createcluster "$pgversion" weldanor -p 6597 > /dev/null
    echo "listen_addresses = '127.0.0.1'" > "/etc/postgresql/$pgversion/weldanor/conf.d/listen.conf"
fi
pg_ctlcluster "$pgversion" weldanor status > /dev/null 2>&1 || pg_ctlcluster "$pgversion" weldanor start
runuser -u postgres -- psql -q -p 6597 -v ON_ERROR_STOP=1 < stubs/Dentrix/DentrixSQL.sql
runuser -u postgres -- psql -q -p 6597 -v ON_ERROR_STOP=1 < stubs/Eaglesoft/DENTSERV.sql
# The data source's driver: stubs/Dentrix/ctreeodbc.c over PostgreSQL's ODBC driver.
psqlodbc=$(find /usr/lib -name psqlodbcw.so | head -1)
gcc -shared -fPIC -o /tmp/weldanor-stubs/ctreeodbc.so stubs/Dentrix/ctreeodbc.c -Wl,--no-as-needed "$psqlodbc" -Wl,-rpath,"$(dirname "$psqlodbc")"
export ODBCINI="$root/stubs/Dentrix/odbc.ini"
# Dentrix's install folder, as its installer records it.
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_CURRENT_USER\\Software\\Dentrix Dental Systems, Inc.\\Dentrix\\General\", \"EXEPATH\", \"$root/stubs/Dentrix/Install\");"

# A display for the program's windows when none is given.
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:99
    xdpyinfo -display :99 > /dev/null 2>&1 || { nohup Xvfb :99 -screen 0 1024x768x24 > /dev/null 2>&1 & sleep 1; }
fi

exec "$@"
