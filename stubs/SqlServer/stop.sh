#!/usr/bin/env bash
# Stops what start.sh started: the SQL Server stand-in (stubs/SqlServer), and its PostgreSQL cluster
# if start.sh was the one that started it.
set -uo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
. "$here/settings.conf"
pgbin="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)"
run="${TMPDIR:-/tmp}/eltaria-sqlserver.$PORT"
if [ -f "$run/sqlserver.pid" ]; then
  pid="$(cat "$run/sqlserver.pid")"
  kill "$pid" 2>/dev/null && for _ in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.25; done
  rm -f "$run/sqlserver.pid"
fi
if [ -f "$run/postgresql.started" ]; then
  as=(); [ "$(id -u)" = 0 ] && as=(runuser -u postgres --)
  "${as[@]}" "$pgbin/pg_ctl" -D "$(cat "$run/postgresql.started")" -m fast -w stop >/dev/null
  rm -f "$run/postgresql.started"
fi
exit 0
