#!/usr/bin/env bash
# Starts the SQL Server stand-in (stubs/SqlServer) that EltaRia's SqlClient calls talk to: first the
# PostgreSQL cluster that does its work (made on first use, started only if it is not running), then
# bin/Debug/SqlServer.exe under mono in the background. Waits until the stand-in's port answers.
# Builds nothing (dotnet build stubs/SqlServer/SqlServer.csproj first). stop.sh stops what this started.
# Settings: settings.conf beside this file.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
. "$here/settings.conf"
pgbin="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)"
run="${TMPDIR:-/tmp}/eltaria-sqlserver.$PORT"
mkdir -p "$run"
if [ "$(id -u)" = 0 ]; then
  as=(runuser -u postgres --); PGDATA="${PGDATA:-/var/lib/postgresql/eltaria}"
else
  as=(); PGDATA="${PGDATA:-$HOME/.local/share/eltaria/pgdata}"
fi
chmod 1777 "$run"

if ! "$pgbin/pg_isready" -q -h "$PGHOST" -p "$PGPORT"; then
  if [ ! -f "$PGDATA/PG_VERSION" ]; then
    "${as[@]}" mkdir -p "$PGDATA"
    # a folder left by someone else (made by root, say) is handed to the cluster's owner
    [ "$(id -u)" = 0 ] && chown postgres: "$PGDATA" && chmod 700 "$PGDATA"
    (umask 077; printf '%s\n' "$PGPASSWORD" > "$run/pw")
    [ "$(id -u)" = 0 ] && chown postgres "$run/pw"
    # ICU's root locale sorts text as SQL Server's default collation does (case-insensitively).
    "${as[@]}" "$pgbin/initdb" -D "$PGDATA" -U "$PGUSER" --pwfile="$run/pw" -E UTF8 \
      --locale-provider=icu --icu-locale=und --locale=C.UTF-8 \
      --auth-host=scram-sha-256 --auth-local=scram-sha-256 >"$run/initdb.log"
    rm -f "$run/pw"
  fi
  "${as[@]}" "$pgbin/pg_ctl" -D "$PGDATA" -l "$run/postgresql.log" -w -t 60 \
    -o "-p $PGPORT -c listen_addresses=$PGHOST -k $run" start >/dev/null
  echo "$PGDATA" > "$run/postgresql.started"
fi

if [ -f "$run/sqlserver.pid" ] && kill -0 "$(cat "$run/sqlserver.pid")" 2>/dev/null; then
  exit 0
fi
nohup mono "$here/bin/Debug/SqlServer.exe" "$here/settings.conf" >"$run/sqlserver.log" 2>&1 &
echo $! > "$run/sqlserver.pid"
for _ in $(seq 1 120); do
  if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then exit 0; fi
  kill -0 "$(cat "$run/sqlserver.pid")" 2>/dev/null || { cat "$run/sqlserver.log" >&2; exit 1; }
  sleep 0.5
done
echo "SQL Server stand-in did not answer on port $PORT" >&2; exit 1
