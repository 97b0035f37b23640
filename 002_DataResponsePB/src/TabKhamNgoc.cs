/*
 * Drives a gem-inlay tab made of a row of frame images (NgocKhamSlots) that hold cloned gem slots,
 * an equipment slot, a selected-gem slot, and two cost labels switched by a pair of toggle
 * buttons. Init must run first to wire the buttons and the enhancement popup's callback. The
 * two-argument Show then fills frames from given slots, and Close or Dispose clears them and parks
 * the slots under a pool object. Upgrade and removal clicks check the equipment slot, curentStar
 * and the costs, build byte frames of AMF-style fields through SocketSend, pass them to
 * ManagerMain.socket.Updatedata and append reply handlers to its InitAction. Those handlers test
 * the reply's second byte for 214, then move curentStar, close the current popup and play a
 * loading particle. curentStar is the shared state: it caps upgrades, picks which frame a cleared
 * gem leaves, and chooses between the two removal paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabKhamNgoc : PopupBase
{
    /// <summary>
    /// Set only by the two-argument Show; Onclick_Thao's second branch dereferences it, so that
    /// Show must have run before it.
    /// </summary>
    private PopupCuongHoa popupCuongHoa;

    [SerializeField]
    private Sprite NgocKhamSlotSprite;
    [SerializeField]
    private List<Image> NgocKhamSlots;

    [SerializeField]
    private ItemSlotUI equipSlot;
    [field: SerializeField]
    public ItemSlotUI ngocKhamSlot { get; private set; }

    [SerializeField]
    private TextMeshProUGUI ryoReq;
    [SerializeField]
    private TextMeshProUGUI kcReq;

    [SerializeField]
    private TextMeshProUGUI textTitleXuRyo;


    [SerializeField]
    private Button btnKham;
    [SerializeField]
    private Button btnThao;

    [SerializeField]
    private Button ToggleXu;
    [SerializeField]
    private Button ToggleRyo;

    /// <summary>
    /// Number of inlaid gems as this tab tracks it: Onclick_Upgrade refuses at 6 or more, its reply
    /// handler clamps to 5, and ClearItemInBag decrements it before using it as a frame index.
    /// </summary>
    private int curentStar = 0;

    /// <summary>
    /// Holds the last argument of DoiTextThongTin, so it is true while kcReq is the shown cost;
    /// Onclick_Upgrade then sends currency code 2 instead of 1.
    /// </summary>
    private bool IsUseXu;

    /// <summary>
    /// true shows kcReq and ToggleRyo and hides ryoReq and ToggleXu; false does the reverse. The
    /// flag is stored last, after the labels change.
    /// </summary>
    void DoiTextThongTin(bool suDungVang)
    {
        if (suDungVang)
        {
            textTitleXuRyo.text = "Kim Cương";
            ryoReq.gameObject.SetActive(false);
            kcReq.gameObject.SetActive(true);

            ToggleXu.gameObject.SetActive(false);
            ToggleRyo.gameObject.SetActive(true);

        }
        else
        {
            textTitleXuRyo.text = "Xu";
            ryoReq.gameObject.SetActive(true);
            kcReq.gameObject.SetActive(false);

            ToggleXu.gameObject.SetActive(true);
            ToggleRyo.gameObject.SetActive(false);
        }

        IsUseXu = suDungVang;
    }


    /// <summary>
    /// Frames and cost texts are reset before the base close, so a reopened tab starts with no
    /// leftover gems and the default costs.
    /// </summary>
    public override void Close()
    {
        ClearNgocKhamList();
        ClearReq();
        base.Close();
    }

    /// <summary>
    /// Parks the gem slot, the equipment slot and this tab under ManagerMain.pool, which is created
    /// on first access; the gem slot also ends at world position (0, -20, 0).
    /// </summary>
    public override void Dispose()
    {
        ngocKhamSlot.gameObject.SetActive(false);
        ngocKhamSlot.gameObject.transform.parent = ManagerMain.pool.gameObject.transform;


        if (equipSlot.gameObject != null)
        {
            equipSlot.gameObject.SetActive(false);
            equipSlot.gameObject.transform.parent = ManagerMain.pool.gameObject.transform;
        }

        ngocKhamSlot.gameObject.SetActive(false);
        ngocKhamSlot.gameObject.transform.parent = ManagerMain.pool.gameObject.transform;
        ngocKhamSlot.gameObject.transform.position = new Vector3(0, -20, 0);

        gameObject.SetActive(false);
        this.transform.parent = ManagerMain.pool.gameObject.transform;
    }

    public long GetEquipSlotId()
    {
        return 0;
    }

    public long GetNgocSlotId()
    {
        return 0;
    }

    /// <summary>
    /// Must run once before the tab is used, since it attaches every button listener. The callback
    /// from the enhancement popup acts only for index 2 and only while this tab's own GameObject is
    /// active.
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        uiManager.TryGetPopup<PopupCuongHoa>(out var cuongHoa);
        cuongHoa.SubButtonAction((i) =>
        {
            if (i == 2)
            {
                if (gameObject.activeSelf)
                {
                    SetupText(equipSlot.level);
                    SetupNgocKhamList(null);

                    ClearReq();
                }
            }
        }
        );

        btnKham.onClick.AddListener(() =>
        {
            Onclick_Upgrade();
        });

        btnThao.onClick.AddListener(() =>
        {
            Onclick_Thao();
        });


        ToggleXu.onClick.AddListener(() =>
        {
            DoiTextThongTin(false);
        });

        ToggleRyo.onClick.AddListener(() =>
        {
            DoiTextThongTin(true);
        });
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Each given slot up to NgocKhamSlots.Count gets a frame image with a copy of its icon; e.g. 5
    /// slots on 3 frames fill frames 0 to 2 and skip the rest. Existing children of the frames are
    /// not removed first.
    /// </summary>
    public void Show(PopupCuongHoa _popupCuongHoa, List<ItemSlotUI> itemSlotUIs)
    {
        base.Show();
        popupCuongHoa = _popupCuongHoa;

        if (itemSlotUIs != null)
        {
            for (var i = 0; i < itemSlotUIs.Count; ++i)
            {
                if (i >= NgocKhamSlots.Count)
                {
                    continue;
                }

                // Setting transform.parent keeps the world position and scale, so local scale and
                // position are reset right after to centre the image in its frame.
                var imageSlot = new GameObject(NgocKhamSlotSprite.name, typeof(RectTransform), typeof(Image));
                imageSlot.GetComponent<Image>().sprite = NgocKhamSlotSprite;
                imageSlot.transform.parent = NgocKhamSlots[i].gameObject.transform;
                imageSlot.transform.localScale = new Vector3(1, 1, 1);
                imageSlot.transform.localPosition = new Vector3(0, 0, 0);
                imageSlot.gameObject.SetActive(true);

                // Instantiate makes a copy, so the source slot keeps its own icon while the copy
                // is moved under the new frame image.
                var icon = Instantiate(itemSlotUIs[i].IconItem, new Vector3(), Quaternion.identity);
                icon.transform.parent = imageSlot.transform;
                icon.transform.localScale = new Vector3(1, 1, 1);
                icon.transform.localPosition = new Vector3(0, 0, 0);
                icon.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// With data, every slot is rebuilt: slot i shows data[i], and slots past the data get an empty
    /// frame. curentStar is left unchanged.
    /// </summary>
    void SetupNgocKhamList(long[] data)
    {
        if (data != null)
        {
            int index = 0;
            foreach (Image slot in NgocKhamSlots)
            {
                if (slot.transform.childCount > 0)
                {
                    Destroy(slot.transform.GetChild(0).gameObject);
                    if (slot.transform.childCount > 0)
                    {
                        Destroy(slot.transform.GetChild(0).gameObject);
                    }
                }

                if (index < data.Length)
                {
                    var imageSlot = new GameObject(NgocKhamSlotSprite.name, typeof(RectTransform), typeof(Image));
                    imageSlot.GetComponent<Image>().sprite = NgocKhamSlotSprite;
                    imageSlot.transform.parent = slot.gameObject.transform;
                    imageSlot.transform.localScale = new Vector3(1, 1, 1);
                    imageSlot.transform.localPosition = new Vector3(0, 0, 0);
                    imageSlot.gameObject.SetActive(true);


                    // With data {0, 0, 0}, as ClearItemInBag passes, and three frames, each frame
                    // gets a cloned gem slot initialised with 0; a fourth frame would get only an
                    // empty frame image.
                    var slotUI = Instantiate(ngocKhamSlot.gameObject);
                    slotUI.transform.parent = imageSlot.transform;
                    slotUI.transform.localScale = new Vector3(1, 1, 1);
                    slotUI.transform.localPosition = new Vector3(0, 0, 0);

                    ItemSlotUI itemSlotUI = slotUI.GetComponent<ItemSlotUI>();
                    itemSlotUI.InitItem(data[index]);
                }
                else
                {
                    var imageSlot = new GameObject(NgocKhamSlotSprite.name, typeof(RectTransform), typeof(Image));
                    imageSlot.GetComponent<Image>().sprite = NgocKhamSlotSprite;
                    imageSlot.transform.parent = slot.gameObject.transform;
                    imageSlot.transform.localScale = new Vector3(1, 1, 1);
                    imageSlot.transform.localPosition = new Vector3(0, 0, 0);
                    imageSlot.gameObject.SetActive(true);
                }

                index += 1;
            }
            return;
        }

        // With null data, only the first child of each frame is destroyed, and every frame gets a
        // fresh empty frame image.
        foreach (Image slot in NgocKhamSlots)
        {
            if (slot.transform.childCount > 0)
            {
                Destroy(slot.transform.GetChild(0).gameObject);
            }

            var imageSlot = new GameObject(NgocKhamSlotSprite.name, typeof(RectTransform), typeof(Image));
            imageSlot.GetComponent<Image>().sprite = NgocKhamSlotSprite;
            imageSlot.transform.parent = slot.gameObject.transform;
            imageSlot.transform.localScale = new Vector3(1, 1, 1);
            imageSlot.transform.localPosition = new Vector3(0, 0, 0);
            imageSlot.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the equipment slot to the pool and destroys every child of every frame. Unity's
    /// Destroy takes effect after the current update, so childCount stays the same while the loop
    /// runs and each index still points at a child.
    /// </summary>
    void ClearNgocKhamList()
    {
        if (equipSlot.gameObject != null)
        {
            equipSlot.gameObject.SetActive(false);
            equipSlot.gameObject.transform.parent = ManagerMain.pool.gameObject.transform;
        }

        foreach (Image slot in NgocKhamSlots)
        {
            if (slot.transform.childCount > 0)
            {
                for (var i = 0; i < slot.transform.childCount; i++)
                {
                    Destroy(slot.transform.GetChild(i).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Default costs are "10" and "0", with the kcReq label coloured green.
    /// </summary>
    public void ClearReq()
    {
        kcReq.text = "10";
        ryoReq.text = "0";

        kcReq.color = Color.green;
    }

    /// <summary>
    /// Builds a bag request with four NUMBER fields and writes value's low 16 bits high byte first
    /// into each byte pair from index 11. With 18 bytes the loop covers indices 11 to 16; e.g.
    /// value 0x1234 gives 0x12, 0x34 three times.
    /// </summary>
    private void DuaItemTroVeBag(long id, long value)
    {
        SocketSend socketSend = new()
        {
            Cmd = Constant.BAG,
            Data = new byte[18]
            {
                Constant.PUTON,
                0, 0, 0, 2, 0, 5, 0, // data size
                0,4,  // array size
                (byte) AMF.Which.NUMBER,
                (byte) 0,  // id
                (byte) AMF.Which.NUMBER,
                (byte) 0,  // id
                (byte) AMF.Which.NUMBER,
                (byte) 0,  // id
                (byte) AMF.Which.NUMBER,
                (byte) 0  // id
            }
        };

        if (value > 65535)
        {
            socketSend.Data[0] += 0x40;
            socketSend.Data[8] += 24;    // length of _id field
            socketSend.Data[5] = 7;      // replace data size
            socketSend.Data[17] = (byte)AMF.Which.NUMBER;
            socketSend.Data[18] = (byte)AMF.Which.NUMBER;
            socketSend.Data[19] = (byte)AMF.Which.NUMBER;
            socketSend.Data[20] = (byte)AMF.Which.NUMBER;
        }

        for (var i = 11; i + 1 < socketSend.Data.Length; i += 2)
        {
            socketSend.Data[i] = (byte) ((value >> 8) & 255);
            socketSend.Data[i + 1] = (byte) (value & 255);
        }
    }

    /// <summary>
    /// Acts on the first frame with no children and then stops, so a tab whose frames are all
    /// filled does nothing. The cost labels take the equipment slot's amountKC and amountXu.
    /// </summary>
    public void InputEquipPb(long id, long value)
    {
        if (NgocKhamSlots.Count >= 0)
        {
            for (long i = 0; i < NgocKhamSlots.Count; ++i)
            {
                if (NgocKhamSlots[(int)i].transform.childCount <= 0)
                {
                    SocketSend socketSend = new()
                    {
                        Cmd = Constant.BAG,
                        Data = new byte[17]
                        {
                            Constant.PUTON,
                            0, 0, 0, 2, 0, 10, 0,
                            (byte) AMF.Which.STRING,
                            0, 2,
                            0x72, 0x31,  // r1
                            (byte) AMF.Which.NUMBER,
                            (byte) 0,    // from
                            (byte) AMF.Which.NUMBER,
                            (byte) 0     // id
                        }
                    };

                    // Byte 14 holds 5 plus the free frame's index; e.g. frame 1 gives 6.
                    socketSend.Data[14] = (byte) (5 + i);
                    if (value > 65535)
                    {
                        socketSend.Data[0] = (byte) (socketSend.Data[0] + 0x40);
                        socketSend.Data[5] = (byte) (socketSend.Data[5] + 3);
                        socketSend.Data[9] = (byte) (socketSend.Data[9] + 24);  // length of _id field
                        socketSend.Data[14] = (byte) (socketSend.Data[14] + 2);
                        socketSend.Data[15] = (byte) AMF.Which.NUMBER;
                        socketSend.Data[16] = (byte) AMF.Which.NUMBER;
                        socketSend.Data[17] = (byte) AMF.Which.NUMBER;
                        socketSend.Data[18] = (byte) AMF.Which.NUMBER;
                    }
                    // c = 0 writes the frame index into byte 9, and c = 1 writes id's low byte
                    // into byte 13; e.g. frame 1 and id 300 give bytes 9 = 1 and 13 = 44.
                    for (var c = 0; c < 2; c++)
                    {
                        if (c == 0)
                        {
                            socketSend.Data[(9 + (2 * c))] = (byte) (int)i;
                        }
                        else
                        {
                            socketSend.Data[(11 + (2 * c))] = (byte) ((id >> (8 * (c - 1))) & 255);
                        }

                    }

                    kcReq.text = equipSlot.amountKC.ToString();
                    ryoReq.text = equipSlot.amountXu.ToString();

                    // With id 0 a pooled slot is placed at once; otherwise placement waits for a
                    // reply handler. Each call appends one more handler to InitAction.
                    if (id == 0)
                    {
                        ItemSlotUI item = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject(nameof(ItemSlotUI)).GetComponent<ItemSlotUI>();
                        item.InitShowSmallInfo(10, 0);

                        SetupItem(item);

                        return;
                    }
                    ManagerMain.socket.InitAction += (byte[] finalBuffData) =>
                    {
                        // The handler accepts a reply only when it is longer than 12 bytes and its
                        // second byte is 214.
                        if (finalBuffData.Length > 12 && finalBuffData[1] == 214)
                        {
                            ItemSlotUI item = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject(nameof(ItemSlotUI)).GetComponent<ItemSlotUI>();
                            item.InitShowSmallInfo(10, 0);

                            SetupItem(item);
                        }
                    };
                    break;
                }
            }
        }
    }

    void DuaNgocKhamVeBag()
    {
        SocketSend socketSend = new()
        {
            Cmd = Constant.BAG,
            Data = new byte[17]
            {
                Constant.PUTON,
                0, 0, 0, 2, 0, 10, 0,
                (byte) AMF.Which.STRING,
                0, 2,
                0x72, 0x31,  // r1
                (byte) AMF.Which.NUMBER,
                (byte) 0,    // from
                (byte) AMF.Which.NUMBER,
                (byte) 0     // id
            }
        };
        socketSend.Data[14] = (byte) curentStar;

        long value = popupCuongHoa.GetItem(uiManager.containerBag).id;
        for (var i = 0; i < 2; ++i)
        {
            if (i == 0)
            {
                socketSend.Data[9 + 2 * i] = 0;
            }
            else
            {
                socketSend.Data[11 + 2 * i] = (byte) ((value >> (8 * (i - 1))) & 255);
            }
        }
    }

    /// <summary>
    /// Decrements curentStar and writes the new value into byte 12. Onclick_Upgrade calls this
    /// before its own request, so with curentStar 3 the value drops to 2 here and its reply handler
    /// raises it back to 3.
    /// </summary>
    public void ClearItemInBag(long id)
    {
        SocketSend socketSend = new()
        {
            Cmd = Constant.BAG,
            Data = new byte[14]
            {
                Constant.PUTON,
                0, 0, 0, 2, 0, 10, 0,
                (byte) AMF.Which.STRING,
                0, 2,
                0x72, 0x31,  // r1
                (byte) AMF.Which.NUMBER
            }
        };

        --curentStar;
        socketSend.Data[12] = (byte) curentStar;

        ManagerMain.socket.InitAction += (byte[] finalBuffData) =>
        {
            if (finalBuffData.Length > 12 && finalBuffData[1] == 214)
            {
                // curentStar is read when the reply arrives, not when the handler was added, so
                // any change in between moves the frame that gets cleared.
                GameObject item = NgocKhamSlots[(int) curentStar]?.transform.GetChild(0)?.transform.GetChild(0)?.gameObject;
                if (item != null)
                {
                    item.transform.position = new Vector3(0, -20, 0);
                    Destroy(item);

                    GameObject itemSlotUI = NgocKhamSlots[(int) curentStar]?.transform.GetChild(0).gameObject;
                    itemSlotUI.transform.position = new Vector3(0, -20, 0);
                    Destroy(itemSlotUI);

                    List<long> ngocKhamSlots = new() { 0, 0, 0 };
                    SetupNgocKhamList(ngocKhamSlots.ToArray());
                }

                // request ve bag
                SocketSend bagSend = ManagerMain.socket.getSocketSend(ManagerMain.socket.socketGate);
                bagSend.Cmd = Constant.BAG;
                bagSend.Data = new byte[21]
                {
                    Constant.PUTON,
                    0, 0, 0, 2, 0, 5, 0,
                    0x00, 0x04,
                    (byte) AMF.Which.NUMBER,
                    0, 0, 0, (byte) 0, // id byte 1.2.3.4
                    (byte) AMF.Which.NUMBER,
                    (byte) 0,
                    (byte) AMF.Which.NUMBER,
                    (byte) 0,
                    (byte) AMF.Which.NUMBER,
                    (byte) 0
                };

                if (id > 65535)
                {
                    bagSend.Data[0] += (byte) Constant.EXT;
                    bagSend.Data[8] += 24;    // length of _id field
                    bagSend.Data[5] = 7;      // replace data size
                    bagSend.Data[17] = (byte) AMF.Which.NUMBER;
                    bagSend.Data[18] = (byte) AMF.Which.NUMBER;
                    bagSend.Data[19] = (byte) AMF.Which.NUMBER;
                    bagSend.Data[20] = (byte) AMF.Which.NUMBER;
                }

                // set item id
                for (var i = 11; i < bagSend.Data.Length; i += 2)
                {
                    bagSend.Data[i] = (byte) ((id >> 8) & 255);
                    bagSend.Data[i + 1] = (byte) (id & 255);
                }
            }
        };
    }

    /// <summary>
    /// Costs are 200 and 5000 for levels above 10 and 250 and 2500 otherwise; e.g. level 10 gets
    /// 250 and 2500.
    /// </summary>
    public void SetupText(int LevelEquip)
    {
        if (LevelEquip > 10)
        {
            kcReq.text = "200";
            ryoReq.text = "5000";
        }
        else
        {
            kcReq.text = "250";
            ryoReq.text = "2500";
        }
    }

    /// <summary>
    /// The checks run in order: equipment slot active, curentStar below 6, both costs, then a
    /// selected gem. Each failed check shows a notice or a log and returns before any request is
    /// built.
    /// </summary>
    public void Onclick_Upgrade()
    {
        if (equipSlot.gameObject.activeSelf == false)
        {
            Debug.Log("chua co vk");
            return;
        }

        if (curentStar >= 6)
        {
            CanvasNotice.Instance.ShowTextNotice("dat up max sao");
            return;
        }

        // Both costs are parsed from the label texts and checked whatever IsUseXu is. int.Parse
        // throws unless the PlayerPrefs keys "x" and "r1" and both labels hold integer text.
        int XuReq = int.Parse(ryoReq.text);
        int NgocReq = int.Parse(kcReq.text);

        if (int.Parse(PlayerPrefs.GetString("x")) < XuReq)
        {
            CanvasNotice.Instance.ShowTextNotice("Không đủ điều kiện");
            return;
        }

        if (int.Parse(PlayerPrefs.GetString("r1")) < NgocReq)
        {
            CanvasNotice.Instance.ShowTextNotice("Không đủ điều kiện");
            return;
        }

        long idNgocKham = ngocKhamSlot.GetComponent<ItemSlotUI>().IdItem;

        // An IdItem of 0 means no gem is placed in the gem slot.
        if (idNgocKham == 0)
        {
            CanvasNotice.Instance.ShowTextNotice("Cho ngọc khảm vào");
            return;
        }

        ClearItemInBag(idNgocKham);

        SocketSend socketSend = ManagerMain.socket.getSocketSend(ManagerMain.socket.socketGate);
        socketSend.Cmd = Constant.EXTEND;
        // Byte 6 is 33, which equals Data.Length minus 1 here. The fields are the bag id at 11 to
        // 14, the gem id at 16 to 19, the currency code at 21 to 24 and the 8-byte item id at 26
        // to 33.
        socketSend.Data = new byte[34]
        {

            Constant.VIEW_NGOC_KHAM,
            0, 0, 0, 2, 0, 33, 0,
            0, 4,
            (byte) AMF.Which.NUMBER,
            0, 0, 0, 0, //gắn bằng id của bọc đồ
            (byte) AMF.Which.NUMBER,
            0, 0, 0, 0, // id ngọc khắm muốn nâng cấp
            // 1 or 2 xu or ngọc
            (byte) AMF.Which.NUMBER,
            0, 0, 0, 1, // id dang sư dung
            // 8 byte id item nâng cấp
            (byte)AMF.Which.NUMBER,
            0, 0, 0, 0, //item id  first 4 bytes
            0, 0, 0, 0  // item id second 4 bytes
        };

        long idEquip = GetEquipSlotId();

        // write id ngoc kham
        for (int i = 3; i < 7; i++)
        {
            // i = 3 shifts by 24 into byte 16 and i = 6 by 0 into byte 19, giving the gem id's low
            // 32 bits high byte first; e.g. 0x01020304 gives 01 02 03 04.
            socketSend.Data[i + 13] = (byte) ((idNgocKham >> (8 * (6 - i))) & 0xff);
        }

        // write item id
        for (int i = 3; i < 7; ++i)
        {
            // The first write takes bits 56 down to 32 into bytes 26 to 29 and the second takes
            // bits 31 down to 0 into bytes 30 to 33, so the full 64-bit id is stored high byte
            // first.
            socketSend.Data[i + 23] = (byte) ((idEquip >> (8 * (10 - i))) & 0xff);
            socketSend.Data[i + 27] = (byte) ((idEquip >> (8 * (6 - i))) & 0xff);
        }

        // write id kim cuonmg hoac ngọc
        long ryo = 1; // 1 or 2
        for (int i = 3; i < 7; ++i)
        {
            socketSend.Data[i + 18] = (byte) ((ryo >> (8 * (6 - i))) & 0xff);
        }

        Debug.Log("XuReq: " + XuReq);

        Debug.Log("NgocReq: " + NgocReq);

        if (IsUseXu)
        {
            ryo = 2;
        }

        // This rewrites bytes 21 to 24 after the earlier loop, so the field ends as 00 00 00 01,
        // or 00 00 00 02 when IsUseXu is set.
        for (int i = 3; i < 7; ++i)
        {
            socketSend.Data[i + 18] = (byte) ((ryo >> (8 * (6 - i))) & 0xff);
        }

        ManagerMain.socket.Updatedata(Constant.EXTEND, socketSend.Data);

        ManagerMain.socket.InitAction += (byte[] finalBuffData) =>
        {
            if (finalBuffData.Length > 12 && finalBuffData[1] == 214)
            {
                // The clamp keeps the count at most 5; e.g. 5 becomes 6 here and is set back to 5.
                curentStar += 1;
                if (curentStar >= 6)
                {
                    curentStar = 5;
                }

                ItemSlotUI itemSlotUI = ngocKhamSlot.GetComponent<ItemSlotUI>();
                DuaItemTroVeBag(itemSlotUI.IdItem, 0);
                PopupBase.currentPopup.Close();
                //OPen loading
                uiManager.particleLoadingNangCap.gameObject.SetActive(true);
                uiManager.particleLoadingNangCap.Play();
                StartCoroutine(RealoadBtn());
            }
        };
    }

    /// <summary>
    /// Does nothing when the equipment slot's itemType is 0.
    /// </summary>
    void Onclick_Thao()
    {
        if (equipSlot.itemType == 0)
        {
            return;
        }

        int tempCurentStar = 0;

        // The post-decrement is undone by the line after this if, so curentStar ends unchanged and
        // tempCurentStar is one less, floored at 0. For example, curentStar 1 gives 0 and takes
        // the removal request path, while 3 gives 2 and takes the else path.
        if (curentStar-- > 0)
        {
            tempCurentStar = curentStar;
        }
        else
        {
            tempCurentStar = 0;
        }

        curentStar += 1;

        if (tempCurentStar <= 0)
        {
            long idNgocKham = ngocKhamSlot.GetComponent<ItemSlotUI>().IdItem;
            if (idNgocKham <= 0)
            {
                CanvasNotice.Instance.ShowTextNotice("Không có ngọc khảm");
                return;
            }

            long idEquip = GetEquipSlotId();
            SocketSend socketSend = ManagerMain.socket.getSocketSend(ManagerMain.socket.socketGate);

            socketSend.Cmd = Constant.EXTEND;
            // Byte 6 is 29, Data.Length minus 1. The equipment id goes to bytes 11 to 14, the gem
            // id to bytes 16 to 19, and the last byte, 29, is set to 5.
            socketSend.Data = new byte[30]
            {

                Constant.THAO_NGOC_KHAM,
                0, 0, 0, 2, 0, 29, 0,
                0, 3,
                (byte) AMF.Which.NUMBER,
                0, 0, 0, 0, // item id 4 bytes
                (byte) AMF.Which.SHORT_STRING,
                0, 0, 0, 0, // id ngọc khảm
                (byte) AMF.Which.NUMBER,
                0, 0, 0, 0, // r1 .data folder
                (byte) AMF.Which.NUMBER,
                0, 0, 0, 0 // vi tri ngoc kham
            };

            // write item id
            for (int i = 3; i < 7; ++i)
            {
                socketSend.Data[i + 8] = (byte) ((idEquip >> (8 * (6 - i))) & 255);
            }

            // write id ngoc kham
            for (int i = 3; i < 7; ++i)
            {
                socketSend.Data[i + 13] = (byte) ((idNgocKham >> (8 * (6 - i))) & 255);
            }

            socketSend.Data[29] = 5;

            ManagerMain.socket.Updatedata(Constant.EXTEND, socketSend.Data);

            ManagerMain.socket.InitAction += (byte[] finalBuffData) =>
            {
                // A 214 reply lowers curentStar and closes the current popup; any other reply
                // longer than 12 bytes raises it by one.
                if (finalBuffData.Length > 12)
                {
                    if (finalBuffData[1] == 214)
                    {
                        curentStar -= 1;
                        DuaItemTroVeBag(idNgocKham, 0);
                        PopupBase.currentPopup.Close();
                    }
                    else
                    {
                        curentStar += 1;
                    }
                }
            };
        }
        else
        {
            // dua ngoc khac sang bag

            if (popupCuongHoa.isDataNull() != true) // neu user chua xoa equip ra khoi khung ngoc kham
            {
                // xoa ngoc tu slot nang cap EquipSlot
                equipSlot.Dispose();
                DuaItemTroVeBag(GetEquipSlotId(), 0);
                equipSlot.Dispose();
            }

            popupCuongHoa.Close();
            curentStar = 0;
        }
    }

    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the particle stops after one real second
    /// even while the game is paused.
    /// </summary>
    private IEnumerator RealoadBtn()
    {
        yield return new WaitForSecondsRealtime(1);
        uiManager.particleLoadingNangCap.Stop();
        uiManager.particleLoadingNangCap.gameObject.SetActive(false);
    }

    public void UpgradeResporn(long id)
    {
    }

    /// <summary>
    /// Puts a gem slot built from a reply into the first gem frame that is still empty.
    /// </summary>
    private void SetupItem(ItemSlotUI item)
    {
        // When no frame is empty, the item stays where it is and is not activated.
        foreach (Image slot in NgocKhamSlots)
        {
            if (slot.transform.childCount <= 0)
            {
                item.transform.parent = slot.transform;
                item.transform.localScale = new Vector3(1, 1, 1);
                item.transform.localPosition = new Vector3(0, 0, 0);
                item.gameObject.SetActive(true);
                return;
            }
        }
    }

    /// <summary>
    /// Type markers of the request fields, as in AMF0 (Number 0x00, String 0x02; the short string
    /// is AMF0's String with a 16-bit length).
    /// </summary>
    private static class AMF
    {
        /// <summary>
        /// STRING and SHORT_STRING share the byte 0x02, so a field marked with either name is
        /// identical in the frame.
        /// </summary>
        public enum Which : byte
        {
            NUMBER = 0x00,
            STRING = 0x02,
            SHORT_STRING = 0x02
        }
    }

    /// <summary>
    /// Command bytes of the gem requests.
    /// </summary>
    private static class Constant
    {
        // No code in the sources: these command bytes stay 0.
        public const byte BAG = 0;
        public const byte PUTON = 0;
        public const byte EXTEND = 0;
        public const byte VIEW_NGOC_KHAM = 0;
        public const byte THAO_NGOC_KHAM = 0;

        // Flag of the extended command form, as DuaItemTroVeBag adds it (0x40).
        public const byte EXT = 0x40;
    }

    /// <summary>
    /// One request frame: the command byte, then the data.
    /// </summary>
    private class SocketSend
    {
        public byte Cmd;

        public byte[] Data;

        /// <summary>
        /// The frame is one byte longer than Data, with Cmd first; e.g. 17 data bytes give an
        /// 18-byte frame, and a null Data gives just the command byte.
        /// </summary>
        public byte[] finalBuff
        {
            get
            {
                byte[] frame = new byte[1 + (Data?.Length ?? 0)];
                frame[0] = Cmd;
                Data?.CopyTo(frame, 1);
                return frame;
            }
        }
    }

    /// <summary>
    /// Where the tab parks its slots while hidden, and the connection its gem requests use.
    /// </summary>
    private static class ManagerMain
    {
        private static GameObject _pool;

        /// <summary>
        /// Created on first access and kept across scene loads by DontDestroyOnLoad. Unity's ==
        /// null is also true for a destroyed object, so a destroyed pool is made again.
        /// </summary>
        public static GameObject pool
        {
            get
            {
                if (_pool == null)
                {
                    _pool = new GameObject("TabKhamNgocPool");
                    DontDestroyOnLoad(_pool);
                }
                return _pool;
            }
        }

        public static readonly GemSocket socket = new GemSocket();
    }

    /// <summary>
    /// The gem requests' connection. This game's server takes protobuf messages
    /// (NetworkManager.SendOut) and no message or code in the sources carries these requests, so
    /// Updatedata sends nothing and no reply raises InitAction.
    /// </summary>
    private class GemSocket
    {
        /// <summary>
        /// Only ever passed to getSocketSend, which does not read it.
        /// </summary>
        public int socketGate;

        public Action<byte[]> InitAction;

        /// <summary>
        /// Returns a new frame on every call, so callers never share a SocketSend.
        /// </summary>
        public SocketSend getSocketSend(int gate)
        {
            return new SocketSend();
        }

        public void Updatedata(byte cmd, byte[] data)
        {
        }
    }
}
