/*
 * Drives the character creation screen. The gender buttons show one half of the head-button list
 * each. SetClass turns the stored JobID into a highlighted skill button and reloads the spine.
 * SetCharDescrit builds pathSpine from the stored character selection and class, and loads the
 * title sprite and the description texts from table data. Create checks the name and, for two
 * selections, that the spine asset exists, then sends the request 0.1 s later. pathSpine is shared
 * by these steps, so SetCharDescrit must run before ReloadSpine or Create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using System.Linq;
public partial class CreateCharacterController : MonoBehaviour
{
    /// <summary>
    /// The values are 0 to 5; ActionClickYes compares select against Nam2 (2) and Nu5 (5).
    /// </summary>
    private enum SelectCharacter
    {
        Nam0,
        Nam1,
        Nam2,
        Nu3,
        Nu4,
        Nu5
    }
    public int select;
    public SkeletonGraphic CharacterSpine;
    private CreateCharacterSpinEvent createCharacterSpinEvent;
    public TMP_Text CharacterText;
    public UnityEngine.UI.Image CharacterTitle;
    public TextMeshProUGUI InputName;
    public Button BtnCreate;
    public Button BtnClose;
    public List<Sprite> ListCharacterNameOffImg = new List<Sprite>();
    public List<Sprite> ListCharacterTitleOffImg = new List<Sprite>();
    public List<Button> ListBtnSkill = new List<Button>();
    public Text txtDescript;
    public Text txtCounterDescript;

    /// <summary>
    /// Replaced on each LoadIconBtnSkill call with the ATK skill rows of one class id.
    /// </summary>
    private List<MotaSkillJson> MotaSkillJsons;

    /// <summary>
    /// Relative path of the form gender/class, for example "female/mage"; ReloadSpine and
    /// ActionClickYes prefix it with "TD/SkeletonGraphics/".
    /// </summary>
    private string pathSpine;

    // icons in
    [SerializeField] private GameObject listIconNam;
    /// <summary>
    /// Shown by ShowListHeadBtn only for a female choice with skin type 1 to 4.
    /// </summary>
    [SerializeField] private GameObject listIconNu;

    [SerializeField] private Button btnNam;
    [SerializeField] private Button btnNu;

    /// <summary>
    /// By ShowListHeadBtn's split, the first half holds the male heads and the rest the female
    /// heads.
    /// </summary>
    [SerializeField] private List<Button> listHeadBtn;

    #region MonoBehaviour

    private void Start()
    {
        BtnClose.onClick.AddListener(onClick_Close);
        BtnCreate.onClick.AddListener(onClick_Create);

        for (int i = 0; i < ListBtnSkill.Count; i++)
        {
            int index = i;
            // Each button gets its own index copy, so it highlights its own slot rather than the
            // final loop value.
            ListBtnSkill[i].onClick.AddListener(() => Onclick_BtnSkill(index));
        }



        btnNam.onClick.AddListener(() =>
        {
            ShowListHeadBtn(true);
        });

        btnNu.onClick.AddListener(() =>
        {
            ShowListHeadBtn(false);
        });

    }


    private void OnEnable()
    {
        // Runs btnNam's click listeners so that the screen starts from the male head selection
        // each time it is enabled.
        btnNam.onClick.Invoke();
    }

    #endregion


    public void SetClass(int id)
    {

        // JobID 1 to 5 maps to skill button 0 to 4, and any other value keeps 0; for example,
        // JobID 3 highlights ListBtnSkill[2].
        var _jobId = GamePref.Get<int>(PlayerPrefIndex.JobID);
        int jobIndex = 0;


        switch (_jobId)
        {
            case 1:
                jobIndex = 0;
                break;
            case 2:
                jobIndex = 1;
                break;
            case 3:
                jobIndex = 2;
                break;
            case 4:
                jobIndex = 3;
                break;
            case 5:
                jobIndex = 4;
                break;
        }

        Onclick_BtnSkill(jobIndex);
        ReloadSpine();
    }

    void ShowListHeadBtn(bool isNvNam)
    {
        // valueReturn only records whether the female icons apply: it is nonzero for a female
        // choice with skin types 1 to 4, while Zan (0) and the male choice leave it 0.
        var selecttype = GetSkinType();
        var valueReturn = 0;
        switch (selecttype)
        {
            case 0://Zan
                break;
            case 1://Nizaka
                valueReturn = isNvNam ? 0 : 17;
                break;
            case 2://Haidaru
                valueReturn = isNvNam ? 0 : 18;
                break;
            case 3://zielo
                valueReturn = isNvNam ? 0 : 19;
                break;
            case 4://merca
                valueReturn = isNvNam ? 0 : 20;
                break;
        }
        listIconNu.SetActive(valueReturn != 0);

        // With an odd count the extra button goes to the female side; for example, with 7 buttons
        // the male choice shows indices 0 to 2 and the female choice shows 3 to 6.
        int count = isNvNam ? listHeadBtn.Count / 2 : listHeadBtn.Count - listHeadBtn.Count / 2;
        int startIndex = isNvNam ? 0 : listHeadBtn.Count / 2;

        // Hide all buttons first
        for (int i = 0; i < listHeadBtn.Count; i++)
        {
            listHeadBtn[i].gameObject.SetActive(false);
        }

        // Show only the relevant buttons
        for (int i = startIndex; i < startIndex + count; i++)
        {
            listHeadBtn[i].gameObject.SetActive(true);
        }
    }


    public void LoadIconBtnSkill(int id)
    {
        // Keeps only the ATK-type skill rows whose idClass equals id.
        var listSkillJSON = EinfachTDatas.Instance.GetTDataJSON(Consts.MotaSkill);
        MotaSkillJsons = (from item in listSkillJSON where item.idClass == id && item.motaSkillType == MotaSkillType.ATK select item).ToList();

        int skillcount = MotaSkillJsons.Count;
    }

    public void SetCharDescrit(int id)
    {
        //set spine
        //1. xac dinh nhan vat nam hay nu
        var nam = GamePref.Get<int>(PlayerPrefIndex.IdCharacterSelect);
        var path = "male";
        // Ids 0 to 3 map to attacker, defender, speedster and healer, and any other id falls
        // through to supporter.
        var classn = id == 0 ? "attacker" : id == 1 ? "defender" : id == 2 ? "speedster" : id == 3 ? "healer" : "supporter";
        // For example, selection 4 with id 3 gives "female/mage", selection 4 with id 1 gives
        // "male/defender", and selection 4 with id 5 gives "female/supporter".
        if (nam > 2 && id > 2)
        {
            switch (id)
            {
                case 3:
                    classn = "mage";
                    break;
                case 4:
                    classn = "priestess";
                    break;
            }
            path = "female";
        }
        pathSpine = path + "/" + classn;

        //set title
        //ham lay ten class
        var classname = id == 0 ? "AttackerTitle" : id == 1 ? "DefenderTitle" : id == 2 ? "SpeedsterTitle" : id == 3 ? "HealerTitle" : "SupporterTitle";
        // This sets the default title first; the female branch below loads the sprite a second
        // time, overriding it for ids 3 and 4.
        CharacterTitle.sprite = LoadPrefab.Instance.Load<UnityEngine.U2D.SpriteAtlas>("SpriteIcon").GetSprite(classname);

        if (nam > 2 && id > 2)
        {
            switch (id)
            {
                case 3:
                    classname = "MageTitle";
                    break;
                case 4:
                    classname = "PriestessTitle";
                    break;
            }
            CharacterTitle.sprite = LoadPrefab.Instance.Load<UnityEngine.U2D.SpriteAtlas>("SpriteIcon").GetSprite(classname);
        }

        //load text txt
        var jobId = id + 1;
        var motaDescriptJSONs = EinfachTDatas.Instance.GetTDataJSON(Consts.MotaDescript);
        var motaDescriptJSON = (from item in motaDescriptJSONs where item.id == jobId && item.@group == 2 select item).ToList();
        // If no row matches, indexing [0] throws and the remaining texts are not set.
        txtDescript.text = motaDescriptJSON[0].descript;
        CharacterText.text = txtDescript.text;

        //load text 
        var motaDescriptJSON2 = (from item in motaDescriptJSONs where item.id == jobId && item.@group == 3 select item).ToList();
        txtCounterDescript.text = motaDescriptJSON2[0].descript;
    }

    /// <summary>
    /// Dims every skill button and hides its Effect child, then restores full white and the Effect
    /// only on ListBtnSkill[id]; each button needs children named "Image" and "Effect".
    /// </summary>
    public void Onclick_BtnSkill(int id)
    {
        LoadIconBtnSkill(id);

        for (int i = 0; i < ListBtnSkill.Count; i++)
        {
            ListBtnSkill[i].transform.Find("Image").GetComponent<Image>().color = new Color(0.1334f, 0.1945f, 0.1334f);
            ListBtnSkill[i].transform.Find("Effect").gameObject.SetActive(false);
        }

        ListBtnSkill[id].transform.Find("Image").GetComponent<Image>().color = new Color(1f, 1f, 1f);
        ListBtnSkill[id].transform.Find("Effect").gameObject.SetActive(true);
    }

    private void onClick_Create()
    {
        ActionClickYes();
    }

    private void ActionClickYes()
    {

        // The trimmed name is used only for the emptiness check; a name of spaces alone counts as
        // empty.
        string name = InputName.text.Trim(), msg = "Character name ";



        var checkPopUp = false;

        // Requires a child at "Nametxt/Text_Name" under this object.
        var textPopUpDesc = transform.Find("Nametxt/Text_Name").GetComponent<TextMeshProUGUI>();

        if (string.IsNullOrEmpty(name))
        {
            textPopUpDesc.text = msg + "must be entered.";
            checkPopUp = true;

        }

        // When both checks fail, this message overwrites the name message, so the user sees only
        // the updating notice.
        if (((int)SelectCharacter.Nam2 == select || (int)SelectCharacter.Nu5 == select) && Resources.Load("TD/SkeletonGraphics/" + pathSpine) == null)
        {
            textPopUpDesc.text = "Character in updating. Please wait.";
            Debug.LogError("Can not find path " + pathSpine);
            checkPopUp = true;
        }

        // Any failed check returns before the coroutine, so no request is sent.
        if (checkPopUp)
        {
            return;
        }

        StartCoroutine(DelayCreate());
    }

    private IEnumerator DelayCreate()
    {
        // The create call runs 0.1 s after the button press.
        yield return new WaitForSeconds(0.1f);

        // Sends InputName.text as typed, along with the skin type derived from JobID.
        NetworkController.Instance.SendCreateCharacter(InputName.text, GetTypeCharacterFromSelect(select), GetSkinType());
    }

    /// <summary>
    /// The chosen class as skin type 0 to 4 (Zan, Nizaka, Haidaru, Zielo, Merca): stored JobID 1 to
    /// 5, as SetClass reads it; any other value gives 0.
    /// </summary>
    private int GetSkinType()
    {
        int jobId = GamePref.Get<int>(PlayerPrefIndex.JobID);
        return (jobId >= 1 && jobId <= 5) ? jobId - 1 : 0;
    }

    private int GetTypeCharacterFromSelect(int selectIndex)
    {
        return 0;
    }

    public void onClick_Close()
    {
        // Deactivating the object means OnEnable runs again the next time it is shown.
        this.gameObject.SetActive(false);
    }

    public void ReloadSpine(int idHead = 0)
    {
        // For example, with "female/mage", idHead 0 loads "TD/SkeletonGraphics/female/mage" and
        // idHead 2 loads "TD/SkeletonGraphics/female/mage/head_2/".
        var path = pathSpine + (idHead != 0 ? "/head_" + idHead.ToString() + "/" : "");
        CharacterSpine.skeletonDataAsset = (SkeletonDataAsset)Resources.Load("TD/SkeletonGraphics/" + path, typeof(SkeletonDataAsset));
        // Initialize(true) rebuilds the graphic, so the newly assigned skeleton data is shown.
        CharacterSpine.Initialize(true);
    }
}
