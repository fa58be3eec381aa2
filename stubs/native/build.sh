#!/bin/sh
# Builds the native stand-ins into stubs/native/bin/: libserialshim.so (LD_PRELOAD for serial
# ports) and libiphlpapi.so for [DllImport("iphlpapi.dll")], also named libuser32.so for "user32".
set -e
cd "$(dirname "$0")"
mkdir -p bin
CFLAGS="-O2 -Wall -Wextra -shared -fPIC"
gcc $CFLAGS -o bin/libserialshim.so serialshim.c -ldl
gcc $CFLAGS -o bin/libiphlpapi.so iphlpapi.c
ln -sf libiphlpapi.so bin/libuser32.so
