/*
 * Loads UI and gameplay prefabs and sprite atlases from Resources through LoadPrefab and hands out
 * instances or sprites. Each getter loads its asset once into a static field and reuses it for the
 * rest of the run; a load that finds nothing leaves the field null, so it is tried again on the
 * next call. Prefab getters create a fresh copy on each call through InitObjDefault. Popups go
 * under a given parent and move to the first sibling slot, while parentless objects are marked to
 * survive scene loads. The GetPanel methods don't load anything: they look up login-flow
 * components under a given transform by path.
 */
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    /// <summary>
    /// Cached prefab assets, not live instances: callers receive copies, and these assets are never
    /// placed in a scene here.
    /// </summary>
    static GameObject _popupTaiKhoan;
    static GameObject _popupSetting;
   
    static	GameObject _bulletMera;
	static GameObject _bulletDoku;
	static GameObject _bulletNami;

    static GameObject _itemPickup;

    static GameObject _shadowObj;
    static GameObject _characterPrefab;
    static GameObject _hpUpPrefabs;
    static GameObject _hpUpUIPrefabs;
    static GameObject _hitPrefabs;
    //pet
    static GameObject _petPrefabs;
   

    /// <summary>
    /// Atlases filled on first use by IconItem, IconSkill, IconTrangBi and IconPet.
    /// </summary>
    static UnityEngine.U2D.SpriteAtlas _imageItem;
    static UnityEngine.U2D.SpriteAtlas _iconSkill;
    static UnityEngine.U2D.SpriteAtlas _imageTrangBi;
    static UnityEngine.U2D.SpriteAtlas _imagePet;

    // command
    static GameObject _popupCommandTutorial;
    public static GameObject PoupTaiKhoan(Transform parent)
    {
        if (_popupTaiKhoan == null)
        {
            _popupTaiKhoan = LoadPrefab.Instance.Load<GameObject>("GameSetting/khungTaiKhoan");
        }
        var obj = InitObjDefault(_popupTaiKhoan, parent);
        // Sibling index 0 makes the popup the first child, so in a UI canvas it draws beneath its
        // later siblings.
        obj.transform.SetSiblingIndex(0);
        return obj;
    }
    public static GameObject PoupSetting(Transform parent)
    {
        if (_popupSetting == null)
        {
            _popupSetting = LoadPrefab.Instance.Load<GameObject>("GameSetting/Setting"); 
        }
        var obj = InitObjDefault(_popupSetting, parent);
        obj.transform.SetSiblingIndex(0);
        return obj;
    }
    public static Login GetPanelLogin(Transform trans)
    {
        // Tries the login_panel path first, then a path under the cloned Login_canvas_v6 root; a
        // null transform, or a miss on both paths, returns null.
        if (trans == null) return null;

        var result = trans.Find("Login Canvas/login_panel")?.GetComponent<Login>();

        if (result == null)
        {
            result = trans.Find("Login_canvas_v6(Clone)/login_panel")?.GetComponent<Login>();
        }

        return result;
    }
    public static ForgotPass GetForgotPass(Transform trans)
    {
        if (trans == null) return null;

        // The first path is login_panel for every panel type, so a matching component there wins
        // over the one under Forgot_Password_UI; the same holds for the other GetPanel methods.
        var result = trans.Find("Login Canvas/login_panel")?.GetComponent<ForgotPass>();

        if (result == null)
        {
            result = trans.Find("Login_canvas_v6(Clone)/Forgot_Password_UI")?.GetComponent<ForgotPass>();
        }
        return result;
    }
    public static Rigister GetPanelRigister(Transform trans)
    {
        if (trans == null) return null;

        var result = trans.Find("Login Canvas/login_panel")?.GetComponent<Rigister>();

        if (result == null)
        {
            result = trans.Find("Login_canvas_v6(Clone)/Rigister_UI")?.GetComponent<Rigister>();
        }

        return result;
    }
    public static PanelSelectServer GetPanelSelectServer(Transform trans)
    {
        if (trans == null) return null;

        var result = trans.Find("Login Canvas/login_panel")?.GetComponent<PanelSelectServer>();

        if (result == null)
        {
            result = trans.Find("Login_canvas_v6(Clone)/SelectServer_UI")?.GetComponent<PanelSelectServer>();
        }

        return result;
    }
    public static SelectLogin GetPanelSelectLogin(Transform trans)
    {
        if (trans == null) return null;

        var result = trans.Find("Login Canvas/login_panel")?.GetComponent<SelectLogin>();

        if (result == null)
        {
            result = trans.Find("Login_canvas_v6(Clone)/SelectLogin_UI")?.GetComponent<SelectLogin>();
        }

        return result;
    }
    public static CreateCharacterController GetPanelCreateCharacter(Transform trans)
    {
        if (trans == null) return null;

        var result = trans.Find("Login Canvas/login_panel")?.GetComponent<CreateCharacterController>();

        if (result == null)
        {
            result = trans.Find("Login_canvas_v6(Clone)/CreateCharacter_UI")?.GetComponent<CreateCharacterController>();
        }

        return result;
    }
    /// <summary>
    /// With a parent, the copy is attached, keeps its prefab local position and gets scale one;
    /// without one it stays a root object that is kept across scene loads.
    /// </summary>
    static GameObject InitObjDefault(GameObject _obj , Transform _parent = null)
    {
        var obj = Instantiate(_obj) as GameObject;
        if (_parent != null)
        {
            Vector3 temp = obj.transform.localPosition;
            // SetParent keeps the world position by default, which changes localPosition;
            // restoring temp afterwards puts the object at its prefab offset inside the parent.
            // For example, a prefab at local (10,0,0) under an unrotated, unscaled parent at
            // (100,0,0) ends at world (110,0,0).
            obj.transform.SetParent(_parent);
            obj.transform.localPosition = temp;
						
			// Forces scale one, discarding the prefab's own scale.
			obj.transform.localScale = Vector3.one;
        }
        else
        {
            Vector3 temp = obj.transform.localPosition;
			Vector3 temp1 = obj.transform.localScale;

			// DontDestroyOnLoad works on root objects, which holds here since no parent was set;
			// these copies outlive scene changes unless destroyed elsewhere.
			DontDestroyOnLoad(obj);
            obj.transform.localPosition = temp;
			obj.transform.localScale = temp1;
		}
        return obj;
    }

    /// <summary>
    /// The bullet, pickup, shadow, character, effect and pet getters all use the parentless path,
    /// so every copy they return persists across scene loads.
    /// </summary>
    public static GameObject BulletMera(){
        if (_bulletMera == null)
        {
            _bulletMera = LoadPrefab.Instance.Load<GameObject>("Bullet/BulletMera"); 
        }
        var obj = InitObjDefault(_bulletMera);
        return obj;
    }
	public static GameObject BulletDoku()
	{
		if (_bulletDoku == null)
		{
			_bulletDoku = LoadPrefab.Instance.Load<GameObject>("Bullet/BulletDoku"); 
		}
		var obj = InitObjDefault(_bulletDoku);
		return obj;
	}
	public static GameObject BulletNami()
	{
		if (_bulletNami == null)
		{
			_bulletNami = LoadPrefab.Instance.Load<GameObject>("Bullet/BulletNami"); 
		}
		var obj = InitObjDefault(_bulletNami);
		return obj;
	}

    public static GameObject ItemPickup()
    {
        if (_itemPickup == null)
        {
            _itemPickup = LoadPrefab.Instance.Load<GameObject>("ItemPickup/itemPickup"); 
        }
        var obj = InitObjDefault(_itemPickup);
        return obj;
    }

    public static GameObject ShadowObj()
    {
        if (_shadowObj == null)
        {
            _shadowObj = LoadPrefab.Instance.Load<GameObject>("Miscs/ShadowObject");
        }
        var obj = InitObjDefault(_shadowObj);
        return obj;
    }
    public static GameObject CharacterPrefab()
    {
        if (_characterPrefab == null)
        {
            _characterPrefab = LoadPrefab.Instance.Load<GameObject>("Objs/Character"); 
        }
        var obj = InitObjDefault(_characterPrefab);
        return obj;
    }
    public static GameObject HpUpPrefabs()
    {
        if (_hpUpPrefabs == null)
        {
            _hpUpPrefabs = LoadPrefab.Instance.Load<GameObject>("Animation/HpUp"); 
        }
        var obj = InitObjDefault(_hpUpPrefabs);
        return obj;
    }

    public static  GameObject HpUpUIPrefabs()
    {
        if (_hpUpUIPrefabs == null)
        {
            _hpUpUIPrefabs = LoadPrefab.Instance.Load<GameObject>("Animation/HpUpUI");
        }
        var obj = InitObjDefault(_hpUpUIPrefabs);
        return obj;
    }

    public static  GameObject HitPrefabs(){
        if (_hitPrefabs == null)
        {
            _hitPrefabs = LoadPrefab.Instance.Load<GameObject>("Animation/Hit"); 
        }
        var obj = InitObjDefault(_hitPrefabs);
        return obj;
    }


	public static  GameObject PetPrefabs()
	{
        if (_petPrefabs == null)
		{
			_petPrefabs = LoadPrefab.Instance.Load<GameObject>("Objs/Pet"); 
		}
		var obj = InitObjDefault(_petPrefabs);
		return obj;
	}


    /// <summary>
    /// The atlas path is a Resources path; the atlas is loaded on the first lookup, and later calls
    /// only ask it for the named sprite.
    /// </summary>
    public static Sprite IconItem(string name)
    {
        if (_imageItem == null) _imageItem = LoadPrefab.Instance.Load<UnityEngine.U2D.SpriteAtlas>("AssetBundles/Character_Sprites/item");
        return _imageItem.GetSprite(name);
    }

	public static Sprite IconSkill(string name)
	{
        if (_iconSkill == null) _iconSkill = LoadPrefab.Instance.Load<UnityEngine.U2D.SpriteAtlas>("AssetBundles/Character_Sprites/iconSkill");
		return _iconSkill.GetSprite(name);
	}

    public static Sprite IconTrangBi(string name)
    {
        if (_imageTrangBi == null) _imageTrangBi = LoadPrefab.Instance.Load<UnityEngine.U2D.SpriteAtlas>("AssetBundles/Character_Sprites/equip");
        return _imageTrangBi.GetSprite(name);
    }

    public static Sprite IconPet(string name)
    {
        if (_imagePet == null) _imagePet = LoadPrefab.Instance.Load<UnityEngine.U2D.SpriteAtlas>("AssetBundles/Character_Sprites/pet");
        return _imagePet.GetSprite(name);
    }
    
    /// <summary>
    /// Follows the same load-once, attach-under-parent, move-to-first-slot steps as PoupTaiKhoan
    /// and PoupSetting.
    /// </summary>
    public static GameObject PopupCommandTutorial(Transform parent)
    {

        if (_popupCommandTutorial == null)
        {
            _popupCommandTutorial = LoadPrefab.Instance.Load<GameObject>("CommandTutorial/command_tutorial_images_panel");
        }
        var obj = InitObjDefault(_popupCommandTutorial, parent);
        obj.transform.SetSiblingIndex(0);
        return obj;
    }
}
