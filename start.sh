#!/usr/bin/env bash
# Installs what is missing, then starts MariaDB with the schema, the stand-ins of stubs/ and the service
# at http://127.0.0.1:8080/GRP_Premium/Service1.svc/GetRealtimePremium. A running MariaDB is kept; the stand-ins
# and the service are started anew, as an earlier run, from this checkout or another, may serve other certificates.
set -euo pipefail
cd "$(dirname "$0")"
hosts="sit-gateway.insurer.example prod-gateway.insurer.example cloud-dev.ubona.com"

packages="mono-complete ca-certificates-mono mono-fastcgi-server4 nginx-light mariadb-server"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi

# The https hosts that GetData names are served by the stand-in on this machine.
grep -q "cloud-dev.ubona.com" /etc/hosts || echo "127.0.0.1 $hosts" >> /etc/hosts
# A CA is made anew unless this checkout's own is the one that the machine trusts.
if ! cmp -s stubs/certs/ca.crt /usr/local/share/ca-certificates/grp-premium-stand-in.crt; then
    mkdir -p stubs/certs
    # Each CA gets its own name: Mono's store files certificates by name, and would drop a new one named as an old one.
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=GRP_Premium stand-in CA $(date +%s)" \
        -keyout stubs/certs/ca.key -out stubs/certs/ca.crt
    openssl req -newkey rsa:2048 -nodes -subj "/CN=GRP_Premium stand-in" \
        -keyout stubs/certs/stub.key -out stubs/certs/stub.csr
    openssl x509 -req -days 365 -in stubs/certs/stub.csr -CA stubs/certs/ca.crt -CAkey stubs/certs/ca.key \
        -CAcreateserial -out stubs/certs/stub.crt -extfile <(echo "subjectAltName=DNS:${hosts// /,DNS:}")
    cp stubs/certs/ca.crt /usr/local/share/ca-certificates/grp-premium-stand-in.crt
    update-ca-certificates
fi

if ! mysqladmin ping >/dev/null 2>&1; then
    (mysqld_safe >/tmp/grp_premium-mysqld.log 2>&1 &)
    until mysqladmin ping >/dev/null 2>&1; do sleep 1; done
fi
mysql < src/Database.sql

dotnet build src
dotnet build stubs
started="net10.0/Stubs|fastcgi-mono-server4|nginx -p .* -c nginx.conf"
pkill -f "$started" || true
while pgrep -f "$started" >/dev/null; do sleep 1; done

(cd stubs && nohup dotnet run --no-build) >/tmp/grp_premium-stubs.log 2>&1 &
until curl -s http://127.0.0.1:8081/received >/dev/null; do sleep 1; done
(nohup fastcgi-mono-server4 /applications=/GRP_Premium:"$PWD"/src/ /socket=tcp:127.0.0.1:9000 >/tmp/grp_premium-fastcgi.log 2>&1 &)
nginx -p "$PWD/" -c nginx.conf
until curl -sf -o /dev/null http://127.0.0.1:8080/GRP_Premium/Service1.svc; do sleep 1; done
echo "GRP_Premium answers at http://127.0.0.1:8080/GRP_Premium/Service1.svc/GetRealtimePremium"
