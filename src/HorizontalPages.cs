/*
 * Implements a paged horizontal carousel on a UIScrollView subclass placed inside a plain
 * container view. ReLocation lays out child pages at width mPageWidth with gaps of pagePadding
 * (JMBJ), inset by rowPadding, which becomes TCBJ plus JMBJ once either of those is set. Drag
 * events record the starting offset. When the drag or its deceleration ends, GetMovePageIndex
 * picks the neighbouring page from the drag distance. The PageIndex setter scrolls there with
 * animation and flags a change, which SendIfPageChange reports through PageChange once the
 * animation ends. On every scroll, each page's height shrinks with its distance from the visible
 * center.
 */
using System;
using UIKitIOS=global::UIKit;
using CoreGraphics;
using CoreAnimation;

namespace Shared
{
	public class HorizontalPages:ViewGroup
	{
		readonly MyHorizontalPages iosUIScrolView;
		public System.Action<HorizontalPages,int> PageChange;
		public System.Action StartScrollAction;
		public System.Action EndScrollAction;

		public HorizontalPages()
		{
			viewGroup = new UIKitIOS.UIView ();
			iosUIScrolView = new MyHorizontalPages (this);
			// Event handlers are attached before the scroll view is configured, so every scroll
			// updates moveX and the page heights.
			InitMyHorizontalPagesEvent ();
			realViewGroup = iosUIScrolView;
			iosUIScrolView.ShowsHorizontalScrollIndicator = false;
			viewGroup.AddSubview (iosUIScrolView);
			pagePadding = Application.GetRealWidth (50);
			rowPadding = Application.GetRealWidth (100);
			mTCBJ = Application.GetRealWidth (50);
		}
		nfloat beforeXScrollX;
		nfloat moveX;
		void InitMyHorizontalPagesEvent()
		{
			iosUIScrolView.Scrolled += (s, e) => {
				// moveX is the offset change since the drag began. A positive value means the
				// content moved toward higher page indexes.
				moveX = iosUIScrolView.ContentOffset.X - beforeXScrollX;
				RefreshViewWithChangeHeight ();
			};
			iosUIScrolView.DraggingStarted += (sender, e) => {
				SetIsScrolling(true);
				beforeXScrollX = iosUIScrolView.ContentOffset.X;
				StartScrollAction?.Invoke();
			};
			iosUIScrolView.DecelerationStarted += (s, e) => {
				GetMovePageIndex ();
			};
			iosUIScrolView.DraggingEnded += (s, e) => {
				// Without deceleration the page is chosen here. Otherwise DecelerationStarted
				// chooses it, so each drag picks a page only once.
				if (!e.Decelerate) {
					GetMovePageIndex ();
				}
			};
			// Fires when the animated ScrollRectToVisible from the PageIndex setter finishes. This
			// is where a pending page change is reported and scrolling is marked as over.
			iosUIScrolView.ScrollAnimationEnded += (s, e) => {
				SendIfPageChange ();
				SetIsScrolling(false);
			};
		}
		void GetMovePageIndex()
		{
			// A drag longer than mTouchSlop moves exactly one page, however far it went, and stays
			// on the first or last page past the ends. A shorter drag re-assigns the same index,
			// which scrolls back to the current page.
			if (mTouchSlop < Math.Abs (moveX)) {
				// For example, on page 2 a moveX of -35 goes to page 1, while a moveX of 400 goes
				// to page 3 if that page exists.
				if (moveX < 0) {
					PageIndex = Math.Max (PageIndex - 1, 0);
				} else if (moveX > 0) {
					PageIndex = Math.Min (PageIndex + 1, ChildrenCount - 1);
				}
			} else {
				PageIndex = PageIndex;
			}
		}
		int mTouchSlop = 20;
		int pagePadding;//子页面间距

		public int JMBJ {
			get {
				return pagePadding;
			}

			set {
				pagePadding = value;
				// For example, TCBJ 50 and JMBJ 30 give a rowPadding of 80. Sizes are then
				// recomputed and pages relaid.
				rowPadding = mTCBJ + pagePadding;
				RefreshScrollWidth ();
				ReLocation ();
			}
		}

		int rowPadding;//距离父布局距离
		int mTCBJ;

		public int TCBJ {
			get {
				return mTCBJ;
			}
			set {
				mTCBJ = value;
				rowPadding = mTCBJ + pagePadding;
				RefreshScrollWidth ();
				ReLocation ();
			}
		}

		//滑动范围距离
		int mScrollWidth;
		int mPageWidth;

