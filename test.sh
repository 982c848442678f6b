#!/usr/bin/env bash
# Installs, builds and starts IDM, then runs the tests (tests/IDM.Tests) under Mono.
set -euo pipefail
cd "$(dirname "$0")"
./install.sh
./start.sh
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/IDM.Tests/bin/Debug/net48/IDM.Tests.dll -parallel none | tee .run/tests.log
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' .run/tests.log | tail -1)
total=$(echo "$summary" | sed -E 's/Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+), Failed: ([0-9]+)/\1 + \2/')
failed=$((failed))
echo "$((total - failed)) passed, $failed failed"
exit $status
