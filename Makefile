# make test: builds everything (the native stand-in in stubs/ comes with src/RalreRen's build)
# and runs the tests under Mono on a virtual display.
# make run: builds and starts GenICamFWUpdate.
XUNIT = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
APP = src/GenICamFWUpdate/bin/Debug/net48/GenICamFWUpdate.exe
export MONO_IOMAP = all

test:
	dotnet build tests/GenICamFWUpdate.Tests.csproj
	xvfb-run -a mono $(XUNIT) tests/bin/Debug/net48/GenICamFWUpdate.Tests.dll -noappdomain

run:
	dotnet build src/GenICamFWUpdate/GenICamFWUpdate.csproj
	mono $(APP)

.PHONY: test run
