#!/usr/bin/env bash
# Starts QuataVan against the sensor stand-in on a pty pair: ./start.sh [v1|v2]
# Ends the stand-in, socat and any Xvfb it started when the program exits.
set -eu
cd "$(dirname "$0")"
protocol=${1:-v1}
app=/tmp/qv-app
sensor=/tmp/qv-sensor

dotnet build -v q src/QuataVan.csproj
dotnet build -v q stubs/SensorStandIn/SensorStandIn.csproj
gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl

pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
socat pty,raw,echo=0,link=$app pty,raw,echo=0,link=$sensor & pids+=($!)
sleep 1
mono stubs/SensorStandIn/bin/Debug/net48/SensorStandIn.exe "$protocol" $sensor & pids+=($!)
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1024x768x24 & pids+=($!)
    export DISPLAY=:99
fi

echo "The $protocol sensor stand-in is on $app: type that name into Tools > Serial Port > Configure..."
LD_PRELOAD=$PWD/stubs/ptyshim/ptyshim.so mono src/bin/Debug/net48/QuataVan.exe
