#!/usr/bin/env bash
# Builds the launcher, its stand-ins and the tests, then runs the xunit.v3 test exe with mono under
# an X display (Xvfb with the openbox window manager where there is none), with a fresh HOME, no
# sound card (stubs/alsa) and the local update server of tests/servers.sh (root) running.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/Launcher.Tests/Launcher.Tests.csproj" -nologo -v q
gcc -shared -fPIC -o "$root/stubs/user32/libuser32.so" "$root/stubs/user32/user32.c" -lX11
out="$root/tests/Launcher.Tests/bin/Debug/net48"
home=$(mktemp -d)
bash "$root/tests/servers.sh" start
trap 'bash "$root/tests/servers.sh" stop' EXIT
cd "$out"
export HOME="$home" MONO_IOMAP=all LD_LIBRARY_PATH="$root/stubs/user32" ALSA_CONFIG_PATH="$root/stubs/alsa/asound.conf"
LAUNCHER_RUNTIME=$(sh "$root/stubs/process-name.sh")
export LAUNCHER_RUNTIME
if [ -n "${DISPLAY:-}" ]; then
    mono Launcher.Tests.exe "$@"
else
    # The window drag test needs a window manager: openbox, as stubs/start.sh runs it.
    xvfb-run -a -s "-screen 0 1280x800x24" sh -c 'openbox & exec mono Launcher.Tests.exe "$@"' sh "$@"
fi
