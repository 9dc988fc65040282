#!/bin/bash
# Builds the plug-in and its tests, runs them under Mono; the closing line reads "N passed, N failed".
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v q AlroVik.Tests.csproj || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
x=""; [ -z "${DISPLAY:-}" ] && x="xvfb-run -a" # the screens need a display
out=$(MONO_IOMAP=all $x mono "$runner" bin/Release/net48/AlroVik.Tests.dll -noshadow 2>&1); rc=$?
echo "$out"
sum=$(echo "$out" | grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' | tail -1)
read total errors failed < <(echo "$sum" | grep -o '[0-9]\+' | tr '\n' ' ')
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed)) passed, $((failed + errors)) failed"
[ "$rc" = 0 ] && [ "$total" -gt 0 ]
