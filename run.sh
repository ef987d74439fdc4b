#!/usr/bin/env bash
# Sets this machine up for the DicasJS site: installs the Debian packages it lacks, builds,
# creates the Firebird database when it is absent, starts Firebird, fastcgi-mono-server4 and
# nginx (http://127.0.0.1:8080/), then runs the tests (./run.sh test) or serves the site until
# stopped (./run.sh serve). What it started, it stops on exit.
set -euo pipefail
cd "$(dirname "$0")"
mode=${1:-}
[ "$mode" = test ] || [ "$mode" = serve ] || { echo "usage: ./run.sh test|serve" >&2; exit 2; }
mkdir -p .run

need=""
for p in mono-devel mono-fastcgi-server4 nginx-light firebird3.0-server; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi

dotnet build DicasJS.csproj -nologo -v q

pids=()
stop() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done; }
trap stop EXIT
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
await() { for _ in $(seq 120); do listening "$1" && return; sleep 1; done; echo "nothing on port $1" >&2; exit 1; }

# The pages' connection string names C:\CADASTRO.FDB on localhost: an alias to a real file.
conf=/etc/firebird/3.0/databases.conf
grep -qF 'C:\CADASTRO.FDB' $conf || echo 'C:\CADASTRO.FDB = /var/lib/firebird/3.0/data/cadastro.fdb' >> $conf
if ! listening 3050; then
  /usr/sbin/firebird > .run/firebird.log 2>&1 & pids+=($!)
  await 3050
fi
if [ ! -f /var/lib/firebird/3.0/data/cadastro.fdb ]; then
  pw=$(sed -n 's/^ISC_PASSWORD="\(.*\)"/\1/p' /etc/firebird/3.0/SYSDBA.password)
  isql-fb -q -user SYSDBA -password "$pw" <<'SQL'
create database 'localhost:C:\CADASTRO.FDB';
create or alter user SYSDBA password 'YOUR_PASSWORD';
commit;
SQL
  sed -i 's/^ISC_PASSWORD=.*/ISC_PASSWORD="YOUR_PASSWORD"/' /etc/firebird/3.0/SYSDBA.password
  isql-fb -q -user SYSDBA -password YOUR_PASSWORD -i db/cadastro.sql 'localhost:C:\CADASTRO.FDB'
fi

fastcgi-mono-server4 /socket=tcp:127.0.0.1:9000 "/applications=/:$(pwd)/web/" > .run/fastcgi.log 2>&1 & pids+=($!)
await 9000
nginx -p "$(pwd)/" -c nginx.conf & pids+=($!)
await 8080

if [ "$mode" = test ]; then
  dotnet test tests/DicasJS.Tests.csproj -nologo
else
  echo "Serving http://127.0.0.1:8080/WebForm1.aspx; Ctrl-C stops."
  wait
fi
