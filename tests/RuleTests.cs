/*
 * Tests game code directly rather than through play: the level reader, the grid of star positions
 * and the purchase handler.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class RuleTests : PlayerTest {

	[Fact]
	public void LevelsAreReadRowMajorAndAFileInPersistentDataComesBeforeTheBundledOne () {
		string file = Path.Combine(Application.persistentDataPath, "Game");
		File.WriteAllText(file, "<Levels><Level id=\"7\"><matrix>" + string.Join(",", Enumerable.Range(0, 36)) + "</matrix><tap>3</tap></Level></Levels>");
		try {
			XMLParsing.Level level = Assert.Single(new XMLParsing(6, 6).Levels);
			Assert.Equal(7, level.id);
			Assert.Equal(3, level.tap);
			// Row 1, column 2 is the ninth number, 1 × 6 + 2 = 8, so the list fills each row
			// before the next.
			Assert.Equal(8, level.matrix[1, 2]);
			Assert.Equal(35, level.matrix[5, 5]);
		}
		finally {
			File.Delete(file);
		}
		// Once that file is deleted, the bundled levels load, and there are ten of them.
		Assert.Equal(10, new XMLParsing(6, 6).Levels.Count);
	}

	[Fact]
	public void GridPositionsStartInsideTheMarginAndEachCallAppends () {
		Start();
		GridPositionGenerator grid = new GridPositionGenerator();
		grid.GenerateGridPosition(.1f, Camera.main, 6, 6);
		// 800 pixels less a 10% margin each side make cells of 106.7; rows start 2.5 cells above the middle.
		Vector3 first = Camera.main.WorldToScreenPoint(new Vector3(grid.StarPosition[0].x, grid.StarPosition[0].y, 0));
		Vector3 last = Camera.main.WorldToScreenPoint(new Vector3(grid.StarPosition[35].x, grid.StarPosition[35].y, 0));
		Assert.Equal(133.3f, first.x, 0.1f);
		Assert.Equal(906.7f, first.y, 0.1f);
		Assert.Equal(666.7f, last.x, 0.1f);
		Assert.Equal(373.3f, last.y, 0.1f);
		grid.GenerateGridPosition(.1f, Camera.main, 6, 6);
		// The second call adds another 36 positions to the first 36 rather than replacing them.
		Assert.Equal(72, grid.StarPosition.Count);
	}

	[Fact]
	public void PurchaseHandlerAcceptsOnlyItsSkuAndFinishesAndReportsAPurchase () {
		GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
		Assert.True(handler.IsValidPurchase("android.test.purchased"));
		// The product id must match in case, and null is rejected rather than throwing.
		Assert.False(handler.IsValidPurchase("android.test.Purchased"));
		Assert.False(handler.IsValidPurchase(null));
		Purchase purchase = new Purchase();
		handler.OnInAppPurchaseFinished(purchase);
		Assert.True(purchase.finished);
		// The result message is left in a static field of the script class.
		Assert.Equal("Purchase Succeeded! Credit user here.", GoogleMobileAdsDemoScript.OutputMessage);
	}

	class Purchase : IInAppPurchaseResult {
		public bool finished;

		public void FinishPurchase () {
			finished = true;
		}
	}
}
