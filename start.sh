#!/bin/sh
# Startet das Konfigurationsprogramm unter Mono, mit dem simulierten Transmitter aus stubs/ an einer pty-Leitung.
# Die Leitung liegt unter dem Namen des Ports, den das Programm öffnet (Einstellung COM_Port, vorgegeben COM1),
# im Programmordner. Ohne DISPLAY läuft das Fenster in Xvfb. Werte für den Simulator: ./start.sh v=5 t=21.5 p=1.2 rho=1.204
# Ein F/P-Paket geht als /FPP:<Datei> an das Programm: ./start.sh /FPP:ZalveVex/Daten/Beispiel.fpp
set -e
FPP=
for a do
	shift
	case "$a" in
		?[Ff][Pp][Pp]:*) FPP="/FPP:$(realpath -m "${a#?????}")" ;;
		*) set -- "$@" "$a" ;;
	esac
done
cd "$(dirname "$0")"
ROOT=$(pwd)
BIN=$ROOT/ZalveVex/bin/Debug/net48
dotnet build ZalveVex.sln -nologo -v q
ZALVEVEX_TTY_PROG=$BIN/COM1 stubs/start-line.sh "$@" > /dev/null
cd "$BIN"
export LD_PRELOAD="$ROOT/stubs/libioctl_preload.so"
if [ -n "$DISPLAY" ]; then
	exec mono FlowmeterConf.exe ${FPP:+"$FPP"}
else
	exec xvfb-run -a -s "-screen 0 1280x1024x24" mono FlowmeterConf.exe ${FPP:+"$FPP"}
fi
