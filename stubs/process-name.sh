#!/bin/sh
# Stand-in for Windows' process naming. On Windows the launcher's process is named after
# Launcher.exe; under Mono another process is named after the runtime binary (mono-sgen), so
# KillDuplicateProcess, which ends earlier processes named "Launcher", finds none. This makes a copy
# of Mono's runtime named Launcher in stubs/bin/ (a hard link where it can) and prints its path; a
# launcher started with it is named as on Windows.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$root/stubs/bin"
runtime=$(readlink -f "$(command -v mono)")
ln -f "$runtime" "$root/stubs/bin/Launcher" 2>/dev/null || cp -f "$runtime" "$root/stubs/bin/Launcher"
echo "$root/stubs/bin/Launcher"
