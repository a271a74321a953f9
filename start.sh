#!/usr/bin/env bash
# Starts the stand-ins and the program (on an Xvfb display when there is none).
set -euo pipefail
cd "$(dirname "$0")"
[ -e bin/TelteTor/TelteTor.exe ] || dotnet build TelteTor.slnx -v q -nologo
pids=""
trap 'kill $pids 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :90 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  pids="$pids $!"
  export DISPLAY=:90
  sleep 1
  echo "Xvfb on DISPLAY=:90"
fi
export MONO_IOMAP=all
mono bin/LicenceServer/LicenceServer.exe 7799 &
pids="$pids $!"
# The CA and host certificate of the stand-in's https side (made once in run/ca, trusted for Mono).
bash stubs/SogouServer/certs.sh run/ca
mono bin/SogouServer/SogouServer.exe 8090 --proxy 8091 --cert run/ca/host.pfx &
pids="$pids $!"
cd bin/TelteTor
mono TelteTor.exe
