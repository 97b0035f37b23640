/*
 * Hosts a tabbed battle popup with one header button and one optional panel per tab. ActionHandle
 * unpacks a TypeBattle from its first argument and forwards it to a Show method. Each Show method
 * selects a header button by fixed index and records a battle type in phoBanActionState. Init
 * hooks each header button to OnClick_Header_Btn, which moves the ButtonExten highlight from the
 * last clicked button to the new one, and hands the UiManager to each tab that is set. Show
 * activates the popup on the first tab and scales popupRoot to 1; Close scales it to 0, closes the
 * tabs and deactivates the object.
 */
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using DG.Tweening.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PopupPhoBan : PopupBase
{
        [SerializeField]
        private Button btnClose;

        /// <summary>
        /// Header button that OnClick_Header_Btn last styled as selected; it stays null until the
        /// first header click.
        /// </summary>
        private Button lastbtnHeader;
        /// <summary>
        /// The Show methods read this list by position, up to index 18 in ShowBossTgRong7Sao, so a
        /// non-empty list needs at least 19 buttons. Their Count checks only cover the empty list,
        /// and several tabs share one index (0, 1, 5, 6 and 7).
        /// </summary>
        [SerializeField]
        private List<Button> listBtnHeader;
        
        /// <summary>
        /// Scaled between 0 and 1 by the Close and Show tweens; GetPopupRoot substitutes this
        /// object's own transform when it is unassigned.
        /// </summary>
        [SerializeField]
        private Transform popupRoot;
        
        private Tween scalePopupTween;
        private bool _runningScale;
        [SerializeField]
        private Transform tabholder;
        
       
        /// <summary>
        /// Any of the tab panels below may be null: Init and CloseAllTab skip null ones, while the
        /// Get methods return them unchecked.
        /// </summary>
        private ChienDich chienDich;
        
        private DtAcMong dtAcMong;
        
        private DaiChien daiChien;
        
        private GiaTocChien giaTocChien;

        
        private Dautruong dautruong;

        
        
        private DhvtNhiDong dhvtNhiDong;


        private DhvtNgoaiHang dhvtNgoaiHang;

        private SanBoss sanBoss;
        private SanBossBroly sanBossBroly;
        private SanBossCumber sanBossCumber;

        private SanAkara sanBossAkara;
        private SanDouma sanBossDouma;
        private ThapVoTan thapVoTan;
        /// <summary>
        /// A second ThapVoTan instance, returned by GetThapSuKien.
        /// </summary>
        private ThapVoTan thapSuKien;
        private TieuDoiChien tieuDoiChien;

        private BossTg bossTg;
        /// <summary>
        /// A second BossTg instance, returned by GetBossRong7Sao.
        /// </summary>
        private BossTg bossTgRong7Sao;
        private BossTgFide bossTgFide;
        private BossTgAdr bossTgAdr;
        private SonThuyPK sonThuyPK;
        /// <summary>
        /// Battle type recorded by the latest Show method call; ActionHandle's argument is stored
        /// here unchanged only through the four boss-event methods.
        /// </summary>
        private TypeBattle phoBanActionState;
        /// <summary>
        /// args[0] must hold a boxed TypeBattle; a null or a value of an unrelated type makes the
        /// cast throw.
        /// </summary>
        public void ActionHandle(params object[] args)
        {
                // A call with no arguments returns before args[0] is read.
                if (args.GetLength(0) <= 0)
                {
                        return;
                }
                
                switch ((TypeBattle)args[0])
                {
                        case TypeBattle.WarTeam:
                        {
                                this.ShowChienDich();
                                break;
                        }
                        // Expergray opens ShowThapVoTan, which records Towergold, while Towergold
                        // opens ShowThapSuKien, which records Expergray, so the recorded state is
                        // not the argument in these two cases.
                        case TypeBattle.Expergray:
                        {
                                this.ShowThapVoTan();
                                break;
                        }
                        case TypeBattle.Towergold:
                        {
                                this.ShowThapSuKien();
                                break;
                        }
                        case TypeBattle.Point:
                        {
                                this.ShowTieuDoiChien();
                                break;
                        }
                        
                        // Workship leads to ShowRong7Sao at header 14, separate from Dragon7Star,
                        // which leads to ShowBossTgRong7Sao at header 18.
                        case TypeBattle.Workship:
                        {
                                this.ShowRong7Sao();
                                break;
                        }
                        // These four cases pass the argument on, so the Show method stores it
                        // unchanged; for example, Rebel selects header 15 and records Rebel.
                        case TypeBattle.Rebel:
                        {
                                this.ShowBossTg((TypeBattle)args[0]);
                                break;
                        }
                        case TypeBattle.TheTime:
                        {
                                this.ShowBossTgFide((TypeBattle)args[0]);
                                break;
                        }
                        case TypeBattle.Warpathred:
                        {
                                this.ShowBossTgAdr((TypeBattle)args[0]);
                                break;
                        }
                        case TypeBattle.Dragon7Star:
                        {
                                this.ShowBossTgRong7Sao((TypeBattle)args[0]);
                                break;
                        }
                        case TypeBattle.BaseFrieza1:
                        {
                                this.ShowSanBoss();
                                break;
                        }
                        case TypeBattle.BaseFrieza2:
                        {
                                this.ShowSanBossBroly();
                                break;
                        }
                        case TypeBattle.BaseFrieza3:
                        {
                                this.ShowSanBossCumber();
                                break;
                        }
                        case TypeBattle.BOSS_TG_AKARA:
                        {
                                this.ShowSanBossAkara();
                                break;
                        }
                        case TypeBattle.BOSS_TG_DUOMA:
                        {
                                this.ShowSanBossDouma();
                                break;
                        }
                        // Types with no case, such as RedAssessment, Team or TragetGreen, are
                        // ignored here; their tabs open only through direct Show method calls.
                        default:
                                return;
                }
        }
        /// <summary>
        /// Order: the base popup closes, the scale-down tween starts with a deactivating callback,
        /// each set tab closes, and then the object is deactivated at once without waiting for the
        /// tween.
        /// </summary>
        public override void Close()
        {

                var popup = this.popupRoot;
                base.Close();
                var onClosed = new DG.Tweening.TweenCallback(() =>
                {
                        if (this.gameObject != null)
                                this.gameObject.SetActive(false);
                });

                // Shrinks popupRoot to 0 over 0.2 s, the mirror of the 0.2 s scale-up in Show, so
                // the next Show starts from scale 0.
                this.popupRoot.transform.DOScale(0, 0.2f).OnComplete(onClosed);
                // Tabs are closed on every popup close so that none is left open when the popup is
                // next shown.
                this.CloseAllTab();
                this.gameObject.SetActive(false);
        }


        public override void Dispose()
        {
                // DOKill without completion stops tweens on popupRoot, so a scale-down still
                // running from Close does not fire its OnComplete after disposal.
                this.popupRoot.transform.DOKill();
                this.popupRoot.transform.DOKill();
                base.Dispose();
        }

        public override void Init(UiManager _uiManager)
        {
                base.Init(_uiManager);
               
                // Listeners are added, not replaced: a second Init adds a second listener per
                // button, and the handler's own check makes the repeat call do nothing.
                foreach (var b in listBtnHeader)
                {
                        // Each listener captures its own button, so a click passes the pressed
                        // button to OnClick_Header_Btn.
                        var btn = b;
                        b.onClick.AddListener((() =>
                        {
                                this.OnClick_Header_Btn(btn);
                        }));
                 
                }
                // The tabs the prefab holds are handed this manager as well.
                foreach (var tab in new PopupBase[] { chienDich, dtAcMong, daiChien, giaTocChien, dautruong, dhvtNhiDong, dhvtNgoaiHang, sanBoss, sanBossBroly, sanBossCumber, sanBossAkara, sanBossDouma, thapVoTan, thapSuKien, tieuDoiChien, bossTg, bossTgRong7Sao, bossTgFide, bossTgAdr, sonThuyPK })
                        if (tab != null) tab.Init(_uiManager);
        }

        public override void Show()
        {
                base.Show();
                // Activation is needed here because Close deactivates the object.
                this.gameObject.SetActive(true);

              this.ShowChienDich();
                this.popupRoot.transform.DOScale(1, 0.2f);
                // Unlike the Show methods, this index has no Count check, so Show needs at least
                // one header button. OnSelect only sets the Selectable highlight and does not
                // raise onClick, so lastbtnHeader and the ButtonExten styling stay as they were.
                this.listBtnHeader[0].OnSelect(null);
        }

        public void OnClick_Header_Btn(Button btn)
        {

                // Clicking the button that is already current does nothing.
                if (lastbtnHeader != btn)
                {
                        // Null-conditional calls let the first click run with no previous tab, and
                        // let buttons that have no ButtonExten component go unstyled.
                        lastbtnHeader?.GetComponent<ButtonExten>()?.SetStatusTabMenu(false);
                        btn.GetComponent<ButtonExten>()?.SetStatusTabMenu(true);
                        lastbtnHeader = btn;
                }
        }

        /// <summary>
        /// Calls Close on each tab field that is set; null fields are skipped, so missing tabs
        /// raise no NullReferenceException here.
        /// </summary>
        public void CloseAllTab()
        {
                if (this.chienDich != null)
                {
                        this.chienDich.Close();
                }

                if (this.dtAcMong != null)
                {
                        this.dtAcMong.Close();
                }

                if (this.daiChien != null)
                {
                        this.daiChien.Close();
                }

                if (this.giaTocChien != null)
                {
                        this.giaTocChien.Close();
                }
                
                if (this.daiChien != null)
                {
                        this.daiChien.Close();
                }

                 if (this.dautruong != null)
                {
                        this.dautruong.Close();
                }
                
                if (this.dhvtNhiDong != null)
                {
                        this.dhvtNhiDong.Close();
                }
                if (this.dhvtNgoaiHang != null)
                {
                        this.dhvtNgoaiHang.Close();
                }

                if (this.sanBoss != null)
                {
                        this.sanBoss.Close();
                }

                if (this.sanBossBroly != null)
                {
                        this.sanBossBroly.Close();
                }

                if (this.sanBossCumber != null)
                {
                        this.sanBossCumber.Close();
                }

                if (this.sanBossAkara != null)
                {
                        this.sanBossAkara.Close();
                }

                if (this.sanBossDouma != null)
                {
                        this.sanBossDouma.Close();
                }

                if (this.thapVoTan != null)
                {
                        this.thapVoTan.Close();
                }

                if (this.thapSuKien != null)
                {
                        this.thapSuKien.Close();
                }

                if (this.tieuDoiChien != null)
                {
                        this.tieuDoiChien.Close();
                }

                if (this.bossTg != null)
                {
                        this.bossTg.Close();
                }
                if (this.bossTgRong7Sao != null)
                {
                        this.bossTgRong7Sao.Close();
                }
                
                if (this.bossTgFide != null)
                {
                        this.bossTgFide.Close();
                }
                if (this.bossTgAdr != null)
                {
                        this.bossTgAdr.Close();
                }
                
                if (this.sonThuyPK != null)
                {
                        this.sonThuyPK.Close();
                }
        }

        /// <summary>
        /// Falls back to this object's own transform when popupRoot is unassigned and caches it in
        /// the field, so later calls return the same transform.
        /// </summary>
        private Transform GetPopupRoot()
        {
                if (popupRoot == null)
                {
                        popupRoot = transform;
                }
                return popupRoot;
        }

        /// <summary>
        /// The Get methods return the tab fields as they are, null included, so callers must check
        /// before use.
        /// </summary>
        public ChienDich GetChienDich()
        {
                return this.chienDich;
        }

        public DtAcMong Getacmong()
        {
                return this.dtAcMong;
        }

        public DaiChien GetDaiChien()
        {
                return this.daiChien;
        }

        public SonThuyPK GetSonThuyPK()
        {
                return this.sonThuyPK;
        }
        public GiaTocChien GetGiaTocChien()
        {
                return this.giaTocChien;
        }

        public Dautruong GetDauTruong()
        {
                return this.dautruong;
        }
        public DhvtNhiDong GetDhvtNhiDong()
        {
                return this.dhvtNhiDong;
        }
        public DhvtNgoaiHang GetDhvtNgoaiHang()
        {
                return this.dhvtNgoaiHang;
        }

        public SanBoss GetSanBoss()
        {
                return this.sanBoss;
        }

        public SanBossBroly GetSanBossBroly()
        {
                return this.sanBossBroly;
        }

        public SanBossCumber GetSanBossCumber()
        {
                return this.sanBossCumber;
        }

        public SanAkara GetSanBossAkara()
        {
                return this.sanBossAkara;
        }

        public SanDouma GetSanBossDouma()
        {
                return this.sanBossDouma;
        }

        public ThapVoTan GetThapVoTan()
        {
                return this.thapVoTan;
        }

        public ThapVoTan GetThapSuKien()
        {
                return this.thapSuKien;
        }

        public TieuDoiChien GetTieuDoiChien()
        {
                return this.tieuDoiChien;
        }

       
        public BossTg GetBossTg()
        {
                return this.bossTg;
        }
        public BossTg GetBossRong7Sao()
        {
                return this.bossTgRong7Sao;
        }
        
        public BossTgFide GetBossTgFide()
        {
                return this.bossTgFide;
        }
        public BossTgAdr GetBossTgAdr()
        {
                return this.bossTgAdr;
        }
        
        /// <summary>
        /// When listBtnHeader is non-empty, each Show method gives the button at a fixed index the
        /// selected highlight through OnSelect, then records a battle type; no panel is opened or
        /// closed here.
        /// </summary>
        public void ShowChienDich()
        {
                Debug.Log("ShowChienDich");
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[0].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.WarTeam;
           
        }

        /// <summary>
        /// Shares header 1 with ShowGiaTocChien, which records Team instead of RedAssessment.
        /// </summary>
        public void ShowAcMong()
        {
                Debug.Log("ShowAcMong");
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[1].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.RedAssessment;
           
        }
        

        /// <summary>
        /// Records TheTime, the same state ShowBossTgFide stores for ActionHandle(TheTime), though
        /// with header 2 rather than 16.
        /// </summary>
        public void ShowDauTruong()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[2].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.TheTime;
          
        }

        /// <summary>
        /// Header 5 is shared by ShowDhvtNhiDong, ShowDhvtNgoaiHang and ShowThapVoTan; they differ
        /// only in the recorded type (Expergray, Point, Towergold).
        /// </summary>
        public void ShowDhvtNhiDong()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[5].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Expergray;
        }
        
        /// <summary>
        /// Records Point, the same as ShowTieuDoiChien, which uses header 6 instead.
        /// </summary>
        public void ShowDhvtNgoaiHang()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[5].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Point;
        }
        
        public void ShowThapVoTan()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[5].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Towergold;
        }

        /// <summary>
        /// Shares header 6 with ShowTieuDoiChien and records Expergray, the same state as
        /// ShowDhvtNhiDong.
        /// </summary>
        public void ShowThapSuKien()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[6].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Expergray;
        }

        /// <summary>
        /// The three SanBoss methods share header 7 and differ only in recording BaseFrieza1,
        /// BaseFrieza2 or BaseFrieza3.
        /// </summary>
        public void ShowSanBoss()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[7].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.BaseFrieza1;
        }

        public void ShowSanBossBroly()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[7].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.BaseFrieza2;
        }

        public void ShowSanBossCumber()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[7].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.BaseFrieza3;
        }

        /// <summary>
        /// Akara and Douma each get their own header, 8 and 9.
        /// </summary>
        public void ShowSanBossAkara()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[8].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.BOSS_TG_AKARA;
        }

        public void ShowSanBossDouma()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[9].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.BOSS_TG_DUOMA;
        }

        /// <summary>
        /// Identical to ShowChienDich apart from the log line: header 0 and WarTeam, so the two
        /// leave the same state.
        /// </summary>
        public void ShowDaiChien()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[0].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.WarTeam;
        }

        /// <summary>
        /// Header 10 with TragetGreen; ActionHandle has no case that reaches it.
        /// </summary>
        public void ShowSonThuyPK()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[10].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.TragetGreen;
        }

        public void ShowGiaTocChien()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[1].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Team;
        }

        public void ShowTieuDoiChien()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[6].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Point;
        }

        /// <summary>
        /// Header 14, the only non-boss method above index 10.
        /// </summary>
        public void ShowRong7Sao()
        {
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[14].OnSelect(null);
                }
                this.phoBanActionState = TypeBattle.Workship;
        }

        /// <summary>
        /// The boss methods store the caller's type rather than a fixed one, then select headers 15
        /// to 18; ActionHandle calls them with Rebel, TheTime, Warpathred and Dragon7Star.
        /// </summary>
        public void ShowBossTg(TypeBattle _phoBanActionState)
        {
                this.phoBanActionState = _phoBanActionState;

                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[15].OnSelect(null);
                }
                
        }

        public void ShowBossTgFide(TypeBattle _phoBanActionState)
        {
                this.phoBanActionState = _phoBanActionState;
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[16].OnSelect(null);
                }
        }
        
        public void ShowBossTgAdr(TypeBattle _phoBanActionState)
        {
                this.phoBanActionState = _phoBanActionState;
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[17].OnSelect(null);
                }
        }
        
        /// <summary>
        /// Header 18 is the highest index read from listBtnHeader.
        /// </summary>
        public void ShowBossTgRong7Sao(TypeBattle _phoBanActionState)
        {
                this.phoBanActionState = _phoBanActionState;
                if (this.listBtnHeader.Count > 0)
                {
                        this.listBtnHeader[18].OnSelect(null);
                }
        }
}
/// <summary>
/// Reward row for one rank, with separate gift lists for day, week and month; GiaTocChienXh.GetGiff
/// returns this type.
/// </summary>
public class ListPhoBanGif
{
        public int rank;

        /// <summary>
        /// The three gift lists start null and must be assigned before use; only Reward is created
        /// with the object.
        /// </summary>
        public List<PhoBanGif> listGiftDay;

        public List<PhoBanGif> listGiftWeek;

        public List<PhoBanGif> listGiftMonth;

        /// <summary>
        /// Reward texts of a boss-event row ("kind_x_idxcount"); nothing fills them yet.
        /// </summary>
        public List<string> Reward = new List<string>();
}
/// <summary>
/// One gift entry, pairing an infoId with a number.
/// </summary>
public class PhoBanGif
{
        public int infoId;

        public int number;
}
