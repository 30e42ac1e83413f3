#!/usr/bin/env bash
# Builds the example host and the server stand-in, starts the server on loopback and runs the game's start.
set -e
cd "$(dirname "$0")/.."
dotnet build example/Example.csproj -v q -nologo
dotnet build stubs/GameServer/GameServer.csproj -v q -nologo
port=${PORT:-18765}
mono stubs/GameServer/bin/Debug/net48/GameServer.exe "$port" &
server=$!
trap 'kill $server' EXIT
sleep 1
cd example
rm -f playerprefs.txt
GAME_SERVER_URL="http://127.0.0.1:$port/" mono bin/Debug/net48/Example.exe
