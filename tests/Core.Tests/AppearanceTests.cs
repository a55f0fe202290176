using System.Drawing;
using Infragistics.Win;
using Xunit;

namespace Core.Tests
{
	// The merge rules of appearances: the first source that sets a requested property wins.
	public class AppearanceTests
	{
		[Fact]
		public void MergeTakesOnlyRequestedUnresolvedSetProperties()
		{
			AppearanceData result = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.TextHAlign;

			AppearanceData first = new AppearanceData();
			first.BackColor = Color.Red;
			first.BorderColor = Color.Blue;              // not requested
			AppearanceData.Merge(ref result, ref first, ref requested);

			AppearanceData second = new AppearanceData();
			second.BackColor = Color.Green;              // already resolved by the first
			second.ForeColor = Color.Yellow;
			AppearanceData.Merge(ref result, ref second, ref requested);

			Assert.Equal(Color.Red, result.BackColor);
			Assert.Equal(Color.Yellow, result.ForeColor);
			Assert.True(result.BorderColor.IsEmpty);
			Assert.Equal(AppearancePropFlags.TextHAlign, requested);
		}

		[Fact]
		public void AppearanceChangeNotifiesItsOwnerAndCollectionFindsItByKey()
		{
			AppearancesCollection appearances = new AppearancesCollection(null);
			Appearance appearance = appearances.Add("hot");
			int changes = 0;
			appearance.SubObjectPropChanged += delegate (Infragistics.Shared.PropChangeInfo info) { changes++; };

			appearance.BackColor = Color.Orange;
			appearance.BackColor = Color.Orange;  // no change, no notice
			Assert.Equal(1, changes);
			Assert.Same(appearance, appearances["hot"]);
		}
	}
}
