#!/usr/bin/env bash
# bash run.sh test:  builds the program, the stand-ins and the tests, starts the printer stand-in
#                    and runs the tests under Xvfb.
# bash run.sh start: builds, starts the printer stand-in and the program (under Xvfb where no
#                    display is set); the stand-in stops when the program closes.
# Run as root: the printer stand-in makes a network namespace.
set -euo pipefail
cd "$(dirname "$0")"
case "${1:-}" in test|start) ;; *) echo "usage: bash run.sh test|start" >&2; exit 2 ;; esac
bash stubs/native/build.sh
dotnet build tests/TSP100III_NetworkConfiguration.Tests.csproj -nologo -v q
set -a
. stubs/printer/printer.conf
set +a
export LD_LIBRARY_PATH="$PWD/stubs/native/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" PATH="$PWD/stubs:$PATH"
trap 'bash stubs/printer/printer.sh down' EXIT
bash stubs/printer/printer.sh up
xvfb=()
[ -n "${DISPLAY:-}" ] || xvfb=(xvfb-run -a -s "-screen 0 1024x768x24")

case "$1" in
test)
    runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    LD_PRELOAD="$PWD/stubs/native/bin/libserialshim.so" "${xvfb[@]}" mono "$runner" \
        tests/bin/Debug/net48/TSP100III_NetworkConfiguration.Tests.dll -parallel none -noshadow | tee "$PRINTER_RUN/tests.log" || status=$?
    # The plain closing line: N passed, N failed.
    sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$PRINTER_RUN/tests.log" |
        while read -r total errors failed skipped; do echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed"; done
    exit "${status:-0}"
    ;;
start)
    echo "Printer stand-in: Bluetooth port $PRINTER_PORT; MAC $PRINTER_MAC, free addresses $PRINTER_RANGE (e.g. $PRINTER_ADDRESS)"
    LD_PRELOAD="$PWD/stubs/native/bin/libserialshim.so" "${xvfb[@]}" mono src/bin/Debug/net48/TSP100III_NetworkConfiguration.exe
    ;;
esac
