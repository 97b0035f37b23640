using UnityEngine;

namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
    //数据存储类
    public class Data
    {
    }
}
