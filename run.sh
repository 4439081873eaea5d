#!/usr/bin/env bash
# ./run.sh start | stop | test — builds the site and runs it on MariaDB, fastcgi-mono-server4 and nginx.
set -eu
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
DB_USER=wpt
DB_PASS=wpt_db_pass

wait_for() { # command, seconds
    for _ in $(seq 1 "$2"); do eval "$1" >/dev/null 2>&1 && return 0; sleep 1; done
    echo "timed out waiting for: $1" >&2; return 1
}

start() {
    dotnet build WPT.csproj -nologo -v q
    mkdir -p "$RUN/tmp"
    if [ ! -d "$RUN/mysql" ]; then
        mariadb-install-db --no-defaults --datadir="$RUN/mysql" --user=root --auth-root-authentication-method=socket >"$RUN/mariadb-install.log" 2>&1
        fresh=1
    fi
    mariadbd --no-defaults --datadir="$RUN/mysql" --user=root --sql-mode=MSSQL --bind-address=127.0.0.1 --port=3306 \
        --socket="$RUN/mysql.sock" --pid-file="$RUN/mariadb.pid" --log-error="$RUN/mariadb.log" </dev/null >/dev/null 2>&1 &
    wait_for "mariadb --no-defaults -S '$RUN/mysql.sock' -u root -e 'select 1'" 60
    if [ "${fresh:-0}" = 1 ]; then
        for f in db/*.sql; do mariadb --no-defaults -S "$RUN/mysql.sock" -u root <"$f"; done
        mariadb --no-defaults -S "$RUN/mysql.sock" -u root -e "CREATE USER '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
            GRANT ALL ON dbo.* TO '$DB_USER'@'127.0.0.1'; GRANT ALL ON WPT_Arch.* TO '$DB_USER'@'127.0.0.1';
            GRANT FILE ON *.* TO '$DB_USER'@'127.0.0.1';"
    fi
    # The site's log writes to c:\Temp\..., a relative path on Linux: run from the run folder so it lands there.
    (cd "$RUN" && exec setsid fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:9000 \
        </dev/null >"$RUN/fastcgi.log" 2>&1) &
    echo $! >"$RUN/fastcgi.pid"
    sed "s|WEB_ROOT|$ROOT/web|" nginx.conf >"$RUN/nginx.conf"
    nginx -p "$RUN" -c "$RUN/nginx.conf" -g 'daemon on;' 2>>"$RUN/nginx-error.log"
    wait_for "curl -sf -o /dev/null http://127.0.0.1:8080/default.aspx" 120
    echo "WPT is running: http://127.0.0.1:8080/default.aspx"
}

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill -- -"$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
    if [ -f "$RUN/mariadb.pid" ]; then
        pid=$(cat "$RUN/mariadb.pid")
        kill "$pid" 2>/dev/null || true
        for _ in $(seq 1 60); do kill -0 "$pid" 2>/dev/null || break; sleep 1; done
    fi
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    test)
        start
        status=0
        dotnet test tests/ -nologo || status=$?
        stop
        exit $status ;;
    *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
