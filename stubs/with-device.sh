#!/usr/bin/env bash
# Runs a command against the device stand-in (device.py): builds the pty helper (ptyserial.c), starts the
# stand-in on the first free /dev/ttyUSB* name, exported as DALLEVIA_PORT (its process id as DALLEVIA_DEVICE_PID),
# runs the command with the helper preloaded, then stops the stand-in. Usage: bash stubs/with-device.sh COMMAND...
set -u
here=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -O2 -o "$here/ptyserial.so" "$here/ptyserial.c" -ldl || exit 1
n=0
while [ -e /dev/ttyUSB$n ] || [ -L /dev/ttyUSB$n ]; do n=$((n + 1)); done
export DALLEVIA_PORT=/dev/ttyUSB$n
python3 "$here/device.py" "$DALLEVIA_PORT" "$here/bus.json" &
device=$!
export DALLEVIA_DEVICE_PID=$device
for i in $(seq 50); do [ -L "$DALLEVIA_PORT" ] && break; sleep 0.1; done
echo "Urządzenie (stand-in) na porcie $DALLEVIA_PORT"
LD_PRELOAD="$here/ptyserial.so" "$@"
status=$?
kill $device
wait $device 2>/dev/null
exit $status
