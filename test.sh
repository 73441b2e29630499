#!/usr/bin/env bash
# Builds the solution and runs all tests under Mono, against the local PostgreSQL test database
# (started, and created with its schema, when missing).
set -euo pipefail
cd "$(dirname "$0")"
db/prepare-database.sh syvarex_test
dotnet test SyvaRex.slnx
