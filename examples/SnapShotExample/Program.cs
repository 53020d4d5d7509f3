/*
 * Takes a snapshot of an attributed settings object, changes one scalar and one list, then prints
 * the Added, Removed and Modified parts of the diff against the live object. The snapshot has to
 * be taken before the changes, so that the diff can compare them.
 */
using System;
using System.Collections.Generic;
using Jalrovik.Driver.Core.InterfaceLibrary.Tools;

namespace SnapShotExample
{
    [SnapShot]
    public class PrintSettings
    {
        /// <summary>
        /// Default of 1 is the value the snapshot records, so the later change to 3 is what the
        /// diff can report.
        /// </summary>
        [SnapShotMember]
        public int Copies { get; set; } = 1;

        [SnapShotMember(Name = "Trays")]
        public List<string> PaperTrays { get; set; } = new List<string> { "Tray 1", "Tray 2", "Tray 3" };
    }

    public static class Program
    {
        public static void Main()
        {
            var settings = new PrintSettings();
            var snapShot = new SnapShot(settings, "settings");

            settings.Copies = 3;
            settings.PaperTrays.RemoveAt(0);

            SnapShotDiff diff = snapShot.GetDiff(settings);
            foreach (var item in diff.Added)
            {
                Console.WriteLine($"Added    {item.Key} = {item.Value}");
            }
            foreach (var item in diff.Removed)
            {
                Console.WriteLine($"Removed  {item.Key} = {item.Value}");
            }
            foreach (var item in diff.Modified)
            {
                // Each Modified entry pairs the old string with the new one, and "[none]" is
                // printed for a null on either side.
                Console.WriteLine($"Modified {item.Key}: {item.Value.Item1 ?? "[none]"} -> {item.Value.Item2 ?? "[none]"}");
            }
        }
    }
}
