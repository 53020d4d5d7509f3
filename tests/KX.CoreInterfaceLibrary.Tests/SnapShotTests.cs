/*
 * Defines small attributed classes and checks the flat key/value records that SnapShot builds from
 * them, along with the diffs between two states of one object. Record diffs a fresh snapshot
 * against null so that every recorded key comes back in Removed, which lets a test compare the
 * whole record in one assertion. The expected keys show the scheme: the root name, dotted member
 * names, bracketed dictionary keys, two-digit list indexes, and a Count entry for each collection.
 */
using System;
using System.Collections.Generic;
using Jalrovik.Driver.Core.InterfaceLibrary.Tools;
using Xunit;

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tests
{
    public class SnapShotTests
    {
        #region Classes to snapshot
        [SnapShot]
        public class PrintSettings
        {
            [SnapShotMember]
            public int Copies { get; set; }

            [SnapShotMember]
            public Dictionary<string, string> Trays { get; set; } = new Dictionary<string, string>();
        }

        [SnapShot]
        public class Tray
        {
            [SnapShotMember]
            public string Name { get; set; }

            /// <summary>
            /// Has no SnapShotMember, so the expected records leave it out unless a
            /// PropertiesToExpand list names it, as Paper.Tray does.
            /// </summary>
            public int Size { get; set; }

            /// <summary>
            /// Main is not expanded, and the test expects "Tray A" for it, which is what this
            /// method returns.
            /// </summary>
            public override string ToString()
            {
                return "Tray " + Name;
            }
        }

        [SnapShot]
        public class Device
        {
            [SnapShotMember(Name = "Model")]
            public string DeviceName { get; set; } = "M1";

            /// <summary>
            /// The expected key is "s.Serial", so the test relies on a blank Name falling back to
            /// the property name, and a null value being recorded as "[null]".
            /// </summary>
            [SnapShotMember(Name = " ")]
            public string Serial { get; set; }

            [SnapShotMember(ExpandAllProperties = false)]
            public Tray Main { get; set; } = new Tray { Name = "A" };

            /// <summary>
            /// Expanded without a list of properties, it yields only s.Expanded.Name, because Size
            /// is not marked.
            /// </summary>
            [SnapShotMember]
            public Tray Expanded { get; set; } = new Tray { Name = "B", Size = 4 };

            [SnapShotMember]
            public virtual int Speed { get; set; } = 30;
        }

        /// <summary>
        /// Has no SnapShot attribute of its own, yet the test expects the inherited members, plus
        /// "s.ColorSpeed" in place of "s.Speed".
        /// </summary>
        public class ColorDevice : Device
        {
            [SnapShotMember(Name = "ColorSpeed")]
            public override int Speed { get; set; } = 20;
        }

        [SnapShot]
        public class Paper
        {
            [SnapShotMember(PropertiesToExpand = "Name, Size")]
            public Tray Tray { get; set; } = new Tray { Name = "A", Size = 1 };

            [SnapShotMember(PropertiesToExpand = "Name")]
            public List<Tray> List { get; set; } = new List<Tray> { new Tray { Name = "B" }, new Tray(), null };

            [SnapShotMember(PropertiesToExpand = "Size")]
            public Dictionary<string, Tray> ByName { get; set; } = new Dictionary<string, Tray> { ["D"] = new Tray { Size = 2 } };

            [SnapShotMember]
            public Dictionary<string, string> Notes { get; set; } = new Dictionary<string, string> { ["E"] = null };
        }
        #endregion

        /// <summary>
        /// Every key the snapshot records, read back as the Removed part of a diff against nothing.
        /// </summary>
        private static Dictionary<string, string> Record(object obj)
        {
            return new SnapShot(obj, "s").GetDiff(null).Removed;
        }

        [Fact]
        public void GetDiff_ReportsModifiedAddedAndRemovedKeys()
        {
            var settings = new PrintSettings { Copies = 1 };
            settings.Trays["A4"] = "Tray 1";
            settings.Trays["Letter"] = "Tray 2";
            var snapShot = new SnapShot(settings, "settings");

            settings.Copies = 2;
            settings.Trays.Remove("Letter");
            settings.Trays["A3"] = "Tray 3";
            SnapShotDiff diff = snapShot.GetDiff(settings);

            // Copies went from 1 to 2, and the entry holds the old value, then the new one, as
            // strings.
            Assert.Equal(Tuple.Create("1", "2"), diff.Modified["settings.Copies"]);
            Assert.Equal(new Dictionary<string, string> { ["settings.Trays[A3]"] = "Tray 3" }, diff.Added);
            Assert.Equal(new Dictionary<string, string> { ["settings.Trays[Letter]"] = "Tray 2" }, diff.Removed);
            // A4 keeps its value, and Count stays at 2 because one tray is removed and another
            // added, so neither appears as Modified.
            Assert.DoesNotContain("settings.Trays[A4]", diff.Modified.Keys);
            Assert.DoesNotContain("settings.Trays.Count", diff.Modified.Keys);
        }

        [Fact]
        public void Record_NamesExpandsAndInheritsMembers()
        {
            var expected = new Dictionary<string, string>
            {
                ["s.Model"] = "M1",
                ["s.Serial"] = "[null]",
                ["s.Main"] = "Tray A",
                ["s.Expanded.Name"] = "B",
                ["s.ColorSpeed"] = "20",
            };

            Assert.Equal(expected, Record(new ColorDevice()));
        }

        [Fact]
        public void Record_ExpandsTheNamedPropertiesOfObjectsListsAndDictionaries()
        {
            var expected = new Dictionary<string, string>
            {
                ["s.Tray.Name"] = "A",
                ["s.Tray.Size"] = "1",
                ["s.List[00].Name"] = "B",
                ["s.List[01].Name"] = "[null]",
                ["s.List[02].Name"] = "[null]",
                ["s.List.Count"] = "3",
                ["s.ByName[D].Size"] = "2",
                ["s.ByName.Count"] = "1",
                ["s.Notes[E]"] = "[null]",
                ["s.Notes.Count"] = "1",
            };

            Assert.Equal(expected, Record(new Paper()));
        }
    }
}
