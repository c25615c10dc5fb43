#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono and Xvfb, one process per test area (tests/GarvoLio.Tests/<Area>),
# as each program runs in a process of its own (log4net, WCF configuration and settings are per process).
# Arguments are passed to xunit.console and run the whole test assembly in one process instead.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all LANG=en_US.UTF-8
# Mono's file dialogs start in the Desktop folder and refuse every file while it is missing.
mkdir -p "$HOME/Desktop"
dotnet build GarvoLio.sln -c Debug -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
dll=tests/GarvoLio.Tests/bin/Debug/net48/GarvoLio.Tests.dll
# Xvfb resets itself when its last client disconnects, and a program that connects during the reset finds no display
# (GDI+'s screen calls fail now and then); -noreset keeps it up.
xvfb=(xvfb-run -a -s "-noreset -screen 0 1280x1024x24")
if [ $# -gt 0 ]; then
  exec "${xvfb[@]}" mono "$runner" "$dll" -parallel none "$@"
fi
results=$(mktemp -d)
failed=0
for area in $(grep -rhoE '^namespace GarvoLio\.Tests\.[A-Za-z]+' tests/GarvoLio.Tests --include=*.cs | awk '{print $2}' | sort -u); do
  echo "== $area"
  # Mono now and then crashes or hangs while it unloads the test domain after the last test; such a run leaves no
  # results, and the area is run once more.
  for try in 1 2; do
    "${xvfb[@]}" timeout 300 mono "$runner" "$dll" -parallel none -namespace "$area" -xml "$results/$area.xml"
    rc=$?
    [ -s "$results/$area.xml" ] && break
  done
  [ $rc -eq 0 ] || failed=1
  [ -s "$results/$area.xml" ] || echo "$area" >> "$results/unfinished"
done
python3 - "$results" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
total = fail = skip = 0
for f in glob.glob(sys.argv[1] + '/*.xml'):
    for a in ET.parse(f).getroot().iter('assembly'):
        total += int(a.get('total')); fail += int(a.get('failed')) + int(a.get('errors', 0)); skip += int(a.get('skipped'))
try:
    for area in open(sys.argv[1] + '/unfinished').read().split():
        print(f'{area}: the runner ended without results'); fail += 1
except OSError:
    pass
print(f'{total - fail - skip} passed, {fail} failed, {skip} skipped')
PY
rm -rf "$results"
exit $failed
