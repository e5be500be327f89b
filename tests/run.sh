#!/bin/bash
# Builds both programs and runs the tests, each test class in a test host of its own: the program keeps its
# state in statics and threads (window, config, sensor), so one class can't leave it behind for the next.
# Run from the repository root: MONO_IOMAP=all xvfb-run -a bash tests/run.sh
set -u
cd "$(dirname "$0")/.."
dotnet build HeartTracker.sln || exit 1
failed=0
for class in $(grep -ho "public class [A-Za-z]*Tests\b" tests/*.cs tests/Full/*.cs | awk '{print $3}' | sort -u); do
	timeout 900 dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName~Tests.$class." || { echo "FAILED: $class"; failed=1; }
done
exit $failed
