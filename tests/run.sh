#!/bin/bash
# Builds the tests, then runs them in a network namespace of their own, so that no packet a test
# sends can leave this machine. In it lo holds only 127.0.0.1-127.0.0.20 (the stand-in miners'
# addresses), and a veth card "card0" (127.0.5.1/24, gateway 127.0.5.254) plays this computer's
# network card: its other addresses answer nothing, not even a ping.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/OBDERENTool.Tests/OBDERENTool.Tests.csproj
exec unshare --net --mount bash -euo pipefail -c '
mount -t sysfs sysfs /sys
ip link set lo up
ip addr del 127.0.0.1/8 dev lo
for i in $(seq 1 20); do ip addr add 127.0.0.$i/32 dev lo; done
ip link add card0 type veth peer name card1
ip addr add 127.0.5.1/24 dev card0
ip link set card1 up
ip link set card0 up
ip route add default via 127.0.5.254 dev card0
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1
xvfb-run -a dotnet test --no-build tests/OBDERENTool.Tests/OBDERENTool.Tests.csproj'
