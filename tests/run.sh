#!/bin/bash
# Builds and runs all tests. Starts on 127.0.0.1 (or on sockets in a temp folder) what the tests
# need - Xvfb, an SMTP server, PostgreSQL, cupsd with a cups-pdf default printer - and stops it all
# again on exit. Test results: tests/TestResults/results.trx. Extra arguments go to dotnet test.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
SMTP_PORT=8025   # as in tests/Jalbeno.Framework.Tests/App.config
PG_PORT=5432     # ts_LogToDatabase takes a server name only, so PostgreSQL's default port
TMP=$(mktemp -d /tmp/jalbeno-tests.XXXXXX)
chmod 755 "$TMP"
PIDS=()
PG_BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
PG_DATA=$TMP/pg
if [ "$(id -u)" = 0 ]; then AS_PG="runuser -u postgres --"; else AS_PG=""; fi

cleanup() {
    [ -f "$PG_DATA/postmaster.pid" ] && $AS_PG "$PG_BIN/pg_ctl" -D "$PG_DATA" -m fast -w stop >/dev/null || true
    for pid in "${PIDS[@]}"; do kill "$pid" 2>/dev/null || true; wait "$pid" 2>/dev/null || true; done
    rm -rf "$TMP"
}
trap cleanup EXIT

wait_for() {   # wait_for DESCRIPTION COMMAND...: up to 20 s
    for _ in $(seq 100); do "${@:2}" 2>/dev/null && return 0; sleep 0.2; done
    echo "run.sh: $1 did not start" >&2; return 1
}

# Keyboard stand-in for user32.dll (stubs/user32), found by Mono through LD_LIBRARY_PATH.
gcc -shared -fPIC -o "$ROOT/stubs/user32/libuser32.so" "$ROOT/stubs/user32/user32.c" -lX11
export LD_LIBRARY_PATH="$ROOT/stubs/user32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"

# X display for Windows Forms and the keyboard; Xvfb picks a free display number.
Xvfb -displayfd 3 -nolisten tcp -screen 0 1024x768x24 3>"$TMP/display" 2>"$TMP/xvfb.log" &
PIDS+=($!)
wait_for Xvfb test -s "$TMP/display"
export DISPLAY=:$(cat "$TMP/display")

# SMTP server storing what arrives in a Maildir (new mail in $JALBENO_TEST_MAILDIR/new).
export JALBENO_TEST_MAILDIR=$TMP/mail
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:$SMTP_PORT -c aiosmtpd.handlers.Mailbox "$JALBENO_TEST_MAILDIR" 2>"$TMP/smtp.log" &
PIDS+=($!)
wait_for "SMTP server" bash -c "exec 3<>/dev/tcp/127.0.0.1/$SMTP_PORT"

# PostgreSQL: private cluster with role and database jalbeno and the log table.
# A system cluster that apt may have started would hold the port: stop it.
command -v pg_lsclusters >/dev/null && pg_lsclusters -h | awk '$4 == "online" {print $1, $2}' | while read -r v c; do pg_ctlcluster "$v" "$c" stop; done
mkdir "$PG_DATA" && chmod 700 "$PG_DATA"
if [ -n "$AS_PG" ]; then chown postgres "$PG_DATA"; fi
$AS_PG "$PG_BIN/initdb" -D "$PG_DATA" -U postgres --auth-local=trust --auth-host=scram-sha-256 >/dev/null
$AS_PG "$PG_BIN/pg_ctl" -D "$PG_DATA" -l "$PG_DATA/server.log" -w start \
    -o "-c listen_addresses=127.0.0.1 -p $PG_PORT -k $PG_DATA" >/dev/null || { cat "$PG_DATA/server.log"; exit 1; }
PSQL="$AS_PG $PG_BIN/psql -q -v ON_ERROR_STOP=1 -h $PG_DATA -p $PG_PORT"
$PSQL -U postgres -c "CREATE ROLE jalbeno LOGIN PASSWORD 'jalbeno'" -c "CREATE DATABASE jalbeno OWNER jalbeno"
$PSQL -U jalbeno -d jalbeno -f "$ROOT/src/Logging/ts_Logging.sql"
export JALBENO_TEST_PGHOST=127.0.0.1 JALBENO_TEST_PGUSER=jalbeno JALBENO_TEST_PGPASSWORD=jalbeno

# CUPS: private cupsd on a socket, with a cups-pdf queue as default printer (paper sizes).
CUPS=$TMP/cups
mkdir -p "$CUPS"/{spool,cache,state,tmp,ppd}
cat >"$CUPS/cupsd.conf" <<EOF
Listen $CUPS/cups.sock
Browsing No
WebInterface No
DefaultAuthType None
<Policy default>
<Limit All>
Order deny,allow
</Limit>
</Policy>
EOF
cat >"$CUPS/cups-files.conf" <<EOF
ServerRoot $CUPS
RequestRoot $CUPS/spool
CacheDir $CUPS/cache
StateDir $CUPS/state
TempDir $CUPS/tmp
ServerBin /usr/lib/cups
DataDir /usr/share/cups
ErrorLog $CUPS/error_log
AccessLog $CUPS/access_log
PageLog $CUPS/page_log
SystemGroup $(id -gn)
EOF
/usr/sbin/cupsd -f -c "$CUPS/cupsd.conf" -s "$CUPS/cups-files.conf" &
PIDS+=($!)
export CUPS_SERVER=$CUPS/cups.sock
wait_for cupsd test -S "$CUPS/cups.sock"
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF

# Mono's event log as files.
export MONO_EVENTLOG_TYPE=local:$TMP/eventlog

rc=0
dotnet test "$ROOT/Jalbeno.Framework.sln" --logger "trx;LogFileName=results.trx" \
    --results-directory "$ROOT/tests/TestResults" "$@" || rc=$?
echo "Test results: $ROOT/tests/TestResults/results.trx"
exit $rc
