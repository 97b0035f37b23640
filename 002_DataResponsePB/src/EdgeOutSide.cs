/*
 * Works as a 2D trigger gate: when the local player or an enemy-tagged collider is inside and the
 * target is valid, it invokes the callback with the map id and the back point's position. InitEdge
 * must run first, since it stores that callback and map id, labels the gate and detaches the back
 * point. IsCalled marks that the callback fired and blocks further firing until exit or a reset.
 * Leaving after firing starts a 3-second cooldown. For the local player it also shows a notice,
 * zooms the camera and opens a map popup, while port-click gates stop after that and rely on
 * OnclickSwitchMap.
 */
using UnityEngine;
using UnityEngine.Events;

public class EdgeOutSide : MonoBehaviour
{
	[SerializeField]
	private Transform _posBack;

	private UnityAction<int, Vector2> _action;

	/// <summary>
	/// With -1 no map is looked up; the gate then fires only when _posBack is set.
	/// </summary>
	[Tooltip("Id map. Bắt đầu từ 0, nếu là -1 tức là không có tác dụng di chuyển")]
	[SerializeField]
	private int _idMapGate;

	[SerializeField]
	private TMPro.TMP_Text _txtNameWarp;

	[SerializeField]
	private GameObject _arrow;

	[SerializeField]
	private bool isPortClick;

	[SerializeField]
	private GameObject _notice;

	private bool _isCalled;

	/// <summary>
	/// Time.time before which stays are ignored; for example, a reset at 10.0 blocks firing until
	/// 13.0.
	/// </summary>
	private float _nextAllowedTriggerTime;

	private const float TRIGGER_COOLDOWN = 3f;

	/// <summary>
	/// True while the local player's notice and popup are up, so stay frames don't show them again
	/// each frame.
	/// </summary>
	private bool _isPlayerInside;

	public bool IsCalled
	{
		get
		{
			return _isCalled;
		}
		private set
		{
			_isCalled = value;
		}
	}

	public int IdMapGate => _idMapGate;

	/// <summary>
	/// An edge's gate that leads to the same map (MapManager.Init), and a gate's edge of the open map
	/// (InitMap).
	/// </summary>
	public EdgeOutSide GateClosest;

	public void InitMap(EdgeOutSide edge)
	{
		GateClosest = edge;
	}

	public Transform GateTransform
	{
		get
		{
			// Returns the local player's transform, or null when there is no game manager or
			// player object.
			if (GameManager.Instance != null && GameManager.Instance.MyPlayerObject != null)
			{
				Transform transform = GameManager.Instance.MyPlayerObject.transform;
				if (transform != null)
				{
					return transform;
				}
			}
			return null;
		}
	}

	public void ResetCalled()
	{
		IsCalled = false;
	}

	public void ResetCalledWithCooldown()
	{
		IsCalled = false;
		_nextAllowedTriggerTime = Time.time + 3f;
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		PlayerHandler player = other.GetComponent<PlayerHandler>();
		// While the welcome paper is open, the gate neither shows anything nor fires.
		if (UiManager.Instance != null && UiManager.Instance.IsPaperWelcomeOpen())
		{
			return;
		}
		// Only the collider whose id matches ours counts as the player; any other collider tagged
		// PresentEnemysPlay counts as an enemy.
		bool isMyPlayer = player != null && player.GetID() == GameManager.Instance.GetMyId();
		bool isEnemy = other.CompareTag("PresentEnemysPlay") && !isMyPlayer;
		if (!isMyPlayer && !isEnemy)
		{
			return;
		}
		int idMapGate = IdMapGate;
		MapInfo mapInfo = null;
		// A mapped gate needs its map present and open; an unmapped gate needs a back point, whose
		// position the callback receives.
		if (idMapGate != -1)
		{
			if (!GameManager.Instance.MapInfos.TryGetValue(idMapGate, out mapInfo) || mapInfo == null || !mapInfo.IsOpen)
			{
				return;
			}
		}
		else if (_posBack == null)
		{
			return;
		}
		bool isNote = mapInfo != null && mapInfo.IsCity;
		// Nothing is shown during the cooldown, which keeps the notice hidden below.
		if (UiManager.Instance != null && isMyPlayer && !_isPlayerInside && Time.time >= _nextAllowedTriggerTime)
		{
			if (_notice != null)
			{
				// Turning the notice off and on again restarts it even if it was already active.
				_notice.SetActive(value: false);
				_notice.SetActive(value: true);
				AudioManager.Instance.Play1Time(AudioManager.Instance.GetSoundFx(AudioManager.SFX_TELEPORT_NOTICE));
				CameraFollow.Instance?.SetZoom(3f);
			}
			if (mapInfo != null)
			{
				UiManager.Instance.ShowMapInfoPopup(mapInfo.NameMap, isNote);
			}
			_isPlayerInside = true;
		}
		// Port-click gates only show the notice and popup here; switching goes through
		// OnclickSwitchMap.
		if (isPortClick)
		{
			return;
		}
		// Already fired during this stay: hide the notice and popup and do nothing more until
		// exit.
		if (IsCalled)
		{
			if (_notice != null)
			{
				_notice.SetActive(value: false);
			}
			if (_isPlayerInside && UiManager.Instance != null)
			{
				UiManager.Instance.HideMapInfoPopup();
				_isPlayerInside = false;
			}
			return;
		}
		if (Time.time < _nextAllowedTriggerTime)
		{
			if (isMyPlayer)
			{
				if (_notice != null)
				{
					_notice.SetActive(value: false);
				}
				if (UiManager.Instance != null)
				{
					UiManager.Instance.HideMapInfoPopup();
					_isPlayerInside = false;
				}
			}
			return;
		}
		// Both branches mark the gate fired and pass the map id and back point; only the local
		// player also calls SetNotholdItemNoUnpackEquipment(true) first.
		if (isMyPlayer)
		{
			if (UiManager.Instance != null)
			{
				UiManager.Instance.SetNotholdItemNoUnpackEquipment(b: true);
			}
			IsCalled = true;
			if (!isPortClick)
			{
				_action?.Invoke(idMapGate, _posBack.position);
			}
		}
		else
		{
			IsCalled = true;
			if (!isPortClick)
			{
				_action?.Invoke(idMapGate, _posBack.position);
			}
		}
	}

