@echo off
rem Clears the PC history: recent files, Run box history, thumbnail and prefetch caches.
del /f /s /q "%APPDATA%\Microsoft\Windows\Recent\*" >nul 2>&1
reg delete "HKCU\Software\Microsoft\Windows\CurrentVersion\Explorer\RunMRU" /f >nul 2>&1
reg delete "HKCU\Software\Microsoft\Windows\CurrentVersion\Explorer\TypedPaths" /f >nul 2>&1
del /f /s /q "%LOCALAPPDATA%\Microsoft\Windows\Explorer\thumbcache_*.db" >nul 2>&1
del /f /q "C:\Windows\Prefetch\*" >nul 2>&1
exit
