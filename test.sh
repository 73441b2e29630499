#!/usr/bin/env bash
# Builds the solution and runs all tests under Mono, against the local PostgreSQL test database
# (started, and created with its schema, when missing).
set -euo pipefail
cd "$(dirname "$0")"
db/prepare-database.sh syvarex_test
log="$(mktemp)"
trap 'rm -f "$log"' EXIT
dotnet test SyvaRex.slnx | tee "$log"
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/tests: \2 passed, \1 failed/p' "$log"
