/*
 * Stand-in for the installation's own pmcustomsave.exe and pmcustomretrieve.exe, which the updater
 * copies from its package and launches in the installation folder. The real tools save the
 * customer's custom work to the Custom folder and bring it back afterwards; they belong to the
 * installation and are not part of this repository. This one only leaves a one-line trace of its
 * run, named after the file it was started as, in its working folder, and exits.
 */
using System;
using System.IO;

namespace PmCustomTool
{
    static class Program
    {
        static void Main()
        {
            string name = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
            File.AppendAllText(Path.Combine(Environment.CurrentDirectory, name + ".log"),
                name + " ran at " + DateTime.Now.ToString("s") + " in " + Environment.CurrentDirectory + Environment.NewLine);
        }
    }
}