	public void InitEdge(UnityAction<int, Vector2> action, int idMap, MapInfo mapInfo)
	{
		// Detaching _posBack keeps its world position while making it independent of the gate's
		// transform.
		GetComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
		_posBack.SetParent(null);
		IsCalled = false;
		_action = action;
		_idMapGate = idMap;
		// Unlisted map ids get the label "Other".
		switch ((Enum_Map)IdMapGate)
		{
		case Enum_Map.Tutorial:
			_txtNameWarp.text = "Dungen Cave";
			break;
		case Enum_Map.Forest1:
			_txtNameWarp.text = "Old Forest";
			break;
		case Enum_Map.Desert1:
			_txtNameWarp.text = "Desert";
			break;
		case Enum_Map.Base:
			_txtNameWarp.text = "Base Camp";
			break;
		case Enum_Map.Forest2:
			_txtNameWarp.text = "Forest";
			break;
		case Enum_Map.Desert2:
			_txtNameWarp.text = "Desert 2";
			break;
		default:
			_txtNameWarp.text = "Other";
			break;
		}
		if (_arrow == null)
		{
			// The fallback arrow is the first RectTransform found on this object or its children.
			_arrow = GetComponentInChildren<RectTransform>().gameObject;
		}
		if (isPortClick)
		{
			_arrow.SetActive(value: false);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		OnTriggerStay2D(other);
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		PlayerHandler player = other.GetComponent<PlayerHandler>();
		// Exit recognizes enemies by an Enemy component, unlike the tag check used on stay.
		Enemy enemy = other.GetComponent<Enemy>();
		bool isMyPlayer = player != null && player.GetID() == GameManager.Instance.GetMyId();
		if (!(isMyPlayer || enemy != null))
		{
			return;
		}
		if (isMyPlayer)
		{
			// A local player leaving after firing starts the cooldown; a port-click gate keeps
			// IsCalled set.
			if (IsCalled)
			{
				if (!isPortClick)
				{
					IsCalled = false;
				}
				_nextAllowedTriggerTime = Time.time + 3f;
			}
			else
			{
				IsCalled = false;
			}
			if (_notice != null)
			{
				_notice.SetActive(value: false);
			}
			if (UiManager.Instance != null)
			{
				UiManager.Instance.HideMapInfoPopup();
				_isPlayerInside = false;
			}
		}
		else
		{
			// An enemy leaving always starts the cooldown and clears IsCalled.
			_nextAllowedTriggerTime = Time.time + 3f;
			IsCalled = false;
		}
	}

	public void OnclickSwitchMap()
	{
		// Only known maps respond; an unfired gate invokes the callback and shows the popup
		// without setting IsCalled.
		if (!GameManager.Instance.MapInfos.TryGetValue(IdMapGate, out var mapInfo) || mapInfo == null)
		{
			return;
		}
		if (IsCalled)
		{
			if (!isPortClick)
			{
				IsCalled = false;
			}
		}
		else
		{
			IsCalled = false;
			_action?.Invoke(IdMapGate, _posBack.position);
			UiManager.Instance.ShowMapInfoPopup(mapInfo.NameMap, mapInfo.IsCity);
		}
	}

	private void OnMouseDown()
	{
		if (!IsCalled)
		{
			int idMapGate = IdMapGate;
			// Unmapped or unknown ids show the generic hint; known ids show the hint naming the
			// map.
			if (idMapGate == -1 || !GameManager.Instance.MapInfos.ContainsKey(idMapGate))
			{
				CanvasNotice.Instance?.ShowTextNotice("The lower right corner of Melvias is a transition area to go to other areas.");
			}
			if (IdMapGate != -1 && GameManager.Instance.MapInfos.TryGetValue(IdMapGate, out var mapInfo))
			{
				CanvasNotice.Instance?.ShowTextNotice($"The lower right corner of Melvias is a transition area to Map {mapInfo.NameMap}");
			}
		}
	}
}
