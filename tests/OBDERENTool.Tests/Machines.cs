/*
 * Starts one MinerMachine server per given loopback address, with logging discarded, and stops
 * them all on Dispose.
 */
using System;
using System.IO;
using System.Linq;
using MinerStub;

namespace OBDERENTool.Tests
{
    /// <summary>
    /// Stand-in miners on loopback addresses for one test; Dispose stops them.
    /// </summary>
    sealed class Machines : IDisposable
    {
        public readonly MinerMachine[] All;

        public Machines(params string[] ips)
        {
            All = ips.Select(ip => new MinerMachine(ip) { Log = TextWriter.Null }).ToArray();
            foreach (MinerMachine machine in All)
            {
                machine.Start();
            }
        }

        /// <summary>
        /// Machines come back in the order their addresses were given.
        /// </summary>
        public MinerMachine this[int i] => All[i];

        public void Dispose()
        {
            foreach (MinerMachine machine in All)
            {
                machine.Stop();
            }
        }
    }
}
