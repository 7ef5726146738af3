#!/usr/bin/env bash
# Starts the stand-in update service (updateservice.py beside this script) where the program's
# config points (src/App.config: http://localhost:8731/service.asmx), on 127.0.0.1 port 8731.
# Its state lives in /var/tmp/norrinia-updateservice: Accelerator/version (the version it
# answers, written here newer than the program's 1.0.0; change it at will),
# Accelerator/NorriNiaAcceleratorSetup.exe (the stand-in installer, built here from
# UpdateInstaller.cs with mcs; it logs to installer.log) and the server's log. Running it again
# restarts the server, rewrites the version and the installer and empties installer.log.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=/var/tmp/norrinia-updateservice
mkdir -p "$run/Accelerator"
rm -f "$run/installer.log"
echo 1.0.1 > "$run/Accelerator/version"
mcs -nologo -out:"$run/Accelerator/NorriNiaAcceleratorSetup.exe" "$here/UpdateInstaller.cs"

if [ -f "$run/updateservice.pid" ]; then
  kill "$(cat "$run/updateservice.pid")" 2>/dev/null || true
  sleep 0.5
fi
setsid nohup python3 "$here/updateservice.py" --host 127.0.0.1 --port 8731 --root "$run" \
  > "$run/updateservice.log" 2>&1 &
echo $! > "$run/updateservice.pid"
for _ in $(seq 50); do
  if (exec 3<>/dev/tcp/127.0.0.1/8731) 2>/dev/null; then
    echo "stand-in update service: http://localhost:8731/service.asmx (log: $run/updateservice.log)"
    exit 0
  fi
  sleep 0.1
done
echo "stand-in update service did not start; see $run/updateservice.log" >&2
exit 1
