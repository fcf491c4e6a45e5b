#!/usr/bin/env bash
# The publisher's update server for the tests, from served packages, on 127.0.0.1 only: Debian's
# vsftpd with the local user FTP_USER (password FTP_PASSWORD) whose home is tests/UpdateServer, and
# python's http.server on port 80 serving it under /pub. The names the code calls, and the name the
# internet check pings, point at this machine through /etc/hosts. Needs root.
# Usage: tests/servers.sh start | stop
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
state=/tmp/launcher-update-server
case "$1" in
start)
    grep -q "update3.gamepublisher.example" /etc/hosts || echo "127.0.0.1 update3.gamepublisher.example ftp.gamepublisher.example" >> /etc/hosts
    grep -q "www.google.com.mx" /etc/hosts || echo "127.0.0.1 www.google.com.mx" >> /etc/hosts
    id FTP_USER > /dev/null 2>&1 || useradd --badname -M -s /bin/sh FTP_USER
    usermod -d "$root/tests/UpdateServer" FTP_USER
    echo "FTP_USER:FTP_PASSWORD" | chpasswd
    mkdir -p "$state/http" /var/run/vsftpd/empty
    ln -sfn "$root/tests/UpdateServer" "$state/http/pub"
    cat > "$state/vsftpd.conf" <<CONF
listen=YES
listen_address=127.0.0.1
anonymous_enable=NO
local_enable=YES
pasv_enable=YES
seccomp_sandbox=NO
background=NO
secure_chroot_dir=/var/run/vsftpd/empty
pam_service_name=vsftpd
CONF
    vsftpd "$state/vsftpd.conf" > "$state/vsftpd.log" 2>&1 &
    echo $! > "$state/vsftpd.pid"
    python3 -m http.server 80 --bind 127.0.0.1 --directory "$state/http" > "$state/http.log" 2>&1 &
    echo $! > "$state/http.pid"
    sleep 1
    ;;
stop)
    for name in vsftpd http; do
        [ -f "$state/$name.pid" ] && kill "$(cat "$state/$name.pid")" 2> /dev/null || true
        rm -f "$state/$name.pid"
    done
    ;;
esac
