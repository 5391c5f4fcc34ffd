#!/usr/bin/env bash
# Stand-in for the Windows C: drive under Mono. Usage: stubs/drive.sh FOLDER COMMAND [ARGS...]
# Mono reads C:\ProgramData\...\x.txt as one file name in the working folder, so FOLDER is laid out
# as C: with each data file of ProgramData/ under its literal Windows name, an empty
# C:\Windows\SoftwareDistribution\Download and a Temp folder. Mono's Process.Start reads C:\X as /X,
# so cleaner\clean_history.bat and a link to the downloaded updater also go to /ProgramData.
# The command runs in FOLDER with TMPDIR=FOLDER/Temp, the trash (recycle bin) in FOLDER/Trash and
# the shell32 stand-in (libshell32.so, built beside the program) on the library path.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$1"
drive=$(cd "$1" && pwd)
shift
cd "$root/ProgramData/Smart-Speed_Optimizer"
for f in $(find . -type f); do
    cp "$f" "$drive/C:\\ProgramData\\Smart-Speed_Optimizer$(echo "${f#.}" | tr / '\\')"
done
mkdir -p "$drive/C:\\Windows\\SoftwareDistribution\\Download" "$drive/Temp" "$drive/Trash/files" "$drive/Trash/info"
mkdir -p /ProgramData/Smart-Speed_Optimizer/cleaner /ProgramData/Smart-Speed_Optimizer/Update
install -m 755 cleaner/clean_history.bat /ProgramData/Smart-Speed_Optimizer/cleaner/clean_history.bat
ln -sfn "$drive/C:\\ProgramData\\Smart-Speed_Optimizer\\Update\\SS-Optimizer_updater.exe" /ProgramData/Smart-Speed_Optimizer/Update/SS-Optimizer_updater.exe
export TMPDIR="$drive/Temp" XDG_DATA_HOME="$drive" LD_LIBRARY_PATH="$root/bin/Debug/net48${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
cd "$drive"
exec "$@"
