#!/usr/bin/env bash
# Builds everything, then runs the tests in a private network namespace so that nothing a test
# sends (the UDP broadcast included) leaves the machine.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build CameraViewer.sln
unshare -n sh -c 'ip link set lo up &&
  ip route add 255.255.255.255/32 dev lo src 127.0.0.1 &&
  dotnet test CameraViewer.sln --no-build'
