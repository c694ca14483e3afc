#!/usr/bin/env bash
# The start: builds, runs the asset server stand-in on a loopback port and the game with http_proxy
# pointing at it, so the download screen's fixed server address reaches this machine.
# Usage: ./start.sh [SCENE]   (commands on standard input, as in the README)
set -euo pipefail
cd "$(dirname "$0")"
PORT="${ASSET_PORT:-8642}"
dotnet build stubs/AssetServer -nologo -v q > /dev/null
dotnet build Player -nologo -v q > /dev/null
dotnet stubs/AssetServer/bin/Debug/net10.0/AssetServer.dll "$PORT" > /dev/null &
SERVER=$!
trap 'kill "$SERVER" 2> /dev/null' EXIT
sleep 1
http_proxy="http://127.0.0.1:$PORT" dotnet Player/bin/Debug/net10.0/Player.dll "$@"
