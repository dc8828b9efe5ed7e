#!/usr/bin/env bash
# Builds the SQL Server stand-in and the tests, starts the stand-in with the source database of
# stubs/SourceDb, and runs the tests under Xvfb. Prints the closing line as "N passed, N failed".
# Arguments go to `dotnet test` (e.g. --filter MainWindowTests); STANDIN_PORT picks another port.
set -u
cd "$(dirname "$0")/.."
work=$(mktemp -d)
export XDG_CONFIG_HOME="$work/config" HOME="$work/home" LANG=de_DE.UTF-8 DOTNET_CLI_UI_LANGUAGE=en VSLANG=1033
mkdir -p "$XDG_CONFIG_HOME" "$HOME"
port=${STANDIN_PORT:-14330}
export DATACUBE_TEST_SQLSERVER="127.0.0.1,$port" DATACUBE_TEST_SA_PASSWORD='Test#1234'
dotnet build stubs/SqlServerStandIn -c Release -v q -nologo || exit 1
dotnet stubs/SqlServerStandIn/bin/Release/net10.0/SqlServerStandIn.dll --port $port --data "$work/data" \
    --sa-password "$DATACUBE_TEST_SA_PASSWORD" --load Quelle=stubs/SourceDb/Quelle.sql > "$work/standin.log" 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
for i in $(seq 1 120); do grep -q 'listening' "$work/standin.log" && break; sleep 0.5; done
grep -q 'listening' "$work/standin.log" || { cat "$work/standin.log"; exit 1; }
out=$(timeout -k 10 1500 xvfb-run -a -s "-screen 0 1280x1024x24" \
    dotnet test tests/TelroVo.DataCube.Tests/TelroVo.DataCube.Tests.csproj -c Release "$@" 2>&1); rc=$?
echo "$out"
echo "$out" | sed -nE 's/^(Passed|Failed)! +- +Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+),.*/\3 passed, \2 failed/p'
exit $rc
