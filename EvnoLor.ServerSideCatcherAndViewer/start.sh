#!/bin/sh
# Starts the site on http://localhost:1681/: fastcgi-mono-server4 behind nginx. Build it first.
cd "$(dirname "$0")"
[ -f src/App_Data/evnolor.db ] || sqlite3 src/App_Data/evnolor.db < src/App_Data/schema.sql
mkdir -p tmp
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9681 &
trap 'kill $!' EXIT INT TERM
nginx -p "$PWD/" -c nginx.conf
