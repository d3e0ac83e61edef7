using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xunit;

namespace DWIN_DevTools.Tests
{
    public class UpdateListExtensionTests
    {
        [Fact]
        public void Update_SyncsDriveListInPlace()
        {
            var driveList = new ObservableCollection<string> { @"E:\ (CARD)", @"F:\ (OLD)", @"G:\ (PANEL)" };
            var drives = new List<string> { @"H:\ (NEW)", @"G:\ (PANEL)", @"I:\ (NEXT)", @"E:\ (CARD)" };

            UpdateListExtension.Update(driveList, drives);

            // Stale F:\ is gone, E:\ and G:\ keep their order, H:\ and I:\ are appended in source order.
            Assert.Equal(new[] { @"E:\ (CARD)", @"G:\ (PANEL)", @"H:\ (NEW)", @"I:\ (NEXT)" }, driveList);
        }
    }
}
