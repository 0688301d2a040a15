#!/bin/bash
# Serves src/ at http://127.0.0.1:8080/ through nginx and fastcgi-mono-server4 until Ctrl-C.
cd "$(dirname "$0")"
[ -f src/App_Data/faq.db ] || sqlite3 src/App_Data/faq.db < src/App_Data/faq.sql
trap 'kill 0' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 &
nginx -p /tmp/ -e stderr -c "$PWD/nginx.conf"
