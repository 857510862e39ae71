// Runs the host on the commands read from standard input, one a line, until quit or end of input.
using System;

public static class Program
{
    public static void Main()
    {
        var host = new Host(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && host.Do(line)) { }
    }
}
