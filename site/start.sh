#!/bin/sh
# 启动网站：site/start.sh ；停止：site/start.sh stop ；打开 http://127.0.0.1:8080/Install/Default.aspx
# 先编译 Web.UI（编译把程序集放入 site/bin），再启动 fastcgi-mono-server4(127.0.0.1:9000) 与 nginx(127.0.0.1:8080)
SITE=$(cd "$(dirname "$0")" && pwd)
RUN=${SYCMS_RUN:-/tmp/sycms-site}
mkdir -p "$RUN"
for p in nginx fastcgi; do
    if [ -f "$RUN/$p.pid" ]; then
        kill "$(cat "$RUN/$p.pid")" 2>/dev/null && sleep 1
        rm -f "$RUN/$p.pid"
    fi
done
[ "$1" = "stop" ] && exit 0
dotnet build "$SITE/../Web.UI/Web.UI.csproj" || exit 1
nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000 /logfile="$RUN/fastcgi.log" > "$RUN/fastcgi.out" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$SITE/" -c nginx.conf -e "$RUN/error.log" -g "pid $RUN/nginx.pid;" || exit 1
echo "http://127.0.0.1:8080/Install/Default.aspx"
