#!/usr/bin/env bash
# ./build.sh test   installs what this machine lacks, builds every part and the stand-ins, runs all tests
# ./build.sh build  the same without the tests
# ./build.sh start [FOLDER]  builds, then starts the program with the pager stand-in serving FOLDER
# ./build.sh web [PORT]  builds, then serves the example page of the web user controls on 127.0.0.1:PORT
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)

install() {
    local sudo=""
    [ "$(id -u)" = 0 ] || sudo=sudo
    export DEBIAN_FRONTEND=noninteractive
    $sudo apt-get update -q
    $sudo apt-get install -y -q mono-complete libgdiplus xvfb xauth gcc make libsqlite3-dev >/dev/null
    $sudo apt-get install -y -q libbcg729-dev vsftpd python3-aiosmtpd >/dev/null
    $sudo apt-get install -y -q libjxr-dev pkg-config sqlite3 >/dev/null
}

build() {
    make -C stubs
    dotnet build U4PPS.sln -nologo -v q
}

# Local servers on 127.0.0.1 (as root: ports 21 and 25) for the log upload and EmailSender: FTP
# (vsftpd; user u4pps, password u4pps, its home folder is the FTP root) and SMTP (aiosmtpd; mail
# kept in the Maildir run/mail); mail.u4pps.test names the SMTP host.
servers() {
    mkdir -p run /var/run/vsftpd/empty
    id u4pps >/dev/null 2>&1 || { useradd -m -s /bin/sh u4pps && echo u4pps:u4pps | chpasswd; }
    grep -q " mail.u4pps.test" /etc/hosts || echo "127.0.0.1 mail.u4pps.test" >> /etc/hosts
    printf '%s\n' listen=YES listen_address=127.0.0.1 local_enable=YES write_enable=YES \
        pam_service_name=vsftpd secure_chroot_dir=/var/run/vsftpd/empty seccomp_sandbox=NO >run/vsftpd.conf
    listening 21 || { nohup vsftpd "$ROOT/run/vsftpd.conf" </dev/null >run/ftp.log 2>&1 & }
    listening 25 || { nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$ROOT/run/mail" </dev/null >run/smtp.log 2>&1 & }
    for _ in $(seq 50); do listening 21 && listening 25 && return; sleep 0.2; done
}
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

run_tests() {
    servers
    local runner
    runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    export MONO_IOMAP=all
    xvfb-run -a mono "$runner" "$ROOT/bin/Tests.dll" -noshadow -parallel none
}

# The program, run from bin/ (ReleaseNote reads UpdateNote from the working folder), with the local
# servers and the pager stand-in serving FOLDER (default run/pager, made with the two logs that the
# upload pulls); the upload servers A and B of its settings are pointed at this machine.
start() {
    servers
    local folder=${1:-run/pager}
    if [ -z "${1:-}" ]; then
        mkdir -p run/pager/userdata/log
        for log in syslog dspdump; do [ -e run/pager/userdata/log/$log ] || echo "$log of the pager stand-in" >run/pager/userdata/log/$log; done
    fi
    sed -i 's/"203\.0\.113\.[0-9]*"/"127.0.0.1"/' bin/U4PPS.exe.config
    python3 stubs/pager/pager.py "$folder" --host 127.0.0.1 --port 32769 &
    trap "kill $!" EXIT
    cd bin
    export MONO_IOMAP=all
    if [ -n "${DISPLAY:-}" ]; then mono U4PPS.exe; else xvfb-run -a mono U4PPS.exe; fi
}

# The example application of the web user controls (bin/web, made by the build from
# WebAppNewUserControl) on 127.0.0.1, served by the ASP.NET stand-in host stubs/aspnet.
web() {
    exec mono bin/aspnet.exe bin/web ${1:+"$1"}
}

case "${1:-test}" in
    build) install; build ;;
    test) install; build; run_tests ;;
    start) install; build; start "${2:-}" ;;
    web) install; build; web "${2:-}" ;;
    *) echo "usage: $0 [build|test|start [FOLDER]|web [PORT]]" >&2; exit 2 ;;
esac
