#!/usr/bin/env bash
# Builds every part, starts the stand-in server (stubs/LoggerWS), runs all tests under Mono
# (Xvfb gives the LoggerPad form a display) and stops the server.
set -eu
cd "$(dirname "$0")"
dotnet build BackEnd.sln
export MONO_IOMAP=all
mono stubs/LoggerWS/bin/LoggerWS.exe &
servidor=$!
trap 'kill $servidor' EXIT
puerto=$(sed -n 's/.*key="Puerto" value="\([0-9]*\)".*/\1/p' stubs/LoggerWS/App.config)
until (exec 3<>"/dev/tcp/127.0.0.1/$puerto") 2>/dev/null; do
    kill -0 $servidor
    sleep 0.2
done
cd tests/BackEnd.Tests/bin
xvfb-run -a mono xunit.console.exe BackEnd.Tests.dll -noappdomain
