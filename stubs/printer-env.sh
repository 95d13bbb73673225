# Sourced by stubs/start and Tests/run. Builds the two C stand-ins when missing, starts socat and
# the stand-in printer in $PRINTER_RUN unless they run there already, and sets what the program
# needs: PRINTER_PORT (the serial port to give "Add Printer..."), PRINTER_LOG, PTYSHIM (for
# LD_PRELOAD), LD_LIBRARY_PATH (libshell32.so) and MONO_REGISTRY_PATH (the driver's record).
STUBS=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
: "${PRINTER_RUN:=$STUBS/run}"
mkdir -p "$PRINTER_RUN"
[ -f "$STUBS/ptyshim.so" ] || gcc -shared -fPIC -o "$STUBS/ptyshim.so" "$STUBS/ptyshim.c" -ldl
[ -f "$STUBS/libshell32.so" ] || gcc -shared -fPIC -o "$STUBS/libshell32.so" "$STUBS/shell32.c"
if ! kill -0 "$(cat "$PRINTER_RUN/printer.pid" 2>/dev/null)" 2>/dev/null; then
    rm -f "$PRINTER_RUN/com" "$PRINTER_RUN/printer"
    socat pty,raw,echo=0,link="$PRINTER_RUN/printer" pty,raw,echo=0,link="$PRINTER_RUN/com" &
    echo $! > "$PRINTER_RUN/socat.pid"
    for i in $(seq 50); do [ -e "$PRINTER_RUN/printer" ] && [ -e "$PRINTER_RUN/com" ] && break; sleep 0.1; done
    python3 "$STUBS/printer.py" "$PRINTER_RUN/printer" "$PRINTER_RUN/printer.log" &
    echo $! > "$PRINTER_RUN/printer.pid"
fi
export PRINTER_PORT="$PRINTER_RUN/com" PRINTER_LOG="$PRINTER_RUN/printer.log" PTYSHIM="$STUBS/ptyshim.so"
export LD_LIBRARY_PATH="$STUBS${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_REGISTRY_PATH="$STUBS/registry"