		void RefreshScrollWidth()
		{
			// For example, with a frame width of 750, rowPadding 100 and pagePadding 50, pages are
			// 550 wide and mScrollWidth is 600.
			this.mScrollWidth = (int)this.RealView.Frame.Width - 2 * rowPadding + pagePadding;
			this.mPageWidth = (int)this.RealView.Frame.Width - 2 * rowPadding;
		}
		void RefreshPageView()
		{
			RefreshViewWithChangeHeight ();
		}
		nfloat transformAngle = (nfloat)0.4363323129985824;
		public int TransformAngle
		{
			// Degrees are converted to radians. For example, 30 becomes about 0.5236.
			set{ transformAngle = (nfloat)(value*Math.PI/180.0);}
		}
		/// <summary>
		/// Applies a perspective transform: the current page is unrotated and its left and right
		/// neighbours are turned about the Y axis by opposite angles.
		/// </summary>
		public void RefreshViewWithTransform3D()
		{

			if (iosUIScrolView.Subviews.Length==0) {
				return;
			}

			// Clamps the index to the number of page subviews before it is used to index Subviews.
			if (PageIndex > iosUIScrolView.Subviews.Length - 1) {
				PageIndex = iosUIScrolView.Subviews.Length - 1;
			}


			CATransform3D transform3D =  CATransform3D.Identity;
			transform3D.m34 = -0.002f;
			CATransform3D transform3DRotateFront = transform3D.Rotate (0, 0, 1, 0);
			iosUIScrolView.Subviews [PageIndex].Layer.Transform = transform3DRotateFront;

			if (PageIndex-1 >= 0) {
				CATransform3D transform3DRotateLeft = transform3D.Rotate (transformAngle, 0, 1, 0);
				iosUIScrolView.Subviews [PageIndex - 1].Layer.Transform = transform3DRotateLeft;
			}

			if (PageIndex<=iosUIScrolView.Subviews.Length - 2) {
				CATransform3D transform3DRotateRight = transform3D.Rotate (-transformAngle, 0, 1, 0);
				iosUIScrolView.Subviews [PageIndex + 1].Layer.Transform = transform3DRotateRight;
			}
		}
		void RefreshViewWithChangeHeight()
		{

			if (iosUIScrolView.Subviews.Length==0) {
				return;
			}

			if (PageIndex > iosUIScrolView.Subviews.Length - 1) {
				PageIndex = iosUIScrolView.Subviews.Length - 1;
			}


			// Margin grows linearly with distance. For example, with Width 750, TCBJ 50 and JMBJ
			// 50, MaxDistance is 600. A page whose center is 300 away gets a margin of 25, so its
			// height is Height minus 50 at y 25.
			MaxDistance = (this.Width - 2 * TCBJ) - JMBJ;
			var centerX = iosUIScrolView.ContentOffset.X + this.iosUIScrolView.Frame.Width * 0.5f;
			foreach (var subView in iosUIScrolView.Subviews) {
				double distance = Math.Abs (subView.Center.X - centerX);
				var subMargin = 0;
				if (distance <= 0) {
					subMargin = 0;
				} else if (distance >= MaxDistance) {
					subMargin = JMBJ;
				} else {
					subMargin = (int)((distance / MaxDistance) * JMBJ);
				}
				var viewRect = subView.Frame;
				viewRect.Height = Height - subMargin * 2;
				viewRect.Y = subMargin;
				subView.Frame = viewRect;
			}
		}
		void RefreshViewWithScale()
		{
			if (iosUIScrolView.Subviews.Length==0) {
				return;
			}

			if (PageIndex > iosUIScrolView.Subviews.Length - 1) {
				PageIndex = iosUIScrolView.Subviews.Length - 1;
			}


			MaxDistance = (this.Width - 2 * TCBJ) - JMBJ;
			var centerX = iosUIScrolView.ContentOffset.X + this.iosUIScrolView.Frame.Width * 0.5f;
			foreach (var subView in iosUIScrolView.Subviews) {
				double distance = Math.Abs (subView.Center.X - centerX);
				nfloat subMargin;
				if (distance <= 0) {
					subMargin = 1.0f;
					subView.Transform = CGAffineTransform.MakeIdentity ();
				} else if (distance >= MaxDistance) {
					subMargin = 0.8f;
					subView.Transform = CGAffineTransform.MakeScale (0.8f, 0.8f);
				} else {
					nfloat nFloat = (nfloat)((distance / MaxDistance) * 0.2)+0.8f;
					subView.Transform = CGAffineTransform.MakeScale (0.8f, 0.8f);
				}
			}
		}

		public bool ScrollEnabled {
			get {
				return iosUIScrolView.ScrollEnabled;
			}
			set {
				iosUIScrolView.ScrollEnabled = value;
			}
		}

