#!/usr/bin/env bash
# Builds if needed, starts the stand-in pipette on a pseudo-terminal and starts Gartatec.exe under Mono.
# Arguments after -- go to Gartatec.exe, e.g. ./run.sh -- --set-update-url http://127.0.0.1:8090/
# --update-server (first) also serves stubs/update-server, the stand-in download server, on 127.0.0.1:8090.
set -eu
cd "$(dirname "$0")"
exe=$PWD/Gartatec/bin/Debug/net48/Gartatec.exe
[ -f "$exe" ] || dotnet build Gartatec.sln -nologo -v q -clp:ErrorsOnly
server=
if [ "${1:-}" = "--update-server" ]; then
    shift
    python3 -m http.server 8090 --bind 127.0.0.1 --directory stubs/update-server >/dev/null 2>&1 &
    server=$!
fi
[ "${1:-}" = "--" ] && shift

# Mono opens a pseudo-terminal as a serial port only with this shim preloaded.
mkdir -p stubs/pipette/bin
gcc -shared -fPIC -o stubs/pipette/bin/ptyshim.so stubs/pipette/ptyshim.c -ldl

# The stand-in pipette prints its terminal's path; a /dev/ttyUSB<n> link to it is what the program lists.
out=$(mktemp)
mono stubs/pipette/bin/Debug/net48/PipetteStandIn.exe --firmware-id 10 --serial 3000000001 --owner "Lab 1" \
    --volume 300 --channels 8 > "$out" &
standin=$!
n=40
while [ -e /dev/ttyUSB$n ] || [ -L /dev/ttyUSB$n ]; do n=$((n + 1)); done
link=/dev/ttyUSB$n
trap 'kill $standin $server 2>/dev/null; rm -f "$link" "$out"' EXIT
until [ -s "$out" ]; do sleep 0.1; done
ln -s "$(head -1 "$out")" "$link"
echo "stand-in pipette on $link" >&2

# The program reads NLog.config and its folders from where it starts.
run=(env LD_PRELOAD="$PWD/stubs/pipette/bin/ptyshim.so" MONO_IOMAP=all mono "$exe" "$@")
[ -z "${DISPLAY:-}" ] && run=(xvfb-run -a "${run[@]}")
cd "$(dirname "$exe")"
"${run[@]}"
