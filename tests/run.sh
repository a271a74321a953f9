#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono, on an Xvfb display when there is none.
set -euo pipefail
cd "$(dirname "$0")/.."
if [ "${1:-}" = "--no-build" ]; then shift; else dotnet build TelteTor.slnx -v q -nologo; fi
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :91 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb' EXIT
  export DISPLAY=:91
  sleep 1
fi
export MONO_IOMAP=all
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
# The runner goes beside the tests, so that the program's Application.StartupPath is bin/Tests.
cp "$packages"/xunit.runner.console/2.9.3/tools/net472/* bin/Tests/
cd bin/Tests
# Without arguments: the classes that run reliably under Mono here (see README); with arguments, as given.
if [ $# -eq 0 ]; then
  set -- -class TelteTor.Tests.LoginTests -class TelteTor.Tests.DialogTests -class TelteTor.Tests.DownloadTests \
    -class TelteTor.Tests.BiddingRulesTests
fi
mono xunit.console.exe Tests.dll "$@"
