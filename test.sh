#!/usr/bin/env bash
# Builds and starts the site with start.sh, then drives it over HTTP with curl.
cd "$(dirname "$0")"
export PORT=${PORT:-8080}
url=http://127.0.0.1:$PORT
bash start.sh > site.log 2>&1 &
trap 'kill $!' EXIT
for i in {1..300}; do curl -sf -o /dev/null $url/Pages/Comments.aspx && break; sleep 1; done
passed=0 failed=0
check() { if [[ $2 =~ $3 ]]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: $2"; fi; }
connect() { curl -s "$url/signalr/poll?since=" | grep -o '[0-9]\+'; }
poll() { curl -s "$url/signalr/poll?since=$1"; }
hub=2b1c6a0e-1f7e-4c3e-9a7e-1d2f3a4b5c6d
send() { curl -s -o /dev/null -w '%{http_code}' -H 'Content-Type: application/json' $url/signalr/send \
    --data "{\"hub\":\"CommentHub\",\"method\":\"Send\",\"args\":[\"Ann\",\"$1\",${2:-1},\"$hub\",\"c1\",\"\",\"\"]}"; }
comment() { echo "<comment id=\\\"c1\\\"><message>$1</message></comment>"; }

page=$(curl -s -w '%{http_code}' $url/Pages/Comments.aspx)
check "page" "$page" 'id="form1".*id="divBody".*id="AddComment".*200$'
check "jquery" "$(curl -s -o /dev/null -w '%{http_code}' $url/node_modules/jquery/dist/jquery.min.js)" '^200$'
check "hubs" "$(curl -s $url/signalr/hubs)" 'commentHub = .*send: function'

a=$(connect) b=$(connect)
send "$(comment 'hello, did it fail')" > /dev/null
year=$(date +%Y)
check "broadcast to A" "$(poll $a)" "\"broadcastMessage\",\"args\":\[\"Ann\",\".*hello.*$year.*\",1,\"$hub\",\"c1\"\]"
check "broadcast to B" "$(poll $b)" '"broadcastMessage".*hello'

a=$(connect)
send "$(comment hello)" 0 > /dev/null
check "other user, no date" "$(poll $a)" 'u003ehello\\u003c/p\\u003e\\u003c/div\\u003e",0,'

a=$(connect)
check "empty message" "$(send "$(comment '')") $(poll $a)" '^200 \{"since":[0-9]+,"messages":\[\]\}$'
check "malformed XML" "$(send '<comment')" '^500$'

echo "$passed passed, $failed failed"
((failed == 0))
