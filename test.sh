#!/usr/bin/env bash
# Builds everything and runs all tests under Mono; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v openssl >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb openssl || exit 1
fi
dotnet build CadAddOns.sln -c Release -nologo -v q || exit 1
# Every HTTP request of the run goes to this machine (shared/PLAN.md); set after the build so restores still work.
export http_proxy=http://127.0.0.1:18080 HTTP_PROXY=http://127.0.0.1:18080 MONO_IOMAP=all
# https addresses go through the same proxy as CONNECT tunnels; this configuration folder trusts the stand-in's certificate.
export XDG_CONFIG_HOME=$PWD/stubs/Server/bin/loopback-tls
bash stubs/Server/loopback-tls.sh "$XDG_CONFIG_HOME" || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
xvfb-run -a mono "$runner" tests/bin/Release/net48/Tests.dll -parallel none 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
summary=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -1)
rm -f "$out"
total=$(sed -E 's/Total: ([0-9]+).*/\1/' <<<"$summary"); errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
