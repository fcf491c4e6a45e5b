#!/bin/sh
# Stand-in for Windows' path lookup, which the host lacks. The launcher builds every path with
# backslashes; Mono's managed file calls take them with MONO_IOMAP=all, but new Bitmap(path) hands
# the string to libgdiplus, which opens "<folder>\Launcher\Buttons\x.png" as one file name in the
# folder above. This makes, beside the install (or bundle) folder given, a symbolic link named by
# the backslash path of each file and folder under it, each folder also with a trailing backslash
# (Directory.GetFiles("…\Images\") hands back "…\Images\/Main.PNG").
# Usage: sh stubs/winpaths.sh INSTALL_FOLDER
set -e
dir=$(cd "$1" && pwd)
parent=$(dirname "$dir")
base=$(basename "$dir")
cd "$dir"
find . -mindepth 1 | while IFS= read -r path; do
    rel=${path#./}
    win="$base\\$(printf '%s' "$rel" | tr '/' '\\')"
    ln -sfn "$dir/$rel" "$parent/$win"
    if [ -d "$rel" ]; then
        ln -sfn "$dir/$rel" "$parent/$win\\"
    fi
done
