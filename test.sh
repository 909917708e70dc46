#!/usr/bin/env bash
# Builds everything and runs all tests; starts the SQL Server stand-in (stubs/sqlserver) first.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/sqlserver/start.sh
dotnet build Backend.sln
dotnet test Backend.sln --no-build
