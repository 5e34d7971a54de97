#!/usr/bin/env bash
# Builds everything, then runs the tests under Mono and Xvfb with a throwaway home folder.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build OutlookAddIn3.slnx -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export HOME="$(mktemp -d)" MONO_IOMAP=all
xvfb-run -a mono "$runner" tests/OutlookAddIn3.Tests/bin/Debug/net48/OutlookAddIn3.Tests.dll
