#!/usr/bin/env bash
# Builds every project of EltaRia.sln, then runs every test assembly (tests/*/) with xunit's net48
# console under Mono, on a virtual display, with the SQL Server stand-in (stubs/SqlServer, over PostgreSQL)
# running for the data tests, and the ODBC text driver stand-in (stubs/TextOdbc) built and registered for
# the CSV import. The output is kept in test-results.txt.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build EltaRia.sln -nologo -v q -clp:ErrorsOnly
bash stubs/TextOdbc/build.sh
export ODBCSYSINI="$PWD/stubs/TextOdbc"
bash stubs/SqlServer/start.sh
trap 'bash stubs/SqlServer/stop.sh' EXIT
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
mono --version >/dev/null
status=0
dlls=$(grep -o 'tests\\[A-Za-z.]*\\' EltaRia.sln | tr '\\' / | sort -u | sed 's#^\(tests/\(.*\)/\)$#\1bin/Debug/\2.dll#')
# One runner a test assembly. Mono can hang unloading a test assembly's AppDomain (its timer thread
# aborted in mid-sort, the runner's unhandled-exception handler then waits on the unload), so a
# runner still going after 5 minutes prints its threads (SIGQUIT); one still going 20 s later is
# killed and runs once more.
xvfb-run -a -s "-screen 0 1280x1024x24" bash -c '
status=0
for dll in "${@:2}"; do
  for try in 1 2; do
    timeout --preserve-status -s QUIT -k 20 300 mono "$1" "$dll" -noshadow -parallel none; rc=$?
    [ $rc != 137 ] && break
    [ $try = 1 ] && echo "$dll: the runner hung; running it again"
  done
  [ $rc = 0 ] || status=$rc
done
exit $status' _ "$runner" $dlls 2>&1 | tee test-results.txt || status=$?
exit $status
