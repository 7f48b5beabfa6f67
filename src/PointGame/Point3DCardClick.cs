using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace PointGame
{
    /// <summary>
    /// 3D 카드 클릭 이벤트 처리 컴포넌트
    /// </summary>
    internal sealed class Point3DCardClick : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Runs only on a detected double-click, never on a single click.
        /// </summary>
        internal System.Action OnCardClicked;
        
        /// <summary>
        /// 더블클릭 이벤트 처리 여부
        /// </summary>
        private bool IsDoubleClickEnabled = false;
        
        /// <summary>
        /// 마지막 클릭 시간
        /// </summary>
        private float LastClickTime = -1f;
        
        /// <summary>
        /// 더블클릭 판정 시간 (초)
        /// </summary>
        private float DoubleClickInterval = 0.2f;

        /// <summary>
        /// 더블클릭 이벤트 비활성화
        /// </summary>
        internal void DisableDoubleClick()
        {
            IsDoubleClickEnabled = false;
            // Clearing the pending click stops a click from before disabling from pairing with one
            // after re-enabling.
            LastClickTime = -1f;
        }

        /// <summary>
        /// 더블클릭 이벤트 활성화
        /// </summary>
        internal void EnableDoubleClick()
        {
            IsDoubleClickEnabled = true;
            LastClickTime = -1f;
        }

        /// <summary>
        /// 카드 클릭 콜백 호출
        /// </summary>
        private void OnCardClick_Trigger()
        {
            if (OnCardClicked != null)
            {
                OnCardClicked();
            }
        }

        /// <summary>
        /// 포인터 클릭 이벤트 처리 (표준 인터페이스)
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            HandleClick();
        }

        /// <summary>
        /// 카드 클릭 이벤트 처리
        /// </summary>
        public void OnCardClick(PointerEventData e)
        {
            HandleClick();
        }
        
        /// <summary>
        /// 클릭 처리 로직 (더블클릭 판정 포함)
        /// </summary>
        private void HandleClick()
        {
            if (IsDoubleClickEnabled)
            {
                // -1 marks "no pending first click"; Time.time is never negative, so it cannot
                // collide with a real timestamp.
                if (LastClickTime == -1f)
                {
                    LastClickTime = Time.time;
                }
                else if ((Time.time - LastClickTime) <= DoubleClickInterval)
                {
                    OnCardClick_Trigger();
                    // Reset after firing so a third quick click starts a new pair instead of
                    // firing again; clicks at 0.0, 0.1 and 0.15 fire once.
                    LastClickTime = -1f;
                }
                else
                {
                    // A late second click becomes the new first click, so clicks at 0.0, 0.5 and
                    // 0.6 fire on the third.
                    LastClickTime = Time.time;
                }
            }
        }

        /// <summary>
        /// 더블클릭 이벤트 활성화
        /// </summary>
        internal void EnableHover()
        {
            // Same effect as EnableDoubleClick; it also clears any pending first click.
            IsDoubleClickEnabled = true;
            LastClickTime = -1f;
        }

        /// <summary>
        /// 더블클릭 이벤트 비활성화
        /// </summary>
        internal void DisableHover()
        {
            IsDoubleClickEnabled = false;
            LastClickTime = -1f;
        }
    }
}
