#!/bin/sh
# start-line.sh – starts the STAND-IN serial line and the simulated transmitter (not part of the product).
#
# No transmitter is here: a socat pty pair stands in for the serial cable, and
# stubs/TransmitterSimulator (mono) answers on the simulator's end. The program's end is
# printed on stdout; point the program's port at it and start the program with
#   LD_PRELOAD=<repo>/stubs/libioctl_preload.so
# (Mono's SerialPort.Open needs it on a pty). This script builds that library with gcc and the
# simulator with dotnet if they are missing.
#
# Usage: stubs/start-line.sh [v=<m/s>] [t=<°C>] [p=<bar>] [rho=<kg/m³>]   (values for the simulator)
# Environment: ZALVEVEX_TTY_PROG (default /tmp/zalvevex-tty-prog), ZALVEVEX_TTY_SIM (default /tmp/zalvevex-tty-sim)
# Stop:   kill $(cat /tmp/zalvevex-tty-prog.pids)   (process ids of socat and the simulator; the
#         script also ends a line it started before with the same links)
# Log:    /tmp/zalvevex-tty-prog.log
set -e
cd "$(dirname "$0")/.."
ROOT=$(pwd)
PROG=${ZALVEVEX_TTY_PROG:-/tmp/zalvevex-tty-prog}
SIM=${ZALVEVEX_TTY_SIM:-/tmp/zalvevex-tty-sim}
LIB=$ROOT/stubs/libioctl_preload.so
EXE=$ROOT/stubs/TransmitterSimulator/bin/Debug/net48/TransmitterSimulator.exe

[ -f "$LIB" ] || gcc -shared -fPIC -o "$LIB" stubs/ioctl_preload.c -ldl
[ -f "$EXE" ] || dotnet build stubs/TransmitterSimulator/TransmitterSimulator.csproj -nologo -v q >&2

# a line started earlier with the same links
if [ -f "$PROG.pids" ]; then
	for pid in $(cat "$PROG.pids"); do
		case "$(ps -p "$pid" -o comm= 2>/dev/null)" in socat|mono*) kill "$pid" ;; esac
	done
	rm -f "$PROG.pids"
	sleep 0.5
fi

: > "$PROG.log"
setsid socat -d -d "pty,raw,echo=0,link=$PROG" "pty,raw,echo=0,link=$SIM" >> "$PROG.log" 2>&1 &
SOCAT=$!
i=0
while [ ! -e "$PROG" ] || [ ! -e "$SIM" ]; do
	i=$((i + 1)); [ $i -le 50 ] || { cat "$PROG.log" >&2; kill $SOCAT; exit 1; }
	sleep 0.1
done

LD_PRELOAD=$LIB setsid mono "$EXE" "$SIM" "$@" >> "$PROG.log" 2>&1 &
SIMPID=$!
echo "$SOCAT $SIMPID" > "$PROG.pids"
i=0
until grep -q "^TransmitterSimulator an" "$PROG.log"; do
	i=$((i + 1))
	if [ $i -gt 100 ] || ! kill -0 $SIMPID 2>/dev/null; then
		cat "$PROG.log" >&2; kill $SOCAT $SIMPID 2>/dev/null || true; rm -f "$PROG.pids"; exit 1
	fi
	sleep 0.1
done
echo "$PROG"
