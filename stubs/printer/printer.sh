#!/bin/bash
# Sets up (up) or removes (down) the printer stand-in, as root:
#  - network namespace PRINTER_NETNS joined to the host by a veth pair: the host end
#    PRINTER_HOST_IF holds PRINTER_HOST_ADDRESS/PRINTER_HOST_PREFIX; the printer end PRINTER_IF has
#    the fixed MAC PRINTER_MAC and no address. The namespace answers at every address of
#    PRINTER_RANGE but never answers ARP, so the host reaches it only through a static ARP entry,
#    as a real printer without an address.
#  - the serial line: a pty pair made by socat, PRINTER_PORT for the program and
#    $PRINTER_RUN/printer-side for the stand-in.
#  - PrinterStandIn.exe (telnet on port 23 in the namespace, Bluetooth settings on the pty), in
#    the background, its log in $PRINTER_RUN/printer.log.
# It builds nothing: run `dotnet build stubs/printer/PrinterStandIn.csproj` first.
# Usage: printer.sh up|down
set -u

here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
repo=$(cd "$here/../.." && pwd)
exe="$repo/stubs/printer/bin/Debug/net48/PrinterStandIn.exe"

set -a
. "$here/printer.conf"
set +a

# Network address of address/prefix, e.g. 198.51.100.1 24 -> 198.51.100.0/24.
network_of() {
    local a b c d n mask
    IFS=. read -r a b c d <<<"$1"
    n=$(( (a << 24) | (b << 16) | (c << 8) | d ))
    mask=$(( $2 == 0 ? 0 : (0xffffffff << (32 - $2)) & 0xffffffff ))
    n=$(( n & mask ))
    echo "$(( (n >> 24) & 255 )).$(( (n >> 16) & 255 )).$(( (n >> 8) & 255 )).$(( n & 255 ))/$2"
}

# Fails when the host already routes any part of the given prefix (other than by the default
# route): the stand-in's addresses must be unused here, or its traffic would leave the machine.
check_unused() {
    local used
    used=$( { ip -4 -o route show table all to match "$1"; ip -4 -o route show table all root "$1"; } 2>/dev/null |
            sort -u | grep -v -e '^default' -e '^broadcast' -e '^local 127\.' -e '^unreachable default' -e '^prohibit default' )
    [ -z "$used" ] || fail "$1 is already in use on this host; set other addresses (see printer.conf):
$used"
}

