#!/bin/sh
# Builds and runs the tests. The test exe plays the updater in tests/bin/install/Update, beside the
# main program's stand-in in tests/bin/install, as the start lays them out.
set -e
cd "$(dirname "$0")"
dotnet build -c Release
mcs -out:bin/install/MainApp.exe ../stubs/MainApp.cs
MONO_IOMAP=all PATH="$PWD/../stubs:$PATH" xvfb-run -a mono bin/install/Update/DownLoadFiles.Tests.exe
