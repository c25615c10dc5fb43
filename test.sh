#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all LANG=en_US.UTF-8
dotnet build GarvoLio.sln -c Debug -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/GarvoLio.Tests/bin/Debug/net48/GarvoLio.Tests.dll -parallel none "$@"
