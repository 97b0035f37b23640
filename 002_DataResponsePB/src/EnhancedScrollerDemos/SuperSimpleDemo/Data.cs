/*
 * Simple-demo data object that holds a single string, someText.
 */
using UnityEngine;

namespace EnhancedScrollerDemos.SuperSimpleDemo
{
    public class Data
    {
        public string someText;
    }
}
