#!/bin/sh
# Builds every project and runs the tests under Mono and Xvfb, installing what is missing.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v pg_ctlcluster >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb postgresql
fi
# MediaPlanner's database server, its database and a fresh one for the tests.
MediaPlanner/sql/setup.sh mediaplanner
MediaPlanner/sql/setup.sh --fresh mediaplanner_test
dotnet build Program.sln
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/Program.Tests/bin/Debug/net48/Program.Tests.dll
