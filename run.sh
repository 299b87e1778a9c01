# Builds the site and serves it on localhost:9000
dotnet build -o bin || exit
trap 'kill 0' EXIT
fastcgi-mono-server4 /socket=tcp:127.0.0.1:9001 /applications=/:. &
nginx -c "$PWD/nginx.conf"
