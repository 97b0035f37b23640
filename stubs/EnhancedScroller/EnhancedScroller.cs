// Stand-in for the EnhancedScroller plug-in (EnhancedUI.EnhancedScroller): ReloadData asks the
// delegate (IEnhancedScrollerDelegate, which the game's sources declare) for the number of cells and
// for each cell view, and places them in the container (its ScrollRect's content, else one of its own); cell views are recycled by identifier
// and handed to the delegate active, as the plug-in hands them.
// Every cell is made (nothing scrolls out of view, nothing is drawn). Compiled into the game's
// assembly, since the delegate interface is the game's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI
{
    /// <summary>A list over an array that grows as items are added.</summary>
    public class SmallList<T>
    {
        public T[] data;
        public int Count;

        public SmallList() { }

        public SmallList(List<T> items)
        {
            foreach (var i in items) Add(i);
        }

        public T this[int i] { get => data[i]; set => data[i] = value; }

        public void Add(T item)
        {
            if (data == null) data = new T[4];
            else if (Count == data.Length) Array.Resize(ref data, data.Length * 2);
            data[Count++] = item;
        }

        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        /// <summary>Makes the list hold exactly the given items (none for null).</summary>
        public void ReferanceList(List<T> items) { Clear(); if (items != null) AddRange(items); }

        public void AddStart(T item) => Insert(item, 0);

        public void Insert(T item, int index)
        {
            Add(item);
            Array.Copy(data, index, data, index + 1, Count - 1 - index);
            data[index] = item;
        }

        public void Remove(T item)
        {
            int i = data == null ? -1 : Array.IndexOf(data, item, 0, Count);
            if (i >= 0) RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            Array.Copy(data, index + 1, data, index, Count - index - 1);
            data[--Count] = default;
        }

        public bool Contains(T item) => data != null && Array.IndexOf(data, item, 0, Count) >= 0;

        public void Reverse() { if (data != null) Array.Reverse(data, 0, Count); }

        public void Clear() => Count = 0;

        public T First() => Count > 0 ? data[0] : default;

        public T Last() => Count > 0 ? data[Count - 1] : default;
    }
}

namespace EnhancedUI.EnhancedScroller
{
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
        [NonSerialized] public int cellIndex;
        [NonSerialized] public int dataIndex;
        [NonSerialized] public bool active;

        public virtual void RefreshCellView() { }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public enum TweenType { immediate, linear, spring, easeInQuad, easeOutQuad, easeInOutQuad }

        private readonly List<EnhancedScrollerCellView> _active = new List<EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> _recycled = new List<EnhancedScrollerCellView>();
        private ScrollRect _scrollRect;
        private RectTransform _container;

        public IEnhancedScrollerDelegate Delegate { get; set; }
        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;
        public CellViewWillRecycleDelegate cellViewWillRecycle;
        public ScrollerScrolledDelegate scrollerScrolled;
        public float FlickVelocity { get; set; }
        public float NormalizedScrollPosition { get; private set; }

        public ScrollRect ScrollRect => scrollRect;

        public ScrollRect scrollRect
        {
            get
            {
                if (_scrollRect == null)
                {
                    _scrollRect = GetComponent<ScrollRect>() ?? gameObject.AddComponent<ScrollRect>();
                    if (_scrollRect.content == null) _scrollRect.content = Container;
                }
                return _scrollRect;
            }
        }

        public RectTransform Container
        {
            get
            {
                // As in the plug-in, the cells go in its ScrollRect's content (the prefab's Viewport/Content) when it has one.
                if (_container == null) _container = GetComponent<ScrollRect>()?.content;
                if (_container == null)
                {
                    _container = (RectTransform)new GameObject("Container", typeof(RectTransform)).transform;
                    _container.SetParent(transform, false);
                }
                return _container;
            }
        }

        public IEnumerable<EnhancedScrollerCellView> ActiveCellViews => _active;

        /// <summary>A cell view for the prefab's identifier: a recycled one (shown again), else a new copy.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            var view = _recycled.FirstOrDefault(v => v != null && v.cellIdentifier == cellPrefab.cellIdentifier);
            if (view != null)
            {
                _recycled.Remove(view);
                view.gameObject.SetActive(true);
                return view;
            }
            view = Instantiate(cellPrefab);
            view.transform.SetParent(Container, false);
            return view;
        }

        /// <summary>Asks the delegate for the cells again and lays out every one of them.</summary>
        public void ReloadData(float scrollPositionFactor = 0)
        {
            Recycle();
            if (Delegate == null) return;
            int count = Delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++)
            {
                var view = Delegate.GetCellView(this, i, i);
                if (view == null) continue;
                view.transform.SetParent(Container, false);
                view.transform.SetAsLastSibling();
                view.cellIndex = i;
                view.dataIndex = i;
                view.active = true;
                view.gameObject.SetActive(true);
                _active.Add(view);
                cellViewVisibilityChanged?.Invoke(view);
            }
            NormalizedScrollPosition = scrollPositionFactor;
        }

        private void Recycle()
        {
            foreach (var view in _active)
            {
                if (view == null) continue;
                cellViewWillRecycle?.Invoke(view);
                view.active = false;
                cellViewVisibilityChanged?.Invoke(view);
                view.gameObject.SetActive(false);
                _recycled.Add(view);
            }
            _active.Clear();
        }

        /// <summary>Destroys every cell view, active or recycled.</summary>
        public void ClearAll()
        {
            foreach (var v in _active.Concat(_recycled))
                if (v != null) Destroy(v.gameObject);
            _active.Clear();
            _recycled.Clear();
        }

        public void RefreshActiveCellViews()
        {
            foreach (var v in _active) v.RefreshCellView();
        }

        public int GetCellViewCount() => _active.Count;

        public EnhancedScrollerCellView GetCellViewAtDataIndex(int dataIndex) => _active.FirstOrDefault(v => v.dataIndex == dataIndex);

        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0, float cellOffset = 0, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
        {
            int count = Delegate?.GetNumberOfCells(this) ?? 0;
            NormalizedScrollPosition = count <= 1 ? 0 : Mathf.Clamp01((float)dataIndex / (count - 1));
            jumpComplete?.Invoke();
        }
    }
}
