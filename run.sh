#!/usr/bin/env bash
# Starts a program from bin/ on Mono, under Xvfb when there is no display:
#   ./run.sh manager | monitor | player [file]
set -euo pipefail
cd "$(dirname "$0")/bin"
export MONO_IOMAP=all
case "${1:-}" in
  manager) exe=Manager.exe ;;
  monitor) exe=Monitor.exe ;;
  player)  exe=Player.exe ;;
  *) echo "usage: $0 manager|monitor|player [file]" >&2; exit 2 ;;
esac
shift
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@"
fi
exec mono "$exe" "$@"