		int pageIndex;
		public int PageIndex {
			get {
				return pageIndex;
			}
			set {
				// Out-of-range values are ignored. With no children, every value is ignored.
				if (value < 0 || ChildrenCount <= value) {
					return;
				}
				int oldIndex = pageIndex;
				pageIndex = value;
				// The index is kept even when refresh is blocked, but no scrolling or change flag
				// happens then.
				if (!IsCanRefresh) {
					return;
				}
				var pageSize = this.iosUIScrolView.Frame.Size;
				RefreshPageView ();
				CGRect rect = new CGRect (this.pageIndex * pageSize.Width, 0, pageSize.Width, pageSize.Height);
				// Page 0 scrolls to offset 0. Other pages scroll so that rowPadding shows to their
				// left. For example, with rowPadding 100, page width 550 and gap 50, page 2 sits
				// at x 1300 and the target x is 1200.
				if (this.pageIndex != 0) {
					var childFrame = this.iosUIScrolView.Subviews [this.pageIndex].Frame;
					var x =(childFrame.X-rowPadding) ;
					rect = new CGRect (x, 0, pageSize.Width, pageSize.Height);
				}
				this.iosUIScrolView.ScrollRectToVisible (rect, true);

				// Only a real index change sets the flag. Re-assigning the same index scrolls back
				// without raising PageChange.
				if (oldIndex != pageIndex) {
					this.bSendPageChange = true;
				}
			}
		}

		bool bSendPageChange;
		private void SendIfPageChange() {
			if (bSendPageChange) {
				bSendPageChange = false;
				this.PageChange?.Invoke(this, this.pageIndex);
			}
			// EndScrollAction is raised after every finished scroll animation, whether or not the
			// page changed.
			EndScrollAction?.Invoke ();
		}

		bool isScrolling;
		public bool ISScrolling
		{
			get{ return isScrolling;}
		}
		void SetIsScrolling(bool scrolling)
		{
			// Logs only when the state actually flips.
			if (isScrolling == scrolling) {
				return;
			}
			RENVETOUtils.WriteLine (string.Format ("HorizontalPages StartScroll: {0}", scrolling));
			isScrolling = scrolling;
		}




		public override void AddChidren (View view)
		{
			base.AddChidren (view);
			ReLocation ();
        }
		public virtual void ReLocation()
		{
			if (iosUIScrolView.Subviews.Length == 0) {
				return;
			}
			var frame = iosUIScrolView.Subviews [0].Frame;
			frame.X = rowPadding;
			frame.Y = 0;
			frame.Width = mPageWidth;
			frame.Height = iosUIScrolView.Frame.Height;
			iosUIScrolView.Subviews [0].Frame = frame;


			for (int i = 1; i < iosUIScrolView.Subviews.Length; i++) {

				var viewFrame = iosUIScrolView.Subviews [i].Frame;
				viewFrame.Width = mPageWidth;
				viewFrame.Height = iosUIScrolView.Frame.Height;
				viewFrame.Y = 0;
				viewFrame.X = this.rowPadding + (mPageWidth + pagePadding) * i;
				iosUIScrolView.Subviews [i].Frame = viewFrame;
			}
            // The content ends rowPadding past the last page's right edge, so the last page can be
            // scrolled to the same inset as the others.
            iosUIScrolView.ContentSize = new CGSize (iosUIScrolView.Subviews[iosUIScrolView.Subviews.Length-1].Frame.Right + rowPadding, iosUIScrolView.Frame.Height);
			RefreshPageView ();
		}

		public override int Width {
			get {
				return base.Width;
			}
			set {
				base.Width = value;
				// The page width must be recomputed before ReLocation, which reads mPageWidth.
				RefreshScrollWidth ();
				ReLocation ();
				if (!IsCanRefresh) {
					return;
				}

			}
		}
		public override int Height {
			get {
				return base.Height;
			}
			set {
				base.Height = value;
				if (!IsCanRefresh) {
					return;
				}
			}
		}

		double MaxDistance;
		class MyHorizontalPages : UIKitIOS.UIScrollView
		{
			[Weak]
			HorizontalPages HorizontalPages;
			public MyHorizontalPages(HorizontalPages HorizontalPages)
			{
				this.HorizontalPages = HorizontalPages;

			}
			/// <summary>
			/// Filtering these views keeps Subviews limited to pages, because page indexes are used
			/// directly as Subviews indexes throughout this class.
			/// </summary>
			public override void AddSubview (UIKitIOS.UIView view)
			{
				if(view.GetType()==typeof(UIKitIOS.UIImageView)&&view.Tag!=int.MinValue){
					//设置viewTag后不调用
					return;
				}
				if (view.ToString ().Contains ("UIScrollViewScrollIndicator")) {
					return;
				}
				base.AddSubview (view);
			}
		}

		internal override void Remove (View view)
		{
			base.Remove (view);
			ReLocation ();
			// Keeps the index inside the remaining pages. When no children remain, the value -1 is
			// ignored by the setter.
			if (PageIndex > ChildrenCount - 1) {
				PageIndex = ChildrenCount - 1;
			}
		}

		public override void RemoveAll ()
		{
			base.RemoveAll ();
			ReLocation ();
			PageIndex = 0;
		}

		public override void RemoveAt (int index)
		{
			// An out-of-range index returns without removing anything.
			if (viewList.Count-1 <index ||index<0) {
				return;
			}
			Remove (viewList [index]);
		}

    }
}
