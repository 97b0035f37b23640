using UnityEngine;

public partial class UiManager : MonoBehaviour
{
}
