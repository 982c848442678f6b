#!/usr/bin/env bash
# Starts IDM on http://127.0.0.1:8080 from a built tree: MariaDB with a fresh database `dbo` loaded from
# Database/IDM.sql, OpenLDAP (stubs/slapd) standing in for Active Directory on 127.0.0.1:3890,
# fastcgi-mono-server4 serving IDM_app behind nginx. It can be run again: it starts everything afresh.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
run="$root/.run"
mkdir -p "$run/tmp"

# Stops what an earlier start.sh started, by the process id it kept in .run/NAME.pid
stop() {
    local pid
    pid=$(cat "$run/$1.pid" 2>/dev/null) || return 0
    kill "$pid" 2>/dev/null || true
    for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    rm -f "$run/$1.pid"
}

# MariaDB (SQL Server's stand-in)
service mariadb start > /dev/null 2>&1 < /dev/null
for i in $(seq 60); do mariadb -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
mariadb -e "DROP DATABASE IF EXISTS dbo; CREATE DATABASE dbo CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'idm'@'localhost' IDENTIFIED BY 'idm'; CREATE USER IF NOT EXISTS 'idm'@'127.0.0.1' IDENTIFIED BY 'idm';
    GRANT ALL ON dbo.* TO 'idm'@'localhost'; GRANT ALL ON dbo.* TO 'idm'@'127.0.0.1';"
mariadb dbo < "$root/Database/IDM.sql"

# OpenLDAP (Active Directory's stand-in), on the host and port that Web.config's ServerName names
ldap="ldap://$(sed -n 's/.*key="ServerName" value="\([^"]*\)".*/\1/p' "$root/IDM_app/Web.config")"
stop slapd
rm -rf "$run/ldap" && mkdir -p "$run/ldap"
sed -e "s|@RUN@|$run|g" -e "s|@STUBS@|$root/stubs/slapd|g" "$root/stubs/slapd/slapd.conf" > "$run/slapd.conf"
slapd -f "$run/slapd.conf" -h "$ldap/"
for i in $(seq 30); do ldapsearch -x -H "$ldap" -b '' -s base >/dev/null 2>&1 && break; sleep 1; done
ldapadd -x -H "$ldap" -D cn=admin,dc=company,dc=local -w secret -f "$root/stubs/slapd/base.ldif" >/dev/null

# The web application (IIS's stand-in: fastcgi-mono-server4 behind nginx)
stop fastcgi
stop nginx
mkdir -p "$root/IDM_app/App_Data/Mail"
(cd "$root/IDM_app" && exec fastcgi-mono-server4 --applications=/:"$root/IDM_app" \
    --socket=tcp:127.0.0.1:9000) > "$run/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$run/fastcgi.pid"
nginx -p "$run/" -c "$root/conf/nginx.conf"
for i in $(seq 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/Home/Login || true)
    [ "$code" = 200 ] && echo "IDM is up on http://127.0.0.1:8080" && exit 0
    sleep 1
done
echo "IDM did not start: see .run/fastcgi.log" >&2
exit 1
