#!/usr/bin/env bash
# Builds everything and runs all tests; starts the SQL Server stand-in first when it is there.
set -euo pipefail
cd "$(dirname "$0")"
if [ -f stubs/sqlserver/start.sh ]; then bash stubs/sqlserver/start.sh; fi
dotnet build Backend.sln
dotnet test Backend.sln --no-build
