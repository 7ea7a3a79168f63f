#!/bin/bash
# Installs what is missing, makes the database anew from db/, builds and runs the tests.
set -eo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
pkgs=""
command -v mono >/dev/null || pkgs="$pkgs mono-complete"
/usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null || pkgs="$pkgs python3-pyftpdlib"   # the EMS FTP stand-in
if [ -n "$pkgs" ]; then apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null; fi
bash db/setup.sh --fresh
dotnet test tests/renvoZa.Tests.csproj 2>&1 | grep -v 'warning'
