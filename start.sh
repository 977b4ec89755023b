#!/bin/bash
# Builds the site and starts it on 127.0.0.1: RabbitMQ for the queue, fastcgi-mono-server4 and nginx.
set -e
cd "$(dirname "$0")"
dotnet build BackEnd.csproj
rabbitmq-server -detached 2> /dev/null || true
until rabbitmqctl -q await_startup > /dev/null 2>&1; do sleep 1; done
pkill -f fastcgi-mono-server4 || true
nginx -p $PWD/ -c nginx.conf -s stop 2> /dev/null || true
fastcgi-mono-server4 /applications=/:$PWD/src/ /socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1 &
nginx -p $PWD/ -c nginx.conf
until curl -sf -o /dev/null http://127.0.0.1:8080/signin.axd; do sleep 1; done
echo "http://127.0.0.1:8080/"
