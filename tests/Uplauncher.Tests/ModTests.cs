/*
 * Checks that MyModmanagerModel.BuildList pages through Database.p2Database.Usermods in sixes,
 * with pages counted from zero. With 13 mods, page 1 holds Mod6 to Mod11.
 */
using System.Linq;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.Launcherdatabase.Categories;
using ObroNo.Uplauncher.MVVM.ViewModel;
using Xunit;

namespace ObroNo.Uplauncher.Tests
{
    public class ModTests
    {
        [Fact]
        public void BuildList_PagesInSixes_AndAPagePastTheEndIsEmpty()
        {
            Database.p2Database = new PP2Database();
            for (int i = 0; i < 13; i++)
            {
                Database.p2Database.Usermods.Add(new Gamemod { Name = "Mod" + i });
            }

            MyModmanagerModel.BuildList(1);
            Assert.Equal(Enumerable.Range(6, 6).Select(i => "Mod" + i),
                MyModmanagerModel.Usermods.Select(m => m.Name));

            // Page 2 would hold only Mod12, so page 3 starts at index 18, past the end, and comes
            // out empty.
            MyModmanagerModel.BuildList(3);
            Assert.Empty(MyModmanagerModel.Usermods);
        }
    }
}
