#!/bin/sh
# Builds everything, starts the site on a fresh database, runs all the tests and stops the site.
set -e
cd "$(dirname "$0")"
for project in EvnoLor.ClientSideLogger/example EvnoLor.ServerSideCatcherAndViewer/src tests; do dotnet build $project; done
rm -f EvnoLor.ServerSideCatcherAndViewer/src/App_Data/evnolor.db
# -noreset: a server that resets when its last client leaves drops a client connecting meanwhile.
Xvfb :42 -ac -noreset &
xvfb=$!
setsid EvnoLor.ServerSideCatcherAndViewer/start.sh &
trap "kill $xvfb; kill -- -$!" EXIT
for i in $(seq 60); do curl -sf localhost:1681/HelpEnumeration.aspx >/dev/null && break; sleep 1; done
DISPLAY=:42 dotnet test tests --no-build
