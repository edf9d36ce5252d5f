#!/usr/bin/env bash
# Serves update.xml and a package zipped from package/ through the Server stand-in, then runs the Updater from its
# output folder with http_proxy pointing at that server. The first run applies the update (AppUpdate.dll becomes
# 1.0.1.0); a second run finds no newer version. Builds what is missing. Usage: examples/Updater/run.sh [port]
set -u
cd "$(dirname "$0")/../.."
port=${1:-18086}
server=${SERVER_EXE:-stubs/Server/bin/Release/net48/Server.exe}
out=Updater/bin/Release/net48
[ -f "$out/Updater.exe" ] || dotnet build Updater/Updater.csproj -c Release -nologo -v q || exit 1
[ -n "${SERVER_EXE:-}" ] || [ -f "$server" ] || dotnet build stubs/Server -c Release -nologo -v q || exit 1
# The https addresses reach the Server through http_proxy; processes with this XDG_CONFIG_HOME trust its certificate.
export XDG_CONFIG_HOME=$PWD/stubs/Server/bin/loopback-tls
bash stubs/Server/loopback-tls.sh "$XDG_CONFIG_HOME" || exit 1
command -v zip >/dev/null || { apt-get update && apt-get install -y zip; } || exit 1
folder=$(mktemp -d)
cp examples/Updater/update.xml "$folder/"
(cd examples/Updater/package && zip -qr "$folder/update.zip" .)
mono "$server" "$port" "$folder" & pid=$!
sleep 1
echo "AppUpdate.dll before: $(head -n 1 "$out/AppUpdate.dll" 2>/dev/null || echo '(missing: 1.0.0.0)')"
(cd "$out" && http_proxy=http://127.0.0.1:$port mono Updater.exe)
echo "Updater exit code: $?"
echo "AppUpdate.dll after: $(head -n 1 "$out/AppUpdate.dll" 2>/dev/null || echo '(missing: 1.0.0.0)')"
kill "$pid"
rm -rf "$folder"
