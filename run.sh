#!/usr/bin/env bash
# The start: builds, starts the server stand-in on 127.0.0.1, then the example (the host's part),
# which boots the game and runs its start chain to LoginStart. Arguments go to the example
# (e.g. --device ID to log in with the same account again, --frames N).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -v q -nologo >/dev/null
dotnet build stubs/Server/Server.csproj -v q -nologo >/dev/null
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --tcp 47100 --http 47180 --data data > >(sed -u 's/^/[server] /') &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
sleep 2
dotnet example/bin/Debug/net10.0/Example.dll --tcp 47100 --http 47180 --data data "$@"
