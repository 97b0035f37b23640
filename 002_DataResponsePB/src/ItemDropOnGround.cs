/*
 * Represents one pooled item lying on the ground. Init reads server drop data to choose a sprite,
 * count text and quality, places the drop and keeps its visuals hidden. Pointer events go through
 * OnClickSelect, where the first click focuses the drop through the shared
 * ItemDropManager.FocusItemDrop and a second click asks GameManager to pick it up. ItemCollection
 * shows the drop and runs a jump-then-follow tween toward the player; when the follow ends, the
 * drop disposes itself and removes its id from GameManager.dropItems. Dispose stops the tween,
 * hides and deactivates the drop, clears the focus and returns it to the pool.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemDropOnGround : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerClickHandler, IPointerExitHandler, IClickSelect
{
	[SerializeField]
	private SpriteRenderer _visual;

	[SerializeField]
	private Animator _animator;

	[SerializeField]
	private Sprite _spriteDefault;

	[SerializeField]
	private TMPro.TMP_Text _number;

	[SerializeField]
	private GameObject[] _imgSelect;

	[SerializeField]
	private Collider2D _col;

	[SerializeField]
	private ParticleSystem _effect;

	[SerializeField]
	private LayerMask _groundLayer;

	[SerializeField]
	private Texture2D _cursorMain;

	private long _idItem;

	private int _infoId;

	/// <summary>
	/// Owner player id sent with pickups; FreePick sets it to 0.
	/// </summary>
	private long _belongPlayer;

	/// <summary>
	/// Serialized, but Init always overwrites it.
	/// </summary>
	[SerializeField]
	private Enum_ItemEquipQuality _equipQuality;

	private Tween _followTween;

	public void Init(DataResponsePB.BattleDropItemPB data, Transform holder, int indexLayer)
	{
		_idItem = data.Id;
		_belongPlayer = data.playerId;
		_infoId = data.infoId;
		if (data.Diff.Count > 0)
		{
			// A random Diff entry, cast to ItemType, picks the branch; gold shows Diff[0] as its
			// count, while PHA_LE shows Diff[1] and so needs at least two entries.
			int itemType = data.Diff[UnityEngine.Random.Range(0, data.Diff.Count)];
			switch ((ProtoBuf.ItemType)itemType)
			{
			case ProtoBuf.ItemType.VANG:
				ItemManager.itemInfos.TryGetValue(_infoId, out var goldData);
				if (goldData != null)
				{
					if (_visual != null)
					{
						// The icon is looked up by the item type's text.
						_visual.sprite = ResourceManager.IconItem(goldData.itemType.ToString());
					}
					_equipQuality = Enum_ItemEquipQuality.Common;
				}
				else
				{
					if (_visual != null)
					{
						_visual.sprite = _spriteDefault;
					}
					_equipQuality = Enum_ItemEquipQuality.NoPick;
				}
				_number.text = data.Diff[0].ToString();
				break;
			case ProtoBuf.ItemType.PHA_LE:
				ItemManager.itemInfos.TryGetValue(_infoId, out var crystalData);
				if (crystalData != null)
				{
					if (_visual != null)
					{
						_visual.sprite = ResourceManager.IconItem(crystalData.itemType.ToString());
					}
					_equipQuality = Enum_ItemEquipQuality.Legendary;
				}
				else
				{
					if (_visual != null)
					{
						_visual.sprite = _spriteDefault;
					}
					_equipQuality = Enum_ItemEquipQuality.NoPick;
				}
				// Known info makes this drop Legendary, which plays the pickup effect on a second
				// click.
				_number.text = data.Diff[1].ToString();
				break;
			default:
				if (_visual != null)
				{
					_visual.sprite = _spriteDefault;
				}
				_equipQuality = Enum_ItemEquipQuality.NoPick;
				_number.text = data.Diff[0].ToString();
				break;
			}
		}
		else
		{
			if (_visual != null)
			{
				_visual.sprite = _spriteDefault;
			}
			_equipQuality = Enum_ItemEquipQuality.NoPick;
			_number.text = "1";
		}
		base.transform.SetParent(holder);
		base.transform.localScale = Vector3.one;
		base.transform.position = new Vector3(data.Cx, data.Cy, 0f);
		// Indexes below 10 are zero-padded, so 7 gives "07_ItemDropOnGround_id_..." and a sorting
		// order of 17.
		base.name = ((indexLayer < 10) ? "0" : "") + indexLayer + $"_ItemDropOnGround_id_{_idItem}_for_{_belongPlayer}";
		int sortingOrder = 10 + indexLayer;
		_visual.sortingOrder = sortingOrder;
		// The renderer, animator and count stay hidden until collection turns them on; the
		// collider, which Dispose turned off, takes hover and clicks again.
		_col.enabled = true;
		_visual.GetComponent<Renderer>().enabled = false;
		if (_animator != null)
		{
			_animator.enabled = false;
		}
		_number.gameObject.SetActive(value: false);
	}

	public Enum_ItemEquipQuality GetQuanlity()
	{
		return _equipQuality;
	}

	public void ItemCollection(Transform localPlayer)
	{
		// Stops the particles, then starts the visible flight toward the player.
		_effect.Stop();
		TweenAnimCollect(localPlayer);
	}

	private void TweenAnimCollect(Transform localPlayer)
	{
		// Turning the collider off stops hover and clicks while the drop is flying.
		_col.enabled = false;
		_visual.GetComponent<Renderer>().enabled = true;
		if (_animator != null)
		{
			_animator.enabled = true;
		}
		_number.gameObject.SetActive(value: true);
		_number.enabled = true;
		_number.GetComponent<Renderer>().enabled = true;
		StartCoroutine(RunAnimCollect(localPlayer));
	}

	/// <summary>
	/// Clears the tween, returns the drop to the pool and removes its id from
	/// GameManager.dropItems.
	/// </summary>
	private void OnTweenComplete()
	{
		_followTween = null;
		Dispose();
		if (GameManager.Instance != null)
		{
			GameManager.Instance.dropItems.Remove(_idItem);
		}
	}

	private IEnumerator RunAnimCollect(Transform localPlayer)
	{
		// With no player nothing runs, so the drop stays shown with its collider off.
		if (!(localPlayer == null))
		{
			Vector2 startPos = _visual.transform.position;
			Vector3 targetPos = localPlayer.position + new Vector3(0f, 1f, 0f);
			// For example, from (0,0) to a player at (6,0), the target is (6,1), the midpoint is
			// (3,0.5), the peak y lies between 2.5 and 3.0, and the peak x is 5 plus a random
			// value from -1 to 1.
			Vector2 peak = (startPos + (Vector2)targetPos) / 2f;
			float peakY = peak.y + UnityEngine.Random.Range(2f, 2.5f);
			peak = new Vector2(peak.x + ((targetPos.x - startPos.x) / 3f + UnityEngine.Random.Range(-1f, 1f)), peakY);
			Vector2 direction = peak - startPos;
			// Converts the direction to degrees and adds 180; the visual turns over 0.2 s only
			// when the peak is to the right.
			float angle = (float)Math.Atan2(direction.y, direction.x) * 57.29578f + 180f;
			Quaternion rotation = Quaternion.Euler(0f, 0f, angle);
			if (direction.x > 0f && _visual.transform.rotation != rotation)
			{
				yield return _visual.transform.DORotate(new Vector3(0f, 0f, angle), 0.2f, RotateMode.Fast).WaitForCompletion();
			}
			// The sprite moves into the player's parent, so the rest of the flight happens in that
			// space.
			_visual.transform.SetParent(localPlayer.transform.parent);
			float jumpPower = 2f;
			float initialDuration = 0.6f;
			float followDuration = 1f;
			Tween tween = _visual.transform.DOJump(peak, jumpPower, 1, initialDuration, snapping: false);
			// Waits frame by frame until the 0.6 s jump stops playing.
			while (tween != null && tween.IsActive() && tween.IsPlaying())
			{
				yield return null;
			}
			// The target is the player's position when this line runs plus 1 up; it is not updated
			// afterward.
			_followTween = _visual.transform.DOMove(localPlayer.position + new Vector3(0f, 1f, 0f), followDuration, snapping: false).SetEase(Ease.InQuart).OnComplete(OnTweenComplete);
		}
	}

	public void FreePick()
	{
		_belongPlayer = 0L;
	}

	public void Dispose()
	{
		if (_followTween != null)
		{
			_followTween.Kill();
			_followTween = null;
		}
		// Clears the shared focus even when another drop holds it.
		ItemDropManager.FocusItemDrop = null;
		_col.enabled = false;
		_visual.GetComponent<Renderer>().enabled = false;
		if (_animator != null)
		{
			_animator.enabled = false;
		}
		_number.enabled = false;
		_number.GetComponent<Renderer>().enabled = false;
		base.transform.SetAsFirstSibling();
		base.gameObject.SetActive(value: false);
		JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(this);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Entering with the left button pressed this frame focuses the drop first, so
		// OnClickSelect then picks it up at once.
		if (Input.GetMouseButtonDown(0))
		{
			if (ItemDropManager.FocusItemDrop != this)
			{
				ItemDropManager.FocusItemDrop = this;
			}
			OnClickSelect();
		}
		else
		{
			// A plain hover only lights up the selection images.
			foreach (GameObject select in _imgSelect)
			{
				select.SetActive(value: true);
			}
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClickSelect();
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		// The selection images are hidden only when this drop is the focused one.
		if (ItemDropManager.FocusItemDrop != null && ItemDropManager.FocusItemDrop == this)
		{
			foreach (GameObject select in _imgSelect)
			{
				select.SetActive(value: false);
			}
		}
	}

	public void OnClickSelect()
	{
		// The first click focuses the item. A second click on it picks it up, with the pickup
		// effect for Rare, Epic or Legendary items.
		if (ItemDropManager.FocusItemDrop != this)
		{
			ItemDropManager.FocusItemDrop = this;
		}
		else
		{
			if (_equipQuality == Enum_ItemEquipQuality.Legendary || _equipQuality == Enum_ItemEquipQuality.Epic || _equipQuality == Enum_ItemEquipQuality.Rare)
			{
				GameManager.Instance.ShowPickupItemEffect(_equipQuality);
			}
			// Sends the server id, info id and owner id, so a drop freed earlier sends owner 0.
			GameManager.Instance.PickUpItem(_idItem, _infoId, _belongPlayer);
		}
	}
}
