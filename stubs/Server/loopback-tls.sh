#!/usr/bin/env bash
# Stand-in for the back ends' HTTPS certificates on this machine (see README, "Stand-ins"). Makes, once, in <dir>: a CA
# that Mono trusts for processes run with XDG_CONFIG_HOME=<dir> (<dir>/.mono/new-certs/Trust) and server.pfx, signed by
# it, for the names the code's https addresses use. TlsFront decrypts CONNECT tunnels with server.pfx.
# Usage: stubs/Server/loopback-tls.sh <dir>
set -eu
dir=$1
[ -f "$dir/server.pfx" ] && exit 0
mkdir -p "$dir/.mono/new-certs/Trust"
tmp=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Loopback test CA" -keyout "$tmp/ca.key" -out "$tmp/ca.pem" 2>/dev/null
openssl req -newkey rsa:2048 -nodes -subj "/CN=files.example" -keyout "$tmp/server.key" -out "$tmp/server.csr" 2>/dev/null
printf 'subjectAltName=DNS:files.example,IP:203.0.113.10,DNS:203.0.113.10\nextendedKeyUsage=serverAuth\n' > "$tmp/ext.cnf"
openssl x509 -req -days 3650 -in "$tmp/server.csr" -CA "$tmp/ca.pem" -CAkey "$tmp/ca.key" -CAcreateserial -extfile "$tmp/ext.cnf" -out "$tmp/server.pem" 2>/dev/null
openssl pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -in "$tmp/server.pem" -inkey "$tmp/server.key" -passout pass: -out "$dir/server.pfx"
cp "$tmp/ca.pem" "$dir/.mono/new-certs/Trust/$(openssl x509 -hash -noout -in "$tmp/ca.pem").0"
rm -rf "$tmp"
