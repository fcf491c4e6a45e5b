#!/usr/bin/env bash
# Builds the launcher and starts it from its install folder (the build output) under Mono, with
# what it needs from stubs/: libuser32.so (user32 stand-in) on LD_LIBRARY_PATH, the backslash-named
# links (winpaths.sh), Mono's runtime named Launcher (process-name.sh), a null sound device where
# there is no sound card (alsa/asound.conf) and MONO_IOMAP=all. Under Xvfb where there is no X
# display.
# Usage: bash stubs/start.sh [launcher arguments]
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src/Launcher/Launcher.csproj" -nologo -v q
gcc -shared -fPIC -o "$root/stubs/user32/libuser32.so" "$root/stubs/user32/user32.c" -lX11
install="$root/src/Launcher/bin/Debug/net48"
sh "$root/stubs/winpaths.sh" "$install"
runtime=$(sh "$root/stubs/process-name.sh")
cd "$install"
export MONO_IOMAP=all LD_LIBRARY_PATH="$root/stubs/user32"
[ -e /proc/asound/card0 ] || export ALSA_CONFIG_PATH="$root/stubs/alsa/asound.conf"
if [ -n "${DISPLAY:-}" ]; then
    exec "$runtime" Launcher.exe "$@"
else
    # A bare Xvfb has no window manager, so no window is ever active, and the window drag needs
    # the active form and a window manager to move it: openbox, where installed, is that manager.
    exec xvfb-run -a -s "-screen 0 1280x800x24" sh -c 'if command -v openbox > /dev/null; then openbox & fi; exec "$0" Launcher.exe "$@"' "$runtime" "$@"
fi
