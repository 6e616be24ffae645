#!/bin/sh
# Builds everything and runs all the tests.
set -e
cd "$(dirname "$0")"
dotnet build 001_EvnoLorClientSideLogger/example
dotnet build tests
xvfb-run -a dotnet test tests --no-build
