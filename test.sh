#!/usr/bin/env bash
# Builds the solution, then runs every test under Mono (inside xvfb-run where there is no display).
# The last line is "N passed, N failed"; the exit code is non-zero on a build error or a failed test.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Gartatec.sln -nologo -v q -clp:ErrorsOnly || { echo "build failed"; exit 1; }
# The serial tests talk to the stand-in pipette on a pseudo-terminal, which Mono opens only with the shim.
mkdir -p stubs/pipette/bin
gcc -shared -fPIC -o stubs/pipette/bin/ptyshim.so stubs/pipette/ptyshim.c -ldl || { echo "build failed"; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
tests=tests/Gartatec.Tests/bin/Debug/net48/Gartatec.Tests.dll
run=(timeout 1200 env LD_PRELOAD="$PWD/stubs/pipette/bin/ptyshim.so" mono "$runner" "$tests" -noshadow -parallel none)
[ -z "${DISPLAY:-}" ] && run=(xvfb-run -a "${run[@]}")
out=$(mktemp)
"${run[@]}" 2>&1 | tee "$out"
status=${PIPESTATUS[0]}
total=$(grep -oE 'Total: [0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
failed=$(grep -oE 'Failed: [0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
skipped=$(grep -oE 'Skipped: [0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
errors=$(grep -oE 'Errors: [0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
rm -f "$out"
[ "$total" -gt 0 ] || status=1
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $status
