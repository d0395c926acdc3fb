#!/usr/bin/env bash
# Starts the updater (001) in the current folder, its update package. The SQL Server stand-in it
# connects to (127.0.0.1:14330, as the updater's App.config says; databases in stubs/data/sql) is
# started first unless it is already listening, and is left running afterwards.
set -u
repo=$(cd "$(dirname "$0")/.." && pwd)
listening() { (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; }
if ! listening; then
  nohup dotnet "$repo/stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll" --port 14330 --data "$repo/stubs/data/sql" > /dev/null 2>&1 &
  for _ in $(seq 50); do listening && break; sleep 0.2; done
fi
display=""
[ -n "${DISPLAY:-}" ] || display="xvfb-run -a"
MONO_IOMAP=all $display mono "$repo/001_CSharpUpdater/bin/Debug/net48/CSharpUpdater.exe"
