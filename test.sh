#!/usr/bin/env bash
# Builds both programs, the stand-ins and the tests, then runs the tests under Mono.
set -e
cd "$(dirname "$0")"
dotnet build RemoteDesktopManager.slnx -c Release -nologo -v:q -clp:NoSummary
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472)/xunit.console.exe
MONO_IOMAP=all mono "$runner" tests/RemoteDesktopManager.Tests/bin/Release/net48/RemoteDesktopManager.Tests.dll -noshadow -parallel none
