#!/bin/bash
# ./run.sh build            build everything
# ./run.sh test             build, start the SQL Server replacement on a fresh database, run the tests
# ./run.sh start [login]    build, start the SQL Server replacement and the example for a login
set -e
cd "$(dirname "$0")"
root=$PWD
export MONO_IOMAP=all
export MSRP_CONFIG="$root/src/Database/MSRPConfig.xml"
port() { sed -n 's/.*Port="\([0-9]*\)".*/\1/p' "$MSRP_CONFIG" 2>/dev/null | head -1; }

build() { dotnet build MapLayerManager.sln -nologo -v q -clp:NoSummary; }

start_db() { # $1 = database file
  local exe=stubs/SqlServer/bin/Debug/net48/SqlServer.exe p=$(port)
  [ -f "$exe" ] || return 0
  mono "$exe" --port "${p:-14330}" --db "$1" --init src/Database/schema.sql src/Database/seed.sql > "$1.log" 2>&1 &
  DBPID=$!
  trap 'kill $DBPID 2>/dev/null || true' EXIT
  for i in $(seq 1 100); do grep -q listening "$1.log" && return 0; sleep 0.2; done
  cat "$1.log"; echo "SQL Server replacement did not start"; exit 1
}

printer() { # a PDF printer (CUPS) for the print jobs, where CUPS is installed
  command -v cupsd > /dev/null || return 0
  pgrep -x cupsd > /dev/null || cupsd
  for i in $(seq 1 50); do lpstat -r > /dev/null 2>&1 && break; sleep 0.2; done
  lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
}

case "${1:-test}" in
  build) build ;;
  test)
    build
    mkdir -p .data; rm -f .data/test.sqlite*
    start_db "$root/.data/test.sqlite"
    printer
    runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    set +e
    xvfb-run -a mono "$runner" tests/MapLayerManagerLib.Tests/bin/Debug/net48/MapLayerManagerLib.Tests.dll \
      -noshadow -parallel none -xml .data/results.xml
    rc=$?
    set -e
    total=$(grep -o '<assembly [^>]*' .data/results.xml | sed -n 's/.* passed="\([0-9]*\)".* failed="\([0-9]*\)".*/\1 \2/p')
    set -- $total
    echo "${1:-0} passed, ${2:-0} failed"
    [ "$rc" -eq 0 ] && [ "${2:-1}" -eq 0 ] && [ "${1:-0}" -gt 0 ]
    ;;
  start)
    build
    mkdir -p .data
    start_db "$root/.data/example.sqlite"
    printer
    mono example/bin/Debug/net48/MapLayerManagerExample.exe "${@:2}"
    ;;
  *) echo "usage: $0 build|test|start [login]"; exit 2 ;;
esac
