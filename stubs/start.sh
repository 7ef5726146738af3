#!/usr/bin/env bash
# Starts every stand-in the program and the tests need on this machine (needs root).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
"$here/newsserver/start.sh"
"$here/updateservice/start.sh"
