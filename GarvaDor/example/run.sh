#!/usr/bin/env bash
# Runs the GarvaDor example against the GARVANEX issue service stand-in: starts the stand-in
# (port from its GarvanexIssueService.exe.config, issues kept in its data/issues.xml), runs the
# example with its cache in GarvaDor/example/bin/cache, then stops the stand-in.
set -eu
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all LANG=en_US.UTF-8
dotnet build GarvaDor/example/GarvaDorExample.csproj -nologo -v q
dotnet build stubs/GarvanexIssueService/GarvanexIssueService.csproj -nologo -v q
service=stubs/GarvanexIssueService/bin/Debug/net48/GarvanexIssueService.exe
port=$(sed -n 's/.*key="Port" value="\([0-9]*\)".*/\1/p' "$service.config")
mono "$service" &
pid=$!
trap 'kill $pid' EXIT
sleep 2
xvfb-run -a -s "-noreset -screen 0 1280x1024x24" mono GarvaDor/example/bin/Debug/net48/GarvaDorExample.exe "http://127.0.0.1:$port" "$PWD/GarvaDor/example/bin/cache"
