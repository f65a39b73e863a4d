#!/bin/sh
# Starts the updater as it is installed: builds it and the main program's stand-in, lays them out in
# install/ (the updater in install/Update), serves stubs/site with the FTP stand-in and opens the window.
set -e
cd "$(dirname "$0")"
setting() { sed -n "s/.*key=\"$1\" value=\"\([^\"]*\)\".*/\1/p" src/App.config; }
dotnet build src -c Release -o install/Update
mcs -out:install/$(setting exeName) stubs/MainApp.cs
port=$(setting fileDir | sed 's#.*:\([0-9]*\)/.*#\1#')
/usr/bin/python3 stubs/ftpserver.py stubs/site "$port" "$(setting userName)" "$(setting passWord)" &
ftp=$!
trap 'kill $ftp' EXIT
sleep 1
cd install/Update
export MONO_IOMAP=all PATH="$PWD/../../stubs:$PATH"
if [ -n "$DISPLAY" ]; then mono DownLoadFiles.exe; else xvfb-run -a mono DownLoadFiles.exe; fi
