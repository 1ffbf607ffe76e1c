#!/bin/bash
# Builds, then runs the tests under Mono and Xvfb against a fresh Firebird database made from
# db/schema.sql. Ends on the line "N passed, N failed".
set -e
here="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$here/tests" -nologo -v q
pgrep -x firebird >/dev/null || /etc/init.d/firebird3.0 start
for i in $(seq 30); do (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
database=/var/lib/firebird/3.0/data/tests.fdb
rm -f "$database"
bash "$here/db/create.sh" "$database"
# Refuses a commit whose transaction asks for it, for the test of a failed commit.
. /etc/firebird/3.0/SYSDBA.password
isql-fb -q -bail -user SYSDBA -password "$ISC_PASSWORD" "localhost:$database" <<'SQL'
SET TERM ^;
CREATE TRIGGER REFUSE_COMMIT ON TRANSACTION COMMIT AS DECLARE X INT; BEGIN
    IF (RDB$GET_CONTEXT('USER_TRANSACTION', 'REFUSE') = '1') THEN X = 1 / 0; END^
SQL

# The kernel32 stub maps C:\ to this folder; mwdp.ini points at the test database.
export STUB_DRIVE_C="$(mktemp -d)"
mkdir -p "$STUB_DRIVE_C/Program Files/Galvano/VCM4"
printf '[Database]\nDatabaseName=localhost:%s\n' "$database" > "$STUB_DRIVE_C/Program Files/Galvano/VCM4/mwdp.ini"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
export HOME="$STUB_DRIVE_C"   # Application.UserAppDataPath lies under it

cd "$here/tests/bin/Debug/net48"
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" Tests.dll -noappdomain -parallel none -noshadow | tee "$STUB_DRIVE_C/tests.log"
status=${PIPESTATUS[0]}
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$STUB_DRIVE_C/tests.log" | tail -1)
total=$(echo "$summary" | sed 's/Total: \([0-9]*\).*/\1/')
errors=$(echo "$summary" | sed 's/.*Errors: \([0-9]*\).*/\1/')
failed=$(echo "$summary" | sed 's/.*Failed: \([0-9]*\)/\1/')
echo "$(( ${total:-0} - ${failed:-0} - ${errors:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
[ "$status" = 0 ] && [ -n "$summary" ]
