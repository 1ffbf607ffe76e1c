#!/bin/bash
# Starts the program: Firebird when it is not running, the database (made from db/schema.sql when
# it is missing), mwdp.ini pointing at it, then the exe under Mono from its folder.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bin="$here/src/bin/Debug/net48"
database="${CONTENT_DATABASE:-/var/lib/firebird/3.0/data/content.fdb}"
# The kernel32 stub maps C:\ to this folder.
export STUB_DRIVE_C="${STUB_DRIVE_C:-$here/run/drive_c}"
export MONO_IOMAP=all

[ -f "$bin/Voyager_Content_Manager.exe" ] || dotnet build "$here/src"
pgrep -x firebird >/dev/null || /etc/init.d/firebird3.0 start
for i in $(seq 30); do (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
[ -f "$database" ] || bash "$here/db/create.sh" "$database"

ini="$STUB_DRIVE_C/Program Files/Galvano/VCM4"
mkdir -p "$ini"
printf '[Database]\nDatabaseName=localhost:%s\n[LiveUpdate]\nURL=%s\n' \
    "$database" "${LIVEUPDATE_URL:-file://$bin/ExampleDocuments.xml}" > "$ini/mwdp.ini"

cd "$bin"
exec mono Voyager_Content_Manager.exe
