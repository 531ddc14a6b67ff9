#!/usr/bin/env bash
# Builds every part, starts the stand-ins and runs all tests under Mono.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build ObleNo.slnx -nologo -v q -clp:ErrorsOnly
bash standins.sh
out=$(mktemp)
set +e
# The tests' database file goes to the user's documents folder: give them a fresh one.
export HOME_TESTS="$PWD/data/testhome"; rm -rf "$HOME_TESTS"; mkdir -p "$HOME_TESTS"
HOME="$HOME_TESTS" xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/ObleNo.Tests/bin/Debug/ObleNo.Tests.dll -parallel none -noshadow | tee "$out"
rc=$?
set -e
line=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -1)
read -r total errors failed skipped <<<"$(echo "$line" | grep -Eo '[0-9]+' | tr '\n' ' ')"
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, ${skipped:-0} skipped"
[ -n "$line" ] && [ "$rc" = 0 ] && [ "$total" -gt 0 ]
