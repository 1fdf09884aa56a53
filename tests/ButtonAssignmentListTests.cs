/*
 * Checks how a new CynosaProProfile fills its button groups from the shipped list file one
 * directory above the test binaries. The groups must match the file's JSON array in order. A
 * missing or truncated file must give an empty list.
 */
using System;
using System.IO;
using System.Linq;
using Contract.Common;
using Newtonsoft.Json;
using Xunit;

namespace Ixtelin.Synapse3.Model.Tests
{
    // One class, so that the test that moves the shipped file away never runs beside the other.
    public class ButtonAssignmentListTests
    {
        private static readonly string ListFile = Path.Combine(AppContext.BaseDirectory, "..", "ButtonAssignmentList_CynosaPro.txt");

        [Fact]
        public void NewProfileHoldsTheGroupsOfTheShippedFileInItsOrder()
        {
            var expected = JsonConvert.DeserializeObject<ButtonGroup[]>(File.ReadAllText(ListFile)).Select(group => group.Name);

            var profile = new CynosaProProfile();

            Assert.NotEmpty(profile.GetSetButtonGroup);
            Assert.Equal(expected, profile.GetSetButtonGroup.Select(group => group.Name));
        }

        [Fact]
        public void MissingOrBrokenFileLeavesTheListEmpty()
        {
            var movedFile = ListFile + ".moved";
            // Renaming rather than deleting lets the finally block restore the file even when an
            // assertion fails.
            File.Move(ListFile, movedFile);
            try
            {
                Assert.Empty(new CynosaProProfile().GetSetButtonGroup);

                File.WriteAllText(ListFile, "[ { \"Name\": ");
                Assert.Empty(new CynosaProProfile().GetSetButtonGroup);
            }
            finally
            {
                // The truncated copy goes first, since File.Move fails when the target already
                // exists.
                File.Delete(ListFile);
                File.Move(movedFile, ListFile);
            }
        }
    }
}
