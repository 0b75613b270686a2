@echo off
rem Stand-in for the NorroZo installer, served by the local update feed in stubs/update-feed.
rem It installs nothing: it only shows that the update was downloaded and started.
echo NorroZo update stand-in: nothing to install.
pause
