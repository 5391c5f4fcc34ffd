#!/usr/bin/env bash
# Stand-in for the update server: a static file server on 127.0.0.1 (python3's http.server) serving
# FOLDER with Version.txt (VERSION, default 9.9.9), Release_Notes.txt, SS-Optimizer.exe (the built
# program padded to 16 MB, so the download shows its progress), SSO-data.zip and
# SS-Optimizer_updater.exe (a copy of the built program, which Mono can start).
# Usage: stubs/update-server.sh FOLDER PORT [VERSION]; point the program's UpdateServer setting
# (SS-Optimizer.exe.config) at http://127.0.0.1:PORT/
set -e
exe="$(cd "$(dirname "$0")/.." && pwd)/bin/Debug/net48/SS-Optimizer.exe"
mkdir -p "$1"
cd "$1"
printf '%s' "${3:-9.9.9}" > Version.txt
printf 'Version %s\n- Faster cleaning\n- Bug fixes\n' "${3:-9.9.9}" > Release_Notes.txt
cp "$exe" SS-Optimizer_updater.exe
cp "$exe" SS-Optimizer.exe
truncate -s 16M SS-Optimizer.exe
python3 -m zipfile -c SSO-data.zip Release_Notes.txt
exec python3 -m http.server "$2" --bind 127.0.0.1
