#!/bin/bash
# Builds Update.exe, then runs it as a user would, each case in a fresh folder.
cd "$(dirname "$0")/.." && dotnet build -v q --nologo src/Update/Update.csproj >&2 || exit 1
exe=$PWD/src/Update/bin/Debug/net48/Update.exe; PATH=$PWD/stubs:$PATH; p=0; f=0
check() { if [ "$2" = 0 ]; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
folder() { cd "$(mktemp -d)" && echo old > a.txt; }
run() {  # a folder with an old a.txt and an update.zip holding a new a.txt and lib/b.txt
    folder && mkdir -p n/lib && echo new > n/a.txt && echo b > n/lib/b.txt
    (cd n && python3 -m zipfile -c ../update.zip a.txt lib) && rm -r n
    timeout 30 xvfb-run -a mono "$exe" "$@" && [ "$(cat a.txt lib/b.txt)" = $'new\nb' ] && [ ! -e update.zip ]
}
run && [ ! -e java.exe.log ]; check "update.zip applied, java not started" $?
run -reRun && [ "$(cat java.exe.log)" = "-jar project-jfx.jar" ]; check "-reRun starts java" $?
folder && before=$(ls -lA --full-time)
timeout 10 xvfb-run -a mono "$exe" && [ "$(ls -lA --full-time)" = "$before" ]; check "no update.zip: nothing changes" $?
echo "$p passed, $f failed"; [ $f = 0 ]
