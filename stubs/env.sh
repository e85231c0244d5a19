#!/bin/sh
# Runs a command with the stand-ins of Windows in place: robocopy.exe and xdg-open on PATH, the cmd
# and browser libraries preloaded, and the feature service stand-in running on 127.0.0.1 as the http proxy.
stubs="$(cd "$(dirname "$0")" && pwd)"
port=${FEATURE_SERVICE_PORT:-8642}
export FEATURE_SERVICE_RECORD="${FEATURE_SERVICE_RECORD:-$(mktemp)}"
export XDG_OPEN_RECORD="${XDG_OPEN_RECORD:-$(mktemp)}"
python3 "$stubs/featureservice.py" "$port" "$FEATURE_SERVICE_RECORD" &
service=$!
trap 'kill $service' EXIT INT TERM
export http_proxy="http://127.0.0.1:$port"
export PATH="$stubs/browser:$stubs/robocopy/bin:$PATH"
export LD_PRELOAD="$stubs/cmd/libcmd.so $stubs/browser/libbrowser.so"
sleep 1
"$@"
