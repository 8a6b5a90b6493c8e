#!/usr/bin/env bash
# Stand-in for an SDI-12 sensor (a device, not rebuilt): puts the stand-in program for MODEL on a
# pseudo-terminal linked at PORT (default /dev/ttyUSB9), where Mono's SerialPort finds it, and
# stays in the foreground until killed. The program that opens PORT needs stubs/ptyshim.so preloaded.
# Usage: stubs/sensor.sh MODEL [PORT]
set -e
here=$(cd "$(dirname "$0")" && pwd)
model=${1:?usage: sensor.sh MODEL [PORT]}
port=${2:-/dev/ttyUSB9}
[ -f "$here/ptyshim.so" ] || gcc -shared -fPIC -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl
exe=$(ls -t "$here"/SensorStandIn/bin/{Release,Debug}/net48/SensorStandIn.exe 2>/dev/null | head -1)
if [ -z "$exe" ]; then
    dotnet build "$here/SensorStandIn/SensorStandIn.csproj" -c Release -v q >/dev/null
    exe="$here/SensorStandIn/bin/Release/net48/SensorStandIn.exe"
fi
# The stand-in keeps its settings in memory while socat runs; should socat end, start it again.
trap 'kill $pid 2>/dev/null; exit 0' TERM INT
while true; do
    socat pty,raw,echo=0,link="$port" EXEC:"mono $exe $model" &
    pid=$!
    wait $pid || true
done
