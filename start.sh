#!/bin/bash
# Starts the web app: installs what is missing, builds, makes sure the database runs and exists, then serves web/
# with Debian's mono-fastcgi-server4 behind nginx at http://127.0.0.1:8080/.
set -e
cd "$(dirname "$0")"
root=$(pwd)
export MONO_IOMAP=all
pkgs=""
command -v mono >/dev/null || pkgs="$pkgs mono-complete"
command -v fastcgi-mono-server4 >/dev/null || pkgs="$pkgs mono-fastcgi-server4"
command -v nginx >/dev/null || [ -x /usr/sbin/nginx ] || pkgs="$pkgs nginx-light"
if [ -n "$pkgs" ]; then apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null; fi
dotnet build src/renvoZa.csproj -nologo -v q -clp:ErrorsOnly
bash db/setup.sh
run=/tmp/renvoza-run
mkdir -p $run
[ -f $run/fastcgi.pid ] && kill $(cat $run/fastcgi.pid) 2>/dev/null || true
[ -f $run/nginx.pid ] && kill $(cat $run/nginx.pid) 2>/dev/null && sleep 1 || true
nohup fastcgi-mono-server4 /applications=/:$root/web/ /socket=tcp:127.0.0.1:9000 > $run/fastcgi.log 2>&1 &
echo $! > $run/fastcgi.pid
cat > $run/nginx.conf <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:8080;
        root $root/web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
/usr/sbin/nginx -c $run/nginx.conf
echo "renvoZa runs at http://127.0.0.1:8080/ (POST /ajax.ashx?type=Class&method=Method)"
