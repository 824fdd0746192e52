#!/usr/bin/env bash
# Builds the solution and runs every test. The program's form tests (AppUI.Tests) keep the
# library's state in statics, so each of their classes runs in a process of its own: a project
# one class leaves open cannot then reach the next.
cd "$(dirname "$0")/.."
dotnet build Winflows.slnx -c Release || exit 1
status=0
xvfb-run -a dotnet test tests/WinflowsCalcDLL.Tests -c Release --no-build || status=1
xvfb-run -a dotnet test tests/Stubs.Tests -c Release --no-build || status=1
for class in $(sed -n 's/^    public class \([A-Za-z]*Tests\).*/\1/p' tests/AppUI.Tests/*Tests.cs); do
  xvfb-run -a dotnet test tests/AppUI.Tests -c Release --no-build --filter "FullyQualifiedName~AppUI.Tests.$class." || status=1
done
exit $status
