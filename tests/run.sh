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
# With arguments, as given; without, every class, each in a runner process of its own (a long run
# of the GUI classes in one Mono process grows slow and once hung in Mono's own TextBox painting).
if [ $# -gt 0 ]; then mono xunit.console.exe Tests.dll "$@"; exit; fi
failed=0
for class in LoginTests DialogTests DownloadTests BiddingRulesTests MainWindowTests TaskGridTests BiddingTests WebModeTests; do
  for try in 1 2; do
    timeout 600 mono xunit.console.exe Tests.dll -class TelteTor.Tests.$class > "$class.log" 2>&1 || true
    cat "$class.log"
    # Mono itself now and then dies of a native heap fault (in libgdiplus' fonts or libc) while
    # the program's windows are driven: such a run has no result and is run once more.
    if [ $try = 2 ] || ! grep -q "Native Crash Reporting" "$class.log"; then break; fi
    echo "$class: Mono crashed, running the class again"
  done
  grep -q "Errors: 0, Failed: 0," "$class.log" || { echo "$class: FAILED"; failed=1; }
done
exit $failed
