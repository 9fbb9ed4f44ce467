#!/usr/bin/env bash
# One command on a clean checkout: installs what is missing, builds the stand-ins in stubs/
# and the whole solution into bin/, then runs the tests under Xvfb.
#   ./build.sh            install, build, test
#   ./build.sh --no-test  install and build only
set -euo pipefail
cd "$(dirname "$0")"

need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
command -v gcc >/dev/null || need+=(gcc)
command -v make >/dev/null || need+=(make)
[ -e /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ] || need+=(libmono-sqlite4.0-cil)
ldconfig -p | grep -q libsqlite3.so || need+=(libsqlite3-0)
if [ ${#need[@]} -gt 0 ]; then
  SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq "${need[@]}"
fi

make -C stubs
dotnet build Client.sln -nologo -v minimal
if [ "${1:-}" != "--no-test" ]; then
  xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build -nologo
fi
