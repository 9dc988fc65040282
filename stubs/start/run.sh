#!/bin/bash
# Builds and starts the host stand-in with the screen named in $1 (under Xvfb when no display).
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v q Start.csproj >&2 || exit 1
[ -n "$DISPLAY" ] || exec xvfb-run -a env MONO_IOMAP=all mono bin/Release/net48/Start.exe "$@"
MONO_IOMAP=all exec mono bin/Release/net48/Start.exe "$@"
