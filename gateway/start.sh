#!/usr/bin/env bash
# Starts the SQL Server replacement (stubs/SqlServer) on 127.0.0.1:14330, keeping its databases in
# gateway/run/data, then the gateway on gateway/gateway.xml. Arguments (--once) go to the gateway.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build gateway/Gateway.csproj -v q -nologo
dotnet build stubs/SqlServer -c Release -v q -nologo -o gateway/run/server
dotnet gateway/run/server/SqlServer.dll --port 14330 --data gateway/run/data --schema sql &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; do sleep 0.2; done
# MONO_IOMAP lets the library's Windows paths (outbox + "\\" + file) work under Mono.
MONO_IOMAP=all mono gateway/bin/Debug/net48/Gateway.exe gateway/gateway.xml "$@"
