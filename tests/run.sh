#!/usr/bin/env bash
# Runs the built launcher under Mono as a user would, with stubs/browser in the browsers' places.
root=$(cd "$(dirname "$0")/.." && pwd) exe=$root/bin/Debug/net48/ClientLauncher.exe
url=--app=https://portal.example/ edge=Microsoft/Edge/Application/msedge.exe pass=0 fail=0
export MONO_IOMAP=all
fresh() {
  export XDG_DATA_HOME=$(mktemp -d) && cd "$XDG_DATA_HOME" || exit 1
  for p in "$@"; do mkdir -p "${p%/*}" && cp "$root/stubs/browser" "$p"; done
}
check() { if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: '$2'"; fi; }

fresh $edge Google/Chrome/Application/chrome.exe
check "Edge wins over Chrome" "$(mono "$exe" 2>&1)" "msedge.exe $url"
chmod -x $edge
check "Edge fails to start, Chrome next" "$(mono "$exe" 2>&1)" "chrome.exe $url"

fresh
xvfb-run -a bash -c 'mono "$0" & for i in $(seq 60); do
  xwininfo -name "Portal Client" >/dev/null 2>&1 && { kill $!; exit 0; }; sleep 0.5; done; kill $!; exit 1' "$exe"
check "no browser: message box" $? 0
echo "$pass passed, $fail failed"
[ $fail = 0 ]
