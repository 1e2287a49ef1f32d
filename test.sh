#!/usr/bin/env bash
# Builds every project (the add-ins, SoltaDex, the stand-ins in stubs/, the tests) and runs the
# tests with Mono under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj
dotnet build stubs/RevitHost/RevitHost.csproj
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/Tests.dll -noappdomain
