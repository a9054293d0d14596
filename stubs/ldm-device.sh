#!/bin/bash
# Stand-in link to a laser distance module (none is here): a socat pty pair, /dev/ttyUSB9 for the
# program and /tmp/ldm-device for the stand-in device (stubs/LdmDevice, address 1, distance
# 12.3456 m). Runs the given command with the pty fix (stubs/pty) preloaded, then stops them all.
# Usage: stubs/ldm-device.sh COMMAND [ARGS...]
here=$(cd "$(dirname "$0")" && pwd)
out=$here/bin
mkdir -p "$out"
gcc -shared -fPIC -O2 -o "$out/libptyfix.so" "$here/pty/ptyfix.c" -ldl || exit 1
dotnet build "$here/LdmDevice" -o "$out/LdmDevice" > "$out/build.log" || { cat "$out/build.log"; exit 1; }
rm -f /dev/ttyUSB9 /tmp/ldm-device
socat pty,link=/dev/ttyUSB9,raw,echo=0 pty,link=/tmp/ldm-device,raw,echo=0 &
pids=$!
for i in $(seq 50); do [ -e /dev/ttyUSB9 ] && [ -e /tmp/ldm-device ] && break; sleep 0.1; done
# Holds the program's end open, so that socat goes on when the program closes the port.
sleep infinity 3<>/dev/ttyUSB9 &
pids="$pids $!"
mono "$out/LdmDevice/LdmDevice.exe" /tmp/ldm-device 1 123456 &
pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT
LD_PRELOAD=$out/libptyfix.so "$@"
