/*
 * Shows one secondary data page at a time (payout, statistics, history or a limit table) and
 * tracks it in CurShowingPage. MyStart must run first: it finds the pages among its children and
 * hides them all. The pages derive from this class, so Show and Close act on each page's own
 * GameObject, and SetData forwards incoming objects to the matching page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	//二级界面
	public class UIGame7DataBase : MonoBehaviour
	{
		public enum enDataPageType
		{
			Payout,							//Payout 二级界面
			Statistic,						//Statistic 二级界面
			History,						//History 二级界面
			Limit,							//footer -> Limit按钮
		}
		private UIGame7DataPayout mDataPayout;
		private UIGame7DataStatistic mDataStatistic;
		private UIGame7DataHistory mDataHistory;
		/// <summary>
		/// Taken by MyStart from index 1 of the child search, so the hierarchy must hold at least
		/// two UIGame7DataPayout pages.
		/// </summary>
		private UIGame7DataPayout mDataLimit;       //固定简界面的Payout界面怎用来显示限红表

		/// <summary>
		/// Null when no page is open; every path that opens a page assigns this before calling
		/// Show.
		/// </summary>
		private UIGame7DataBase CurShowingPage;	//指向当前打开的界面

        public void SetData(enDataPageType eType, object obj)
        {
            switch (eType)
            {
                case enDataPageType.Payout:
                    mDataPayout.SetData(obj);
                    break;
                case enDataPageType.Statistic:
                    mDataStatistic.SetData(obj);
                    break;
                case enDataPageType.History:
                    mDataHistory.SetData(obj);
                    break;
                case enDataPageType.Limit:
                    mDataLimit.SetData(obj);
                    break;
            }
        }
		public void CloseAllPage()
		{
            CurShowingPage = null;
            mDataHistory.Close();
            mDataStatistic.Close();
            mDataPayout.Close();
            mDataLimit.Close();
        }

        private void Close()
        {
            gameObject.SetActive(false);
        }

		public void ClearData()
		{
            // Resolves to UIGame7DataHistory's own ClearData because the field is typed as that
            // class.
            mDataHistory.ClearData();
		}
		private void Show()
		{
			gameObject.SetActive(true);
		}

		public void MyStart()
		{
           
			mDataPayout=GetComponentInChildren<UIGame7DataPayout>();
			mDataStatistic=GetComponentInChildren<UIGame7DataStatistic>();
			mDataHistory=GetComponentInChildren<UIGame7DataHistory>();
            mDataLimit = GetComponentsInChildren<UIGame7DataPayout>()[1];

            mDataStatistic.Init();

            mDataPayout.Close();
            mDataStatistic.Close();
            mDataHistory.Close();
            mDataLimit.Close();
        }

        public bool CurPageIsHistory
        {
            get { return CurShowingPage == mDataHistory; }
        }

        public bool CurIsHistoryPageOpen()
        {
            return CurShowingPage == mDataHistory;
        }

        public bool CurIsStatisticPageOpen()
        {
            return CurShowingPage == mDataStatistic;
        }

        private void OnDestroy()
        {
            mDataPayout = null;
            mDataStatistic = null;
            mDataHistory = null;
            mDataLimit = null;

            CurShowingPage = null;
        }

        /// <summary>
        /// Returns true when a page ends up shown. With toggle set, asking for the page already
        /// open closes it, clears CurShowingPage and returns false; e.g. History then History hides
        /// it, while History then Payout swaps pages.
        /// </summary>
        public bool ShowDataPage(enDataPageType pageType,bool toggle)
        {
            UIGame7DataBase page = null;

            if (CurShowingPage != null)
            {
                // The old page closes before the choice is made, so in the toggle-off case nothing
                // stays visible.
                CurShowingPage.Close();
            }

            switch (pageType)
            {
                case enDataPageType.Payout:
                    page = mDataPayout;
                    break;
                case enDataPageType.Statistic:
                    page = mDataStatistic;
                    break;
                case enDataPageType.History:
                    page = mDataHistory;
                    break;
                case enDataPageType.Limit:
                    page = mDataLimit; 
                    break;
            }

            if (toggle)
            {
                if (CurShowingPage != page)
                {
                    CurShowingPage = page;
                }
                else
                {
                    CurShowingPage = null;
                    return false;
                }
            }
            else
            {
                CurShowingPage = page;
            }

            CurShowingPage.Show();
            return true;
        }
		public void OpenDefaultPage()
		{
			// Payout opens as the default only when no page is open and the scene is in Prepare
			// status; otherwise nothing happens.
			if(CurShowingPage==null&&UIGame7Root.Instance.GetCurScenceStatus()==enScenceStatus.Prepare)
			{
				CurShowingPage=mDataPayout;
				CurShowingPage.Show();
			}
		}

        /// <summary>
        /// Opens without toggling and only when nothing is showing, so a page already open is never
        /// replaced; returns whether it opened.
        /// </summary>
        public bool SpecialOpen(enDataPageType pageType)
        {
            if (CurShowingPage == null)
            {
                ShowDataPage(pageType, false);
                return true;
            }

            return false;
        }
    }

}
