/*
 * Shows a ranking popup that is also the data source for an EnhancedScroller. Show(RankingState)
 * stores the state and then passes through the parameterless Show to the base popup. SetupDataRank
 * leaves its leaderboard argument unread and calls LoadScrollView, which does nothing. As the
 * scroller's delegate it reports zero cells, a fixed cell size of 100 and a null cell view.
 */
using System.Collections.Generic;
using DataResponsePB;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class GiaTocChienXh : PopupBase, IEnhancedScrollerDelegate
{
        [SerializeField] private TextMeshProUGUI TextTitle;
        
        private List<RankPB> rankPBDay;
        private List<RankPB> rankPBMonth;
        
        private RankingState currentRankingState;
        private long DataTimesRankMonth;
        private long DataTimesRankWeek;
        
        private SmallList<RankPB> _dataPlayer;
        public EnhancedScroller _scroller;
        private RankingItem cellViewPrefab;
        
        void Start()
        {
        }
        public override void Close()
        {
            base.Close();
        }

        public override void Dispose()
        {
                base.Dispose();
        }

        public override void Init(UiManager _uiManager)
        {
                base.Init(_uiManager);
        }

        public override void Show()
        {
                base.Show();
        }

        /// <summary>
        /// The state is stored before Show runs, so it is already set when the base popup opens.
        /// </summary>
        public  void Show(RankingState rankingState)
        {
                currentRankingState = rankingState;
                Show();
        }

        public  void SetupDataRank(LeaderBoardPB leaderBoardPB)
        {
                this.LoadScrollView();
        }

        public  void LoadScrollView()
        {
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
                return null;
        }

        /// <summary>
        /// Returns null for every rank, so callers get no reward entry to read.
        /// </summary>
        public  ListPhoBanGif GetGiff(int rank)
        {
                return null;
        }
        public  float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
                return 100;
        }

        public  int GetNumberOfCells(EnhancedScroller scroller)
        {
               return 0;
        }
}
