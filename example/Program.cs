/*
 * Subscribes a console printer to OnTrance, then passes the command-line arguments to DataTrance.
 */
using System;
using System.Collections.Generic;

namespace RemoteTranceObject.Example
{
    /// <summary>
    /// Announces a transfer: source, destination, then the files.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            ClassFileInfo fileInfo = new ClassFileInfo();
            fileInfo.OnTrance += e => Console.WriteLine(e.SourceFilePath + " -> " + e.DestFilePath + ": " + string.Join(", ", e.FileList));
            // For arguments "/in /out a b", GetRange(2, 2) gives [a, b]. With fewer than two
            // arguments, indexing args throws before DataTrance runs.
            fileInfo.DataTrance(args[0], args[1], new List<string>(args).GetRange(2, args.Length - 2));
        }
    }
}
