#!/bin/bash
# Builds everything and runs the xunit tests under Mono and Xvfb; ends with "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
dotnet build StruWalker.sln -v q -nologo
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xml=$(mktemp)
set +e
# A healthy run takes about a minute. A run that hangs (a native crash inside Mono is followed by its
# gdb backtrace, which can hang) is killed, Xvfb and all, well within the CI limit.
MONO_IOMAP=all MONO_DEBUG=no-gdb-backtrace timeout -s KILL 600 xvfb-run -a mono "$runner" tests/StruWalker.Tests/bin/Debug/net48/StruWalker.Tests.dll -noshadow -xml "$xml"
rc=$?
set -e
total=$(grep -o 'total="[0-9]*"' "$xml" | head -1 | grep -o '[0-9]*' || true)
failed=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | grep -o '[0-9]*' || true)
skipped=$(grep -o 'skipped="[0-9]*"' "$xml" | head -1 | grep -o '[0-9]*' || true)
echo "$(( ${total:-0} - ${failed:-0} - ${skipped:-0} )) passed, ${failed:-0} failed"
exit $rc
