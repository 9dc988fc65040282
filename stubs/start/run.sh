#!/bin/bash
# Builds and starts the host stand-in with the screen named in $1 (under Xvfb when no display).
# The SQL stand-in and the AlreRen/Orion replacement are started first on the settings' ports when
# nothing answers there, and stopped when the screen closes; their records go to /tmp/alrovik-sql.log
# and /tmp/alrovik-web.log.
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v q Start.csproj >&2 || exit 1
sql_port=$(grep -o 'Data Source=[^;,]*,[0-9]*' settings.ini | grep -o '[0-9]*$')
web_port=$(grep '^OrionUrl' settings.ini | grep -o ':[0-9]*/' | tr -d ':/')
answers() { (exec 3<>"/dev/tcp/localhost/$1") 2>/dev/null; }
started=()
if ! answers "$sql_port"; then
  python3 ../sql/tds.py "$sql_port" /tmp/alrovik-sql.log ../sql/rows.json >/dev/null 2>&1 & started+=($!)
fi
if ! answers "$web_port"; then
  dotnet build -c Release -nologo -v q ../web/Web.csproj >&2 || exit 1
  mono ../web/bin/Release/net48/Web.exe "$web_port" >/tmp/alrovik-web.log 2>&1 & started+=($!)
fi
trap '[ ${#started[@]} = 0 ] || kill "${started[@]}" 2>/dev/null' EXIT
for i in $(seq 100); do answers "$sql_port" && answers "$web_port" && break; sleep 0.2; done
x=""; [ -n "$DISPLAY" ] || x="xvfb-run -a"
MONO_IOMAP=all $x mono bin/Release/net48/Start.exe "$@"
