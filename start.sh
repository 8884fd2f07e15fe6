#!/usr/bin/env bash
# Builds the site and serves it on 127.0.0.1:$PORT (default 8080): nginx in front of fastcgi-mono-server4.
set -e
cd "$(dirname "$0")"
port=${PORT:-8080}
root=$PWD/src/MISARA/WebUI
(cd "$root" && npm ci --silent)
dotnet build -nologo -v q
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" &
echo "Serving http://127.0.0.1:$port/Pages/Comments.aspx"
wait
