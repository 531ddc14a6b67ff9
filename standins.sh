#!/usr/bin/env bash
# Starts the stand-ins in stubs/ that the program and the tests talk to, each only when its port is
# free: SQL Server (1433), the partner web API with the TSM hub (5080), the fiscal device service (3838).
# Their data goes to ./data. Source this file or run it; `standins.sh stop` ends them.
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
data="$here/data"; mkdir -p "$data"
if [ "${1:-start}" = stop ]; then
  for f in "$data"/*.pid; do [ -e "$f" ] && kill "$(cat "$f")" 2>/dev/null; rm -f "$f"; done
  exit 0 2>/dev/null || return 0
fi
start() { # name port command...
  local name=$1 port=$2; shift 2
  if (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then return; fi
  "$@" >"$data/$name.log" 2>&1 &
  echo $! >"$data/$name.pid"
  for _ in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && return; sleep 0.5; done
  echo "$name did not start; see $data/$name.log" >&2; return 1
}
start SqlServer 1433 dotnet "$here/stubs/SqlServer/bin/Debug/SqlServer.dll" 1433 "$data/sql"
start PartnerApi 5080 dotnet "$here/stubs/PartnerApi/bin/Debug/PartnerApi.dll" 5080 "$data/partner"
start OkcDevice 3838 dotnet "$here/stubs/OkcDevice/bin/Debug/OkcDevice.dll"
