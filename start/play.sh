#!/usr/bin/env bash
# Starts the server stand-in on a loopback port, then the game with http_proxy pointing at it,
# so the game's score and ads hosts are answered on this machine; stops the server at the end.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-8765}
dotnet build stubs/Server -nologo -v q
dotnet stubs/Server/bin/Debug/net10.0/Server.dll "$port" &
trap 'kill $!' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy="http://127.0.0.1:$port" dotnet run --project start -- "$@"
