#!/usr/bin/env bash
# Builds every part of the solution and runs every test: the net10.0 tests with dotnet test, with
# the HTTPS proxy stand-in up on fresh TPro3 data (stubs/with-proxy.sh), and the updater's net48
# tests under Mono with xunit's console runner (in Xvfb when there is no display); those start the
# SQL Server stand-in themselves. Ends with "N passed, N failed" and exits non-zero when a build or
# a test fails.
set -u
cd "$(dirname "$0")"
dotnet build Contoso.sln -nologo -v q || exit 1

net_log=$(mktemp)
tpro3_data=$(mktemp -d)
PROXY_PORT=${PROXY_PORT:-18443} TPRO3_DATA="$tpro3_data" bash stubs/with-proxy.sh \
  dotnet test tests/TPro3.Tests/TPro3.Tests.csproj --no-build -nologo 2>&1 | tee "$net_log"
rm -rf "$tpro3_data"
net_line=$(grep -E "Failed: +[0-9]+, Passed: +[0-9]+" "$net_log" | tail -n 1)
net_passed=$(echo "$net_line" | sed -E 's/.*Passed: +([0-9]+).*/\1/')
net_failed=$(echo "$net_line" | sed -E 's/.*Failed: +([0-9]+),.*/\1/')

mono_log=$(mktemp)
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
display=""
[ -n "${DISPLAY:-}" ] || display="xvfb-run -a"
(cd tests/CSharpUpdater.Tests/bin/Debug/net48 &&
  MONO_IOMAP=all $display mono "$runner" CSharpUpdater.Tests.dll -noshadow) 2>&1 | tee "$mono_log"
mono_line=$(grep -E "Total: +[0-9]+, Errors: +[0-9]+, Failed: +[0-9]+" "$mono_log" | tail -n 1)
mono_total=$(echo "$mono_line" | sed -E 's/.*Total: +([0-9]+),.*/\1/')
mono_errors=$(echo "$mono_line" | sed -E 's/.*Errors: +([0-9]+),.*/\1/')
mono_failed=$(echo "$mono_line" | sed -E 's/.*Failed: +([0-9]+),.*/\1/')
mono_skipped=$(echo "$mono_line" | sed -E 's/.*Skipped: +([0-9]+),.*/\1/')
rm -f "$net_log" "$mono_log"

passed=$(( ${net_passed:-0} + ${mono_total:-0} - ${mono_failed:-0} - ${mono_skipped:-0} ))
failed=$(( ${net_failed:-0} + ${mono_failed:-0} + ${mono_errors:-0} ))
[ -n "$net_line" ] && [ -n "$mono_line" ] || failed=$((failed + 1))
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
