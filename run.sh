#!/usr/bin/env bash
# Builds if needed, starts the stand-in pipette on a pseudo-terminal and starts Gartatec.exe under Mono.
# Arguments after -- go to Gartatec.exe, e.g. ./run.sh -- --set-update-url http://127.0.0.1:8090/
set -eu
cd "$(dirname "$0")"
exe=007_Gartatec/bin/Debug/net48/Gartatec.exe
if [ ! -f 007_Gartatec/Gartatec.csproj ] || ! grep -q Gartatec.csproj Gartatec.sln; then
    echo "Gartatec.exe is not built yet: 007_Gartatec is not part of the solution's build." >&2
    exit 1
fi
[ -f "$exe" ] || dotnet build Gartatec.sln -nologo -v q -clp:ErrorsOnly
exec mono "$exe" "$@"
