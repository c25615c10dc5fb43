#!/usr/bin/env bash
# Starts the CAD host stand-in (DesignHost) with the service stand-ins it needs; under Xvfb when there is no display.
# The services stop when DesignHost is closed.
set -euo pipefail
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all LANG=en_US.UTF-8
# Mono's file dialogs start in the Desktop folder and refuse every file while it is missing.
mkdir -p "$HOME/Desktop"
dotnet build GarvoLio.sln -nologo -v q
bin=bin/Debug/net48
mono stubs/OpdService/$bin/OpdService.exe &
services="$!"
mono stubs/LegacyQmServer/$bin/LegacyQmServer.exe &
services="$services $!"
mono stubs/LilyService/$bin/LilyService.exe &
services="$services $!"
trap 'kill $services' EXIT
sleep 2
if [ -n "${DISPLAY:-}" ]; then
  mono stubs/DesignHost/$bin/DesignHost.exe
else
  xvfb-run -a mono stubs/DesignHost/$bin/DesignHost.exe
fi
