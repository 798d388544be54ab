#!/usr/bin/env bash
# ./build.sh test   installs what this machine lacks, builds every part and the stand-ins, runs all tests
# ./build.sh build  the same without the tests
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)

install() {
    local sudo=""
    [ "$(id -u)" = 0 ] || sudo=sudo
    export DEBIAN_FRONTEND=noninteractive
    $sudo apt-get update -q
    $sudo apt-get install -y -q mono-complete libgdiplus xvfb xauth gcc make libsqlite3-dev >/dev/null
}

build() {
    make -C stubs
    dotnet build U4PPS.sln -nologo -v q
}

run_tests() {
    local runner
    runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    export MONO_IOMAP=all
    xvfb-run -a mono "$runner" "$ROOT/bin/Tests.dll" -noshadow -parallel none
}

case "${1:-test}" in
    build) install; build ;;
    test) install; build; run_tests ;;
    *) echo "usage: $0 [build|test]" >&2; exit 2 ;;
esac
