#!/bin/bash
# Creates the Firebird database file $1 from db/schema.sql (as SYSDBA, whose password Debian keeps
# in /etc/firebird/3.0/SYSDBA.password). The server must be running.
set -e
. /etc/firebird/3.0/SYSDBA.password
echo "CREATE DATABASE 'localhost:$1' USER 'SYSDBA' PASSWORD '$ISC_PASSWORD' DEFAULT CHARACTER SET UTF8;" | isql-fb -q
isql-fb -q -bail -user SYSDBA -password "$ISC_PASSWORD" "localhost:$1" -i "$(dirname "$0")/schema.sql"
