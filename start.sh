#!/usr/bin/env bash
# Starts the stand-in back end (http://localhost:5100) and the console (http://localhost:5000) together.
set -e
cd "$(dirname "$0")"
dotnet build App_ConsoleDx.sln
dotnet run --no-build --project stubs/Server &
server=$!
trap 'kill $server' EXIT
dotnet run --no-build --project src --urls http://localhost:5000
