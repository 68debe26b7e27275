#!/bin/bash
# Starts or stops the web service: nginx with fastcgi-mono-server4 serving the web root
# DallaRioFormulatorSLPluginWeb on 127.0.0.1, port $FMLENGINE_PORT (default 8080).
# Usage: bash service.sh start|stop. It does not build: run dotnet build first.
set -e
PORT=${FMLENGINE_PORT:-8080}
WEBROOT=$(cd "$(dirname "$0")" && pwd)/DallaRioFormulatorSLPluginWeb
RUN=/tmp/fmlengine-$PORT
URL=http://127.0.0.1:$PORT/FmlEngine.asmx

# Ends the nginx and fastcgi-mono-server4 that start started, then removes their runtime files.
stop_all() {
    for f in "$RUN/nginx.pid" "$RUN/fastcgi.pid"; do
        if [ -f "$f" ]; then
            pid=$(cat "$f")
            kill "$pid" 2>/dev/null || true
            for i in $(seq 50); do
                kill -0 "$pid" 2>/dev/null || break
                sleep 0.2
            done
        fi
    done
    rm -rf "$RUN"
}

case "$1" in
start)
    if curl -sf -o /dev/null "$URL"; then
        echo "Port $PORT already serves FmlEngine: bash service.sh stop first" >&2
        exit 1
    fi
    mkdir -p "$RUN"
    rm -f "$RUN/fcgi.sock"
    cat > "$RUN/nginx.conf" <<EOF
user $(id -un);
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    scgi_temp_path $RUN/scgi;
    uwsgi_temp_path $RUN/uwsgi;
    server {
        listen 127.0.0.1:$PORT;
        root $WEBROOT;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$RUN/fcgi.sock;
        }
    }
}
EOF
    setsid fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=unix:"$RUN/fcgi.sock" \
        </dev/null >"$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    if ! nginx -p "$RUN" -e "$RUN/error.log" -c "$RUN/nginx.conf" </dev/null >"$RUN/nginx.log" 2>&1; then
        cat "$RUN/nginx.log" >&2
        stop_all
        exit 1
    fi
    for i in $(seq 120); do
        if curl -sf -o /dev/null "$URL"; then
            echo "FmlEngine serving $URL"
            exit 0
        fi
        sleep 1
    done
    echo "FmlEngine did not answer at $URL" >&2
    cat "$RUN/fastcgi.log" "$RUN/error.log" >&2
    stop_all
    exit 1
    ;;
stop)
    stop_all
    ;;
*)
    echo "usage: bash service.sh start|stop" >&2
    exit 2
    ;;
esac
