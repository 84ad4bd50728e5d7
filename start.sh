#!/usr/bin/env bash
# Serves the web app at http://127.0.0.1:PORT/ (default 8080): Mono's FastCGI host behind nginx.
set -eu
port=${1:-8080}
root=$(cd "$(dirname "$0")" && pwd)
web=$root/ReportingDataAccessPackages
dotnet build "$web" -v quiet -nologo
mkdir -p "$web/App_Data"
[ -f "$web/App_Data/AdventureWorks.sqlite" ] || sqlite3 "$web/App_Data/AdventureWorks.sqlite" < "$root/stubs/AdventureWorks.sql"
tmp=$(mktemp -d)
pids=
trap 'kill $pids 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 143' TERM INT
fastcgi-mono-server4 /applications=/:"$web" /socket=unix /filename="$tmp/fastcgi.socket" &
pids="$pids $!"
cat > "$tmp/nginx.conf" <<CONF
daemon off;
user root;
pid $tmp/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_body_temp_path $tmp/body;
    fastcgi_temp_path $tmp/fastcgi;
    server {
        listen 127.0.0.1:$port;
        root $web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$tmp/fastcgi.socket;
        }
    }
}
CONF
nginx -e stderr -c "$tmp/nginx.conf" &
pids="$pids $!"
echo "Serving http://127.0.0.1:$port/"
wait
