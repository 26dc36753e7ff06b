using System;
using System.Globalization;

// dotnet run --project example: opens SampleScene and reads one command a line (see README).
static class Program
{
    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var 主机 = new 主机(Console.Out);
        string line;
        while (UnityEngine.Engine.Running && (line = Console.ReadLine()) != null)
            主机.执行(line);
    }
}
