/*
 * Turns pointer drags on a UI joystick into an 8-way direction for PlayerOffline. HandleDrag maps
 * the pointer into the background's local space, scales it by half the background size, applies a
 * 0.2 dead zone, places the handle and sends a Vector3Int. Clicks pass sleep and NPC-chat checks
 * and a pixel-colour test on the hit object, which decides whether to toggle the play UI. With
 * _perUiPlay off, a drag instead moves the free-monster panel aside once and triggers an attack.
 * Dispose zeroes the stick and stops the player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class JoystickOffline : MonoBehaviour, IDragHandler, IPointerDownHandler, IEndDragHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler
{
	public RectTransform joystickBackground;

	public RectTransform handle;

	private Vector2 inputVector;

	/// <summary>
	/// The last direction sent to the player. Its x and z are each -1, 0 or 1.
	/// </summary>
	public Vector3Int JoyStickDirectorInt;

	[SerializeField]
	private PlayerOffline _playerOffline;

	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	public void OnDrag(PointerEventData eventData)
	{
		HandleDrag(eventData);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// The checks run in this order. If the monster is sleeping, a notice is shown. An open NPC
		// chat swallows the click. If CheckHitTarget returns true, the joystick and free-monster
		// UI are toggled, but only when _perUiPlay is on. Otherwise, with _perUiPlay off and
		// ClosePanelPart(0) returning true, the equipment panel closes and the click is handled as
		// a drag.
		if (UserManager.Instance.LocalUserMonster.MonsterState == MonsterState.SLEEPING)
		{
			CanvasNotice.Instance.ShowTextNotice("You are sleeping!", 1f);
		}
		else if (UiManager.Instance.IsOpenPopupNpcChat())
		{
		}
		else if (CheckHitTarget(eventData))
		{
			if (GameManager.Instance._perUiPlay)
			{
				GameManager.Instance.JoystickParent.SetActive(!GameManager.Instance.JoystickParent.activeSelf);
				GameManager.Instance.uiFreeMonster.SetActive(!GameManager.Instance.uiFreeMonster.activeSelf);
			}
		}
		else if (!GameManager.Instance._perUiPlay && UiCanvas.Instance.talkMonster.ClosePanelPart(0))
		{
			UiCanvas.Instance.EquipmentTal.Close();
			HandleDrag(eventData);
		}
	}

	/// <summary>
	/// Returns true when the raycast hit nothing, the object has no Renderer, or the property block
	/// is empty. It also returns true when the sampled pixel matches none of the 16 reference
	/// colours tinted by the material's _BaseMap colour. It returns false only when at least one
	/// colour matches.
	/// </summary>
	private bool CheckHitTarget(PointerEventData eventData)
	{
		List<Color> list = new List<Color>();
		list.Add(new Color(0.098f, 0.275f, 0.8392f, 1f));
		list.Add(new Color(0.0196f, 0.0627f, 0.1608f, 1f));
		list.Add(new Color(0.9137f, 0.15294f, 0.1451f, 1f));
		list.Add(Color.white);
		list.Add(new Color(127f / 255f, 127f / 255f, 127f / 255f, 1f));
		list.Add(new Color(35f / 51f, 0.9843137f, 25f / 51f, 1f));
		list.Add(new Color(127f / 255f, 241f / 255f, 1f, 1f));
		list.Add(new Color(51f / 85f, 25f / 51f, 0.9843137f, 1f));
		list.Add(new Color(119f / 255f, 0.8117647f, 127f / 255f, 1f));
		list.Add(new Color(0.5058824f, 0.98039216f, 1f, 1f));
		list.Add(new Color(0.6f, 0.6f, 0.6f, 1f));
		list.Add(new Color(0f, 0.85882354f, 0f, 1f));
		list.Add(new Color(1f, 0.75686276f, 0f, 1f));
		list.Add(new Color(0.98039216f, 0f, 0f, 1f));
		list.Add(new Color(0.59607846f, 0.29411766f, 0f, 1f));
		list.Add(new Color(0.3764706f, 0.643137252f, 0.85882354f, 1f));
		if (eventData.pointerCurrentRaycast.gameObject == null)
		{
			return true;
		}
		Texture2D texture2D = (Texture2D)eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().mainTexture;
		Renderer component = eventData.pointerCurrentRaycast.gameObject.GetComponent<Renderer>();
		if (component == null)
		{
			return true;
		}
		Material sharedMaterial = component.sharedMaterial;
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		component.GetPropertyBlock(materialPropertyBlock);
		if (materialPropertyBlock == null)
		{
			return true;
		}
		// Stays transparent black when the material has no _BaseMap colour. Every tinted reference
		// then becomes black, and only pixels whose largest linear r, g or b is under 0.64 match.
		Color value = new Color(0f, 0f, 0f, 0f);
		if (sharedMaterial.HasColor("_BaseMap"))
		{
			value = sharedMaterial.GetColor("_BaseMap");
		}
		if (materialPropertyBlock.isEmpty)
		{
			return true;
		}
		Vector2 vector = MELTATECUtils.GetTextureCoordinateFromHit(eventData.pointerCurrentRaycast.worldPosition, texture2D, eventData.pointerCurrentRaycast.gameObject.GetComponent<Renderer>());
		// The returned coordinate is scaled by 2048 and offset by half the texture size. For
		// example, (0.1, -0.05) on a 1024x1024 texture gives pixel (716, 409).
		float num = vector.x * 2048f;
		float num2 = vector.y * 2048f;
		float x = num + (float)texture2D.width * 0.5f;
		float y = num2 + (float)texture2D.height * 0.5f;
		Vector2 vector2 = new Vector2(x, y);
		Color pixel = texture2D.GetPixel((int)vector2.x, (int)vector2.y);
		List<Color> list2 = new List<Color>();
		foreach (Color item2 in list)
		{
			Color color = value * item2;
			// A reference matches when the largest r, g or b component of pixel minus tinted
			// colour, taken in linear space, is below 0.64.
			if ((pixel - color).linear.maxColorComponent < 0.64f)
			{
				list2.Add(item2);
			}
		}
		if (list2.Count == 0)
		{
			return true;
		}
		return false;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}

	private void HandleDrag(PointerEventData ped)
	{
		if (UserManager.Instance.LocalUserMonster.MonsterState == MonsterState.SLEEPING)
		{
			CanvasNotice.Instance.ShowTextNotice("You are sleeping!", 1f);
			return;
		}
		// With _perUiPlay off, a drag does not steer. If the free-monster panel is not at x =
		// -301, it is moved there, EarnDiamond is closed and a hint appears. Every such drag calls
		// Atk.
		if (!GameManager.Instance._perUiPlay)
		{
			if (GameManager.Instance.uiFreeMonster.transform.localPosition.x != -301f)
			{
				EarnDiamond.Instance.Close();
				GameManager.Instance.uiFreeMonster.transform.localPosition = new Vector3(-301f, GameManager.Instance.uiFreeMonster.transform.localPosition.y, GameManager.Instance.uiFreeMonster.transform.localPosition.z);
				CanvasNotice.Instance.ShowTextNotice("You can tap on Bear to control it!", 4f);
				MainScene.Instance.hideButtonScript.HideButton();
			}
			_playerOffline.Atk();
			return;
		}
		if (UiManager.Instance.IsOpenPopupNpcChat())
		{
			return;
		}
		Vector2 pos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(joystickBackground, ped.position, ped.enterEventCamera, out pos);
		int num = 210;
		int num2 = 120;
		// Each axis is scaled by half the background size. For example, pos.x 150 on a 600-wide
		// background gives 150 * 2 / 600 = 0.5.
		float x = pos.x * 2f / joystickBackground.sizeDelta.x;
		float y = pos.y * 2f / joystickBackground.sizeDelta.y;
		if (Mathf.Abs(x) < 0.2f && Mathf.Abs(y) < 0.2f)
		{
			inputVector = Vector2.zero;
			JoyStickDirectorInt = Vector3Int.zero;
		}
		else
		{
			inputVector = new Vector2(x, y);
			// Past the dead zone, the vector is clamped to length 1, so (1.2, 1.2) becomes about
			// (0.707, 0.707).
			inputVector = ((inputVector.magnitude > 1f) ? inputVector.normalized : inputVector);
		}
		if (Mathf.Abs(pos.x - ((inputVector.x != 0f) ? (pos.x / Mathf.Abs(pos.x)) : 0f) * (float)num) >= (float)num && pos.x != 0f)
		{
			int num3 = ((pos.x > 0f) ? 1 : (-1));
			handle.localPosition = new Vector3((float)num3 * (float)num, pos.y, 0f);
		}
		else if (Mathf.Abs(pos.y - ((inputVector.y != 0f) ? (pos.y / Mathf.Abs(pos.y)) : 0f) * (float)num2) >= (float)num2 && pos.y != 0f)
		{
			int num4 = ((pos.y > 0f) ? 1 : (-1));
			handle.localPosition = new Vector3(pos.x, (float)num4 * (float)num2, 0f);
		}
		else
		{
			handle.localPosition = new Vector3(pos.x, pos.y, 0f);
		}
		// The Y component is always 0. Vertical stick input is sent as z. Each axis keeps the dead
		// zone's 0.2, so a mostly sideways drag moves straight.
		JoyStickDirectorInt = new Vector3Int((Mathf.Abs(inputVector.x) >= 0.2f) ? ((inputVector.x > 0f) ? 1 : (-1)) : 0, 0, (Mathf.Abs(inputVector.y) >= 0.2f) ? ((inputVector.y > 0f) ? 1 : (-1)) : 0);
		// In the dead zone inputVector is zero, so this sends (0, 0, 0) and the player stops
		// walking.
		_playerOffline.Input(JoyStickDirectorInt);
	}

	/// <summary>
	/// Resets all three pieces of stick state and sends the zero direction, so PlayerOffline stops
	/// moving.
	/// </summary>
	public void Dispose()
	{
		JoyStickDirectorInt = Vector3Int.zero;
		handle.localPosition = new Vector3(0f, 0f, 0f);
		inputVector = Vector2.zero;
		_playerOffline.Input(JoyStickDirectorInt);
	}
}
