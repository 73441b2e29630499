#!/usr/bin/env bash
# Prepares the local PostgreSQL database syvarex when missing, builds and starts the server.
set -euo pipefail
cd "$(dirname "$0")"
db/prepare-database.sh syvarex
dotnet build SyvaRex.Server.DummyStartApplication/SyvaRex.Server.DummyStartApplication.csproj -nologo -v q
exec mono SyvaRex.Server.DummyStartApplication/bin/Debug/net48/SyvaRex.Server.DummyStartApplication.exe
