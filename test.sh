#!/bin/bash
# Builds the program and its tests, then runs every test under Mono and Xvfb.
# The last line it prints is "N passed, N failed"; it exits non-zero when the build or a test fails.
set -o pipefail
cd "$(dirname "$0")"
bash .ci/printer
dotnet build tests/allafen.Tests/allafen.Tests.csproj -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
cd tests/allafen.Tests/bin
export MONO_IOMAP=all
# Mono's file dialog reopens in the folder it used last, which hangs a test when that folder is gone.
rm -f "$HOME/.mono/mwf_config"
timeout -k 10 1800 xvfb-run -a mono xunit.console.exe allafen.Tests.dll -parallel none -noshadow -xml results.xml | tee run.log
status=${PIPESTATUS[0]}
total=$(grep -oP 'Total: \K[0-9]+' run.log | tail -1); failed=$(grep -oP 'Failed: \K[0-9]+' run.log | tail -1)
errors=$(grep -oP 'Errors: \K[0-9]+' run.log | tail -1); skipped=$(grep -oP 'Skipped: \K[0-9]+' run.log | tail -1)
total=${total:-0}; failed=${failed:-0}; errors=${errors:-0}; skipped=${skipped:-0}
passed=$(( total - failed - skipped ))
failed=$(( failed + errors ))
if [ "$status" -ne 0 ] && [ "$failed" -eq 0 ]; then failed=1; fi
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
