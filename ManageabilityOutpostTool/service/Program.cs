using System;
using System.ServiceProcess;

namespace ManageabilityOutpostToolService
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the service.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new OutpostService());
        }
    }
}
