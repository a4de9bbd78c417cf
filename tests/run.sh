#!/usr/bin/env bash
cd "$(dirname "$0")/.."
dotnet build -nologo -v q >/dev/null || exit 1
app=$PWD/bin/Debug/net48
passed=0 failed=0

launch() {
    cp stubs/firefox.exe $app/
    local profile=$HOME/.local/share/Obmeto/OpenBrowser/Profiles/default
    local out=$(timeout 30 mono $app/OpenBrowser.exe https://example.org/a 'http://example.org/a b' ftp://example.org/ word)
    [ "$out" = "$app -no-remote -profile $profile https://example.org/a http://example.org/a%20b" ] && [ -d $profile ]
}

incomplete_archive() {
    rm -f $app/firefox.exe
    timeout 60 xvfb-run -a bash -c "mono $app/OpenBrowser.exe https://example.org/ & w=\$(timeout 30 xdotool search --sync --onlyvisible --name '^OpenBrowser\$') && xdotool windowfocus --sync \$w key Return && wait \$!" && [ -z "$(ls -A $HOME)" ]
}

for test in launch incomplete_archive; do
    if HOME=$(mktemp -d) $test; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAILED: $test"; fi
done
echo "$passed passed, $failed failed"
[ $failed = 0 ]
