#!/usr/bin/env bash
# Starts the stand-in news server (newsserver.py beside this script) where the program looks for
# the provider's server: on 127.0.0.2, NNTP on port 119 and NNTP over TLS on port 563. It also
# points *.nntp.norrinia.example at 127.0.0.2 (dnsmasq, and nameserver 127.0.0.1 first in
# /etc/resolv.conf) and makes the server's certificate trusted by the system and by Mono
# (update-ca-certificates, cert-sync). Needs root. Its state (certificates, a copy of the spool,
# the log) lives in /var/tmp/norrinia-newsserver; running it again restarts the server.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=/var/tmp/norrinia-newsserver
mkdir -p "$run"

if [ ! -f "$run/server.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Stand-in news server CA" \
    -keyout "$run/ca.key" -out "$run/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=nntp.norrinia.example" \
    -keyout "$run/server.key" -out "$run/server.csr" 2>/dev/null
  echo "subjectAltName=DNS:*.eu.nntp.norrinia.example,DNS:*.us.nntp.norrinia.example" > "$run/san.ext"
  openssl x509 -req -in "$run/server.csr" -CA "$run/ca.crt" -CAkey "$run/ca.key" -CAcreateserial \
    -days 3650 -extfile "$run/san.ext" -out "$run/server.crt" 2>/dev/null
fi
cp "$run/ca.crt" /usr/local/share/ca-certificates/norrinia-stand-in-news.crt
update-ca-certificates >/dev/null 2>&1
cert-sync --quiet /etc/ssl/certs/ca-certificates.crt

if ! grep -q '^nameserver 127.0.0.1$' /etc/resolv.conf; then
  grep -v '^nameserver 127.0.0.1$' /etc/resolv.conf > "$run/resolv.upstream"
fi
if [ ! -f "$run/dnsmasq.pid" ] || ! kill -0 "$(cat "$run/dnsmasq.pid")" 2>/dev/null; then
  dnsmasq --listen-address=127.0.0.1 --bind-interfaces --pid-file="$run/dnsmasq.pid" \
    --resolv-file="$run/resolv.upstream" --address=/nntp.norrinia.example/127.0.0.2
fi
if ! grep -q '^nameserver 127.0.0.1$' /etc/resolv.conf; then
  { echo "nameserver 127.0.0.1"; cat "$run/resolv.upstream"; } > "$run/resolv.conf"
  cat "$run/resolv.conf" > /etc/resolv.conf
fi

if [ -f "$run/newsserver.pid" ]; then
  kill "$(cat "$run/newsserver.pid")" 2>/dev/null || true
  sleep 0.5
fi
rm -rf "$run/spool"
cp -r "$here/spool" "$run/spool"
setsid nohup python3 "$here/newsserver.py" --host 127.0.0.2 --spool "$run/spool" \
  --cert "$run/server.crt" --key "$run/server.key" > "$run/newsserver.log" 2>&1 &
echo $! > "$run/newsserver.pid"
for _ in $(seq 50); do
  if (exec 3<>/dev/tcp/127.0.0.2/563) 2>/dev/null; then
    echo "stand-in news server: 127.0.0.2:119 and :563 (log: $run/newsserver.log)"
    exit 0
  fi
  sleep 0.1
done
echo "stand-in news server did not start; see $run/newsserver.log" >&2
exit 1
