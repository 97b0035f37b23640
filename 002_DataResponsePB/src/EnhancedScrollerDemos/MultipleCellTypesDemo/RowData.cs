/*
 * Row cell data holding a user's name, avatar sprite path and high score.
 */
using UnityEngine;

namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
    public class RowData : Data
    {
        public string userName;
        public string userAvatarSpritePath;
        public ulong userHighScore;
    }
}
