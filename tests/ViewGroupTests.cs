/*
 * Tests that adding a child to a ViewGroup attaches its native view and applies its stored frame
 * and colour, that removing detaches it, and that HorizontalPages puts children in an inner view
 * that fills it.
 */
using CoreGraphics;
using Shared;
using UIKit;
using Xunit;

// The stand-in's focus and main loop are shared by all views, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	public class ViewGroupTests
	{
		[Fact]
		public void AddingAChildAttachesAndRefreshesItsNativeViewAndRemovingDetachesIt ()
		{
			var group = new ViewGroup ();
			var child = new ViewGroup { X = 5, Y = 6, Width = 70, Height = 80, BackgroundColor = 0xFF102030 };
			// The native frame and colour are overwritten first, so the later assertions show that
			// adding reapplies the stored values.
			child.RealView.Frame = new CGRect (0, 0, 1, 1);
			child.RealView.BackgroundColor = null;
			Assert.False (child.IsCanRefresh);

			group.AddChidren (child);
			Assert.True (child.IsCanRefresh);
			Assert.Same (group.RealView, child.RealView.Superview);
			Assert.Equal (new CGRect (5, 6, 70, 80), child.RealView.Frame);
			Assert.Equal (UIColor.FromRGBA (0x10, 0x20, 0x30, 0xFF), child.RealView.BackgroundColor);

			group.RemoveAt (0);
			Assert.False (child.IsCanRefresh);
			Assert.Equal (0, group.ChildrenCount);
			Assert.Empty (group.RealView.Subviews);
		}

		[Fact]
		public void ChildrenGoIntoAnInnerRealViewGroupThatFillsTheGroup ()
		{
			var pages = new HorizontalPages { X = 10, Width = 300, Height = 200 };
			var page = new ViewGroup ();
			pages.AddChidren (page);

			var inner = page.RealView.Superview;
			Assert.Same (pages.RealView, inner.Superview);
			// The inner view sits at 0, 0 even though the pages sit at x 10.
			Assert.Equal (new CGRect (0, 0, 300, 200), inner.Frame);
		}
	}
}