stop_pid() {
    local file=$1 pid
    [ -f "$file" ] || return 0
    pid=$(cat "$file")
    if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; then
        kill "$pid" 2>/dev/null
        for _ in $(seq 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
        kill -9 "$pid" 2>/dev/null
    fi
    rm -f "$file"
}

down() {
    stop_pid "$PRINTER_RUN/printer.pid"
    stop_pid "$PRINTER_RUN/socat.pid"
    ip link del "$PRINTER_HOST_IF" 2>/dev/null
    ip netns del "$PRINTER_NETNS" 2>/dev/null
    [ -L "$PRINTER_PORT" ] && rm -f "$PRINTER_PORT"
    rm -rf "$PRINTER_RUN"
    return 0
}

fail() {
    echo "printer.sh: $*" >&2
    [ -f "$PRINTER_RUN/printer.log" ] && tail -n 20 "$PRINTER_RUN/printer.log" >&2
    down
    exit 1
}

up() {
    [ "$(id -u)" = 0 ] || { echo "printer.sh: must run as root" >&2; exit 1; }
    [ -f "$exe" ] || { echo "printer.sh: $exe missing; run dotnet build $here/PrinterStandIn.csproj" >&2; exit 1; }
    down
    check_unused "$(network_of "$PRINTER_HOST_ADDRESS" "$PRINTER_HOST_PREFIX")"
    check_unused "$PRINTER_RANGE"
    mkdir -p "$PRINTER_RUN" || fail "cannot make $PRINTER_RUN"
    printf '%s\n' "$PRINTER_PASSWORD" >"$PRINTER_RUN/password"

    # Network.
    local ns=(ip netns exec "$PRINTER_NETNS")
    ip netns add "$PRINTER_NETNS" || fail "ip netns add"
    ip link add "$PRINTER_HOST_IF" type veth peer name "$PRINTER_IF" || fail "ip link add"
    ip link set "$PRINTER_IF" netns "$PRINTER_NETNS" || fail "moving $PRINTER_IF"
    sysctl -qw "net.ipv6.conf.$PRINTER_HOST_IF.disable_ipv6=1"
    ip addr add "$PRINTER_HOST_ADDRESS/$PRINTER_HOST_PREFIX" dev "$PRINTER_HOST_IF" || fail "host address"
    ip link set "$PRINTER_HOST_IF" up || fail "host end up"
    "${ns[@]}" sysctl -qw "net.ipv6.conf.$PRINTER_IF.disable_ipv6=1"
    "${ns[@]}" sysctl -qw net.ipv4.conf.all.arp_ignore=8 "net.ipv4.conf.$PRINTER_IF.arp_ignore=8" || fail "arp_ignore"
    ip -n "$PRINTER_NETNS" link set "$PRINTER_IF" address "$PRINTER_MAC" || fail "printer MAC"
    ip -n "$PRINTER_NETNS" link set lo up || fail "lo up"
    ip -n "$PRINTER_NETNS" link set "$PRINTER_IF" up || fail "printer end up"
    ip -n "$PRINTER_NETNS" route add local "$PRINTER_RANGE" dev lo || fail "local route"
    ip -n "$PRINTER_NETNS" route add "$(network_of "$PRINTER_HOST_ADDRESS" "$PRINTER_HOST_PREFIX")" dev "$PRINTER_IF" || fail "route to host"
    local host_mac
    host_mac=$(cat "/sys/class/net/$PRINTER_HOST_IF/address")
    ip -n "$PRINTER_NETNS" neigh replace "$PRINTER_HOST_ADDRESS" lladdr "$host_mac" dev "$PRINTER_IF" nud permanent || fail "neighbour entry"

    # Serial line: socat keeps both ptys while the program opens and closes PRINTER_PORT.
    setsid socat pty,raw,echo=0,link="$PRINTER_PORT" pty,raw,echo=0,link="$PRINTER_RUN/printer-side" \
        </dev/null >"$PRINTER_RUN/socat.log" 2>&1 &
    echo $! >"$PRINTER_RUN/socat.pid"
    for _ in $(seq 50); do
        [ -e "$PRINTER_PORT" ] && [ -e "$PRINTER_RUN/printer-side" ] && break
        sleep 0.1
    done
    [ -e "$PRINTER_PORT" ] && [ -e "$PRINTER_RUN/printer-side" ] || fail "socat made no pty links"

    # The stand-in, inside the namespace.
    setsid "${ns[@]}" mono "$exe" </dev/null >"$PRINTER_RUN/printer.log" 2>&1 &
    echo $! >"$PRINTER_RUN/printer.pid"
    for _ in $(seq 150); do
        "${ns[@]}" ss -Hltn 'sport = :23' 2>/dev/null | grep -q LISTEN && break
        kill -0 "$(cat "$PRINTER_RUN/printer.pid")" 2>/dev/null || fail "stand-in exited"
        sleep 0.2
    done
    "${ns[@]}" timeout 2 bash -c 'exec 3<>/dev/tcp/127.0.0.1/23' 2>/dev/null || fail "port 23 does not answer"
    echo "printer.sh: up ($PRINTER_NETNS, $PRINTER_ADDRESS via $PRINTER_MAC, port $PRINTER_PORT)"
}

case "${1:-}" in
    up) up ;;
    down) down ;;
    *) echo "usage: $0 up|down" >&2; exit 2 ;;
esac
