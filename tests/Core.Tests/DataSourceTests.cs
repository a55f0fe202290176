using System.ComponentModel;
using Infragistics.Win.UltraWinDataSource;
using Xunit;

namespace Core.Tests
{
	// The data source's rows as the bound list that a grid listens to.
	public class DataSourceTests
	{
		[Fact]
		public void SetCountWithTheSameCountResetsTheListOnlyWhenAskedTo()
		{
			using (UltraDataSource source = new UltraDataSource())
			{
				source.Rows.SetCount(2);
				int resets = 0;
				source.Rows.ListChanged += delegate(object sender, ListChangedEventArgs e)
				{
					if (e.ListChangedType == ListChangedType.Reset)
						resets++;
				};

				source.Rows.SetCount(2);
				Assert.Equal(0, resets);
				source.Rows.SetCount(2, true);
				Assert.Equal(1, resets);
			}
		}
	}
}
