#!/usr/bin/env bash
# Builds every part and runs all tests under Mono (Xvfb gives the LoggerPad form a display).
set -eu
cd "$(dirname "$0")"
dotnet build BackEnd.sln
export MONO_IOMAP=all
xunit="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd tests/BackEnd.Tests/bin
xvfb-run -a mono "$xunit" BackEnd.Tests.dll
