/*
 * Checks two rules with no form involved. The first is GridBlock's conflict detection over
 * positions added through Position. The second is FilesControl.PhIsCorrect's verdicts on
 * recordings written to a temp folder with PlanAndReleaseTests.WriteWav.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FilesControl;
using MediaPlanner.ObjectModel;
using Xunit;

namespace Program.Tests.MediaPlanner.Spots
{
    /// <summary>
    /// The rules behind the schedule and the file control: the conflicts of a block's positions
    /// and the kinds of file error.
    /// </summary>
    public class ScheduleRulesTests
    {
        /// <summary>
        /// Position builds a ReferenceItem for a new Phonogram with the given duration and
        /// covenantee, the version, the placement and the block's next free number. It adds the
        /// item to the block and returns it so tests can use it as a dictionary key.
        /// </summary>
        private static ReferenceSet<Phonogram>.ReferenceItem Position(GridBlock block, int covenantee, int seconds, TrailerPlacementMethod placement, int version = 1)
        {
            ReferenceSet<Phonogram>.ReferenceItem phRef = new ReferenceSet<Phonogram>.ReferenceItem(new Phonogram { Duration = seconds, CovenanteeID = covenantee },
                version, new PositionAttribute { Placement = placement }, block.Phonograms.GetNewNumber());
            block.Phonograms.Add(phRef);
            return phRef;
        }

        [Fact]
        public void BlockConflictsAreOverflowSharedPlacesAndOneClientTwice()
        {
            // The block duration is in milliseconds, so 60000 is 60 s. This matches the 65000 of
            // occupation for 30 + 20 + 15 s.
            GridBlock block = new GridBlock { Duration = 60000 };
            ReferenceSet<Phonogram>.ReferenceItem first = Position(block, 1, 30, TrailerPlacementMethod.FirstInBlock);
            ReferenceSet<Phonogram>.ReferenceItem alsoFirst = Position(block, 2, 20, TrailerPlacementMethod.FirstInBlock);
            ReferenceSet<Phonogram>.ReferenceItem last = Position(block, 1, 15, TrailerPlacementMethod.LastInBlock);
            // This position is the only one in version 0, so it takes no part in the checks for
            // version 1.
            ReferenceSet<Phonogram>.ReferenceItem otherVersion = Position(block, 3, 60, TrailerPlacementMethod.LastInBlock, 0);

            Dictionary<ReferenceSet<Phonogram>.ReferenceItem, List<Conflicts>> conflicts = block.GetConflicts(1);
            // For version 1, the keys are exactly the three version-1 positions, in the order they
            // were added.
            Assert.Equal(new[] { first, alsoFirst, last }, conflicts.Keys);
            // The first position clashes with alsoFirst over the first place and shares covenantee
            // 1 with last.
            Assert.Equal(new[] { Conflicts.MoreThenOneFirstTrailer, Conflicts.MoreThenOneSpotInBlockForClient }, conflicts[first].ToArray());
            Assert.Equal(new[] { Conflicts.MoreThenOneFirstTrailer }, conflicts[alsoFirst].ToArray());
            // 30 + 20 + 15 s end past the block's 60 s: only the position that crosses it overflows.
            Assert.Equal(new[] { Conflicts.MaxBlockLengthOverflow, Conflicts.MoreThenOneSpotInBlockForClient }, conflicts[last].ToArray());
            // Occupation counts only version 1: 30 + 20 + 15 s = 65000 ms. The 60 s of version 0
            // is left out.
            Assert.Equal(65000, block.GetOccupation(1));
            // Indexing would throw if the key were missing, so the lone version-0 position does
            // get an entry, with an empty list.
            Assert.Empty(block.GetConflicts(0)[otherVersion]);
        }

        [Fact]
        public void FileControlTellsMissingEmptyUndatedAndMismatchedRecordings()
        {
            string folder = Path.Combine(Path.GetTempPath(), "planner-files");
            Directory.CreateDirectory(folder);
            // The folder holds a valid 12 s recording, a header with no samples, and plain text
            // under a .wav name.
            string good = Path.Combine(folder, "good.wav"), text = Path.Combine(folder, "text.wav"), empty = Path.Combine(folder, "empty.wav");
            PlanAndReleaseTests.WriteWav(good, 12);
            PlanAndReleaseTests.WriteWav(empty, 0);
            File.WriteAllText(text, "not a recording");
            string reason;

            // A 12 s file passes with a stored 13 but fails with 14. A one-second difference is
            // tolerated here and two is not.
            Assert.True(FilesControl.FilesControl.PhIsCorrect(new ExternalPhonogram { FileName = good, Duration = 13 }, out reason));
            Assert.Null(reason);
            Assert.False(FilesControl.FilesControl.PhIsCorrect(new ExternalPhonogram { FileName = Path.Combine(folder, "none.wav"), Duration = 12 }, out reason));
            // Only the start of this reason is fixed; what follows it is not checked.
            Assert.StartsWith("Str_FileNotFound", reason);
            Assert.False(FilesControl.FilesControl.PhIsCorrect(new ExternalPhonogram { FileName = text, Duration = 12 }, out reason));
            Assert.Equal("Str_RuntimeIsNil", reason);
            Assert.False(FilesControl.FilesControl.PhIsCorrect(new ExternalPhonogram { FileName = empty, Duration = 12 }, out reason));
            Assert.Equal("Str_RuntimeIsNil", reason);
            // A stored duration of 0 is reported as such even though the file itself is valid.
            Assert.False(FilesControl.FilesControl.PhIsCorrect(new ExternalPhonogram { FileName = good, Duration = 0 }, out reason));
            Assert.Equal("Str_DurationIsNil", reason);
            Assert.False(FilesControl.FilesControl.PhIsCorrect(new ExternalPhonogram { FileName = good, Duration = 14 }, out reason));
            Assert.Equal("Str_Duration: 12 <> 14", reason);
        }
    }
}
