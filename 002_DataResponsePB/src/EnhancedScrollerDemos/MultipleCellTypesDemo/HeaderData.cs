/*
 * Header cell data: one category string, which CellViewHeader displays.
 */
using UnityEngine;

namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
    //每个Header Cell的数据。
    public class HeaderData : Data
    {
        public string category;
    }
}
