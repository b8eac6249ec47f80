#!/usr/bin/env bash
# Serves UID02207B: fastcgi-mono-server4 behind nginx on 127.0.0.1. "bash run.sh stop" stops both.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-9000}"
RUN="/tmp/ixlelin.$PORT"

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
}
stop
[ "${1:-}" = "stop" ] && exit 0

dotnet build src/Ixlelin.csproj -o web/bin
mkdir -p web/App_Data "$RUN"
[ -f web/App_Data/ixlelin.db ] || sqlite3 web/App_Data/ixlelin.db < db/schema.sql

nohup fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" \
    > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"

cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log $RUN/nginx-access.log;
    server {
        listen 127.0.0.1:$PORT;
        root $PWD/web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf" -p "$RUN"
echo "http://127.0.0.1:$PORT/UID02207B.aspx?ZZLiveBlock=DEMO&ZZPanels.UID02207A.XAPM_NO=V0001"
