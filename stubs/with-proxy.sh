#!/usr/bin/env bash
# Runs a command with the HTTPS proxy stand-in (the TPro3 service and the payments gateway) up:
# starts the proxy on 127.0.0.1:$PROXY_PORT (default 8443) with the TPro3 data in $TPRO3_DATA
# (default stubs/data/tpro3), sets HTTPS_PROXY and SSL_CERT_FILE for the command, and stops the
# proxy when the command ends. Usage: bash stubs/with-proxy.sh COMMAND [ARGS...]
set -u
repo=$(cd "$(dirname "$0")/.." && pwd)
port=${PROXY_PORT:-8443}
data=${TPRO3_DATA:-$repo/stubs/data/tpro3}
ca_dir=$(mktemp -d)
dotnet "$repo/stubs/HttpsProxy/bin/Debug/net10.0/HttpsProxy.dll" --port "$port" --ca "$ca_dir/ca.pem" --data "$data" > "$ca_dir/proxy.log" 2>&1 &
proxy=$!
for _ in $(seq 100); do grep -qs listening "$ca_dir/proxy.log" && break; sleep 0.1; done
HTTPS_PROXY="http://127.0.0.1:$port" SSL_CERT_FILE="$ca_dir/ca.pem" "$@"
status=$?
kill "$proxy" 2>/dev/null
wait "$proxy" 2>/dev/null
rm -rf "$ca_dir"
exit $status
