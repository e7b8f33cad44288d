/*
 * Tests HorizontalPages through the UIScrollView that is the first subview of its native view and
 * whose subviews are the pages. Every test starts from a 1000 by 600 control with TCBJ and JMBJ
 * both 50, attached to a root and holding three empty pages.
 */
using System;
using CoreGraphics;
using Foundation;
using Shared;
using UIKit;
using Xunit;

namespace Tests
{
	public class HorizontalPagesTests
	{
		readonly HorizontalPages pages = new HorizontalPages { TCBJ = 50, JMBJ = 50, Width = 1000, Height = 600 };
		readonly ViewGroup root = new ViewGroup ();

		UIScrollView ScrollView {
			get { return (UIScrollView)pages.RealView.Subviews [0]; }
		}

		public HorizontalPagesTests ()
		{
			root.AddChidren (pages);
			for (int i = 0; i < 3; i++) {
				pages.AddChidren (new ViewGroup ());
			}
		}

		CGRect Page (int index)
		{
			return ScrollView.Subviews [index].Frame;
		}

		[Fact]
		public void PagesAreLaidOutAStrideApartAndShrinkAwayFromTheCentre ()
		{
			// The shown page 0 is inset 100 from each side, so it is 800 wide and full height. The
			// others are also 50 shorter at top and bottom. Pages lie 850 apart, so page 2 ends at
			// 2600, and the content, with the last 100 inset, is 2700.
			Assert.Equal (new CGRect (100, 0, 800, 600), Page (0));
			Assert.Equal (new CGRect (950, 50, 800, 500), Page (1));
			Assert.Equal (new CGRect (1800, 50, 800, 500), Page (2));
			Assert.Equal (new CGSize (2700, 600), ScrollView.ContentSize);

			pages.Width = 900;
			Assert.Equal (new CGRect (100, 0, 700, 600), Page (0));
			pages.Width = 1000;

			pages.JMBJ = 100;
			Assert.Equal (new CGRect (150, 0, 700, 600), Page (0));
			Assert.Equal (new CGRect (950, 100, 700, 400), Page (1));
		}

		[Fact]
		public void PageIndexScrollsToThePageAndReportsOnceTheAnimationHasEnded ()
		{
			var events = "";
			pages.PageChange += (view, index) => events += "page " + index + ";";
			pages.EndScrollAction += () => events += "end;";

			pages.PageIndex = 2;
			// Index 3 is past the last page and changes nothing. The offset 1700 is page 2 times
			// 850 and is set at once, but PageChange and EndScrollAction wait for the main loop.
			pages.PageIndex = 3;
			Assert.Equal (1700, (double)ScrollView.ContentOffset.X);
			Assert.Equal ("", events);
			NSRunLoop.RunMainLoop ();
			Assert.Equal ("page 2;end;", events);

			root.RemoveAll ();
			pages.PageIndex = 0;
			Assert.Equal (0, pages.PageIndex);
			Assert.Equal (1700, (double)ScrollView.ContentOffset.X);
		}

		[Theory]
		[InlineData (1, -30, true, 0)]
		[InlineData (1, 30, false, 2)]
		[InlineData (1, -10, true, 1)]
		[InlineData (0, -30, false, 0)]
		[InlineData (2, 30, true, 2)]
		public void ASwipeMovesOnePageAndAShortOneSnapsBack (int start, int dx, bool decelerate, int page)
		{
			pages.PageIndex = start;
			NSRunLoop.RunMainLoop ();
			var changes = "";
			var started = 0;
			var ended = 0;
			pages.PageChange += (view, index) => changes += index;
			pages.StartScrollAction += () => started++;
			pages.EndScrollAction += () => ended++;

			ScrollView.Drag (dx, decelerate);
			Assert.True (pages.ISScrolling);
			NSRunLoop.RunMainLoop ();
			Assert.False (pages.ISScrolling);
			Assert.Equal (1, started);
			Assert.Equal (1, ended);
			Assert.Equal (page, pages.PageIndex);
			Assert.Equal (page == start ? "" : page.ToString (), changes);
			Assert.Equal (850 * page, (double)ScrollView.ContentOffset.X);

			pages.ScrollEnabled = false;
			ScrollView.Drag (dx, decelerate);
			Assert.Equal (1, started);
		}

		[Fact]
		public void TheNeighboursTiltAwayWithPerspective ()
		{
			pages.TransformAngle = 30;
			pages.PageIndex = 1;
			pages.RefreshViewWithTransform3D ();

			var left = ScrollView.Subviews [0].Layer.Transform.Matrix;
			var front = ScrollView.Subviews [1].Layer.Transform;
			var right = ScrollView.Subviews [2].Layer.Transform.Matrix;
			// The page shown is flat apart from the perspective term. For a 30 degree angle the
			// left page's M11 is cos 30° and its M13 is −sin 30°, while the right page's M13 is
			// +0.5.
			Assert.Equal (-0.002f, front.m34);
			Assert.Equal (1, front.Matrix.M11);
			Assert.Equal (Math.Cos (Math.PI / 6), left.M11, 5);
			Assert.Equal (-0.5, left.M13, 5);
			Assert.Equal (0.5, right.M13, 5);
			Assert.True (left.M34 < 0);
		}

		[Fact]
		public void RemovingPagesLaysOutTheRestAndKeepsTheIndexInRange ()
		{
			pages.PageIndex = 2;
			pages.RemoveAt (3);
			Assert.Equal (3, pages.ChildrenCount);

			// Removing the shown page 2 moves the index to 1, which becomes the full-size page,
			// and the content shrinks to 950 + 800 + 100 = 1850.
			pages.RemoveAt (2);
			Assert.Equal (1, pages.PageIndex);
			Assert.Equal (new CGRect (950, 0, 800, 600), Page (1));
			Assert.Equal (new CGSize (1850, 600), ScrollView.ContentSize);

			pages.RemoveAll ();
			Assert.Equal (0, pages.ChildrenCount);
			Assert.Equal (0, pages.PageIndex);
		}
	}
}
