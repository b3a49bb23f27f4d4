// Stand-in for a mining machine (a device), used so that the tool runs and is tested on one machine.
// Usage: MinerStub.exe [--model NAME] IP [IP ...] [--model NAME] [IP ...]   (IPs in 127.0.0.0/8)

using System;
using System.Collections.Generic;
using System.Threading;

namespace MinerStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            List<MinerMachine> machines = new List<MinerMachine>();
            string model = "DG1+";
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "--model" && i + 1 < args.Length)
                    {
                        model = args[++i];
                        continue;
                    }
                    MinerMachine machine = new MinerMachine(args[i], model);
                    machine.Start();
                    machines.Add(machine);
                    Console.WriteLine("Miner " + machine.IP + " (" + machine.Model + ") on ports 80 and 9588");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("MinerStub: " + ex.Message);
                machines.ForEach(m => m.Stop());
                return 1;
            }
            if (machines.Count == 0)
            {
                Console.Error.WriteLine("Usage: MinerStub.exe [--model NAME] IP [IP ...]");
                return 2;
            }

            Console.WriteLine("Press Enter to stop.");
            string line = null;
            try
            {
                line = Console.ReadLine();
            }
            catch (Exception)
            {
                // No usable standard input.
            }
            if (line == null)
                Thread.Sleep(Timeout.Infinite);   // stdin closed or /dev/null: run until killed
            machines.ForEach(m => m.Stop());
            return 0;
        }
    }
}
