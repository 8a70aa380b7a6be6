// Stand-in for Windows' service list (System.ServiceProcess.ServiceController), whose GetServices()
// Mono does not implement: one "OracleService<SID>" for each database that the stand-in Oracle
// holds, the <SID>.db files in the folder named by ORACLE_STANDIN_DATA.
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private ServiceController(string serviceName)
        {
            ServiceName = serviceName;
        }

        public string ServiceName { get; private set; }

        public static ServiceController[] GetServices()
        {
            string data = Environment.GetEnvironmentVariable("ORACLE_STANDIN_DATA") ?? ".";
            if (!Directory.Exists(data)) return new ServiceController[0];
            return Directory.GetFiles(data, "*.db")
                .Select(file => new ServiceController("OracleService" + Path.GetFileNameWithoutExtension(file)))
                .ToArray();
        }
    }
}
