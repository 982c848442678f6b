#!/usr/bin/env bash
# Installs what IDM needs (Debian packages, npm packages, NuGet packages) and builds the solution.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete mono-fastcgi-server4 nginx mariadb-server slapd ldap-utils curl"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi
npm ci --no-audit --no-fund
dotnet build IDM.slnx -nologo -v q
