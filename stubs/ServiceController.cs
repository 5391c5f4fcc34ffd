// Stand-in for the Windows service manager's System.ServiceProcess.ServiceController, which Mono
// leaves unimplemented. Built instead of the framework's off Windows only (SS-Optimizer.csproj).
// It keeps each service's state for the life of the process (every service starts Running) and
// says on standard error which service it stopped.
using System;
using System.Collections.Generic;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1, StartPending = 2, StopPending = 3, Running = 4,
        ContinuePending = 5, PausePending = 6, Paused = 7
    }

    public class ServiceController
    {
        static readonly Dictionary<string, ServiceControllerStatus> States = new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);
        readonly string name;

        public ServiceController(string name)
        {
            this.name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                lock (States)
                    return States.TryGetValue(name, out var status) ? status : ServiceControllerStatus.Running;
            }
        }

        public void Stop()
        {
            lock (States)
                States[name] = ServiceControllerStatus.Stopped;
            Console.Error.WriteLine("service stand-in: stopped " + name);
        }
    }
}
