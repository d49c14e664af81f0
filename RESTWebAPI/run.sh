#!/usr/bin/env bash
# Builds the web program, makes App_Data/Products.db from Products.sql when it is missing, and serves
# it on http://127.0.0.1:$PORT (8080 by default) with fastcgi-mono-server4 behind nginx until Ctrl-C.
set -eu
cd "$(dirname "$0")/src"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
dotnet build RESTWebAPI.csproj -nologo -v q
[ -f App_Data/Products.db ] || sqlite3 App_Data/Products.db < App_Data/Products.sql
tmp=$(mktemp -d)
sed -e "s|@TMP@|$tmp|g; s|@PORT@|$PORT|; s|@APP@|$PWD|; s|@FASTCGI_PORT@|$FASTCGI_PORT|" ../nginx.conf > "$tmp/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" & fastcgi=$!
nginx -c "$tmp/nginx.conf" & nginx=$!
trap 'kill $fastcgi $nginx 2>/dev/null; wait; rm -rf "$tmp"' EXIT
echo "Serving on http://127.0.0.1:$PORT (Ctrl-C stops)"
wait
