/*
 * Drives the companion owned by the local player on the client. It keeps cooldown models for slot
 * skills and for BiThuat skills, chooses a skill on each check, moves toward the target and sends
 * move, position, bullet and hit messages to the gate. Server data comes in through UpdateData,
 * the list and cooldown overrides and UpdateChiSo, which rebuild _CooldownSkills, _CooldownBiThuat
 * and _skillSlotMap. CheckNewLogic is where a combat step starts: it resolves the saved target,
 * throttles through the static lastCheckSendAttackDeTu and calls CheckUseSkill. CheckUseSkill
 * reschedules itself through ScheduleCheckNewLogicAfterCooldown and, after its third delayed
 * attempt, reports hits through CheckTargetSendSuccess. Deadlines kept per skill limit how often
 * the same skill can be sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using SyveNix.Common;
using SyveNix.Game;
using SyveNix.Network;
using SyveNix.Utility;
using UnityEngine;

/// <summary>
/// The local companion. Its handleMove, handleActtack, CallSlient and ShowVisual overrides are
/// empty, so combat runs only through CheckNewLogic and the methods it calls.
/// </summary>
public class MyUeTho : UeTho
{
    /// <summary>
    /// Cooldown models for slot skills. When built from lists, _SlotIndex is 1..10. A skill first
    /// cast from CheckUseSkill is added with slot -1.
    /// </summary>
    private List<CooldownSkillModel> _CooldownSkills;
    /// <summary>
    /// Cooldown models for BiThuat skills. Every model this class creates for them uses slot index
    /// 5.
    /// </summary>
    private List<CooldownSkillModel> _CooldownBiThuat;
    /// <summary>
    /// Maps slot (1..10) to skill id. Only RebuildCooldownSkillsFromMap fills it.
    /// </summary>
    private Dictionary<int, int> _skillSlotMap;
    /// <summary>
    /// Copied from data.Silence. When it is false, UpdateData sends a message to the gate that
    /// turns silence off.
    /// </summary>
    private bool _isSilent;
    /// <summary>
    /// Compared with the distance to the target to decide whether a slot skill must approach before
    /// casting.
    /// </summary>
    private int rangeNormalAttack;
    /// <summary>
    /// Millisecond timestamps stored as floats. CheckUseSkill sets them after the animation delay
    /// and after the attempt window.
    /// </summary>
    private float timeAnimCreateBullet;
    private float timeBulletSuccess;
    /// <summary>
    /// Current combat mode. ErrorStackToPlayer blocks combat, and UpdateData does not replace it;
    /// only MyPlayerRevial does.
    /// </summary>
    private Enum_DeTuLogic _deTuLogic;
    /// <summary>
    /// Last mode seen by CheckUseSkill. When it differs from _deTuLogic, one check is spent
    /// resyncing and rescheduling instead of casting.
    /// </summary>
    private Enum_DeTuLogic _CachedeTuLogic;
    /// <summary>
    /// TimeMs timestamp that ends the current attack window. While now &lt;= this value,
    /// CheckUseSkill prefers a ready skill. ScheduleCheckNewLogicAfterCooldown also measures its
    /// delay from it.
    /// </summary>
    private long timeNextAtack;
    private long ueThoId;
    /// <summary>
    /// Must be nonzero for a preferred skill to be tried. It is also the id passed to
    /// RebuildSkillAttackForward.
    /// </summary>
    private int curentSkillEquipId;
    /// <summary>
    /// Id of the BiThuat recorded by the last approach that ended a check without casting.
    /// </summary>
    private long cooldownSkillEquipId;
    private UeTho_Target_Model _infoTargetSave;
    /// <summary>
    /// Static, so one throttle is shared by every MyUeTho instance. It holds whole seconds of
    /// realtimeSinceStartup.
    /// </summary>
    private static long lastCheckSendAttackDeTu;

    /// <summary>
    /// Earliest millisecond at which each skill may be sent again. One map is for create-bullet
    /// sends and the other for hit-success sends. Only a successful TryAuthorizeDeTuCombatSend
    /// writes them.
    /// </summary>
    private readonly Dictionary<int, long> _nextCreateBulletMsBySkill = [];
    private readonly Dictionary<int, long> _nextHitSuccessMsBySkill = [];
    
    /// <summary>
    /// Both cooldown lists and the slot map start empty. UpdateData or the list overrides fill them
    /// later.
    /// </summary>
    public MyUeTho(UeThoManager parent, DeTuData data, Transform holder, int orderLayer) : base(parent, data, holder, orderLayer)
    {
        _CooldownSkills = [];
        _CooldownBiThuat = [];
        _skillSlotMap = [];
        ueThoId = (long)data.ueThoId;
    }

    /// <summary>
    /// While in this mode, CheckNewLogic and CheckUseSkill do nothing, and UpdateData returns
    /// before it can reset the mode.
    /// </summary>
    public void MyPlayerDie()
    {
        _deTuLogic = Enum_DeTuLogic.ErrorStackToPlayer;
    }
    
    /// <summary>
    /// Switches to auto attack whatever the last data.mei was.
    /// </summary>
    public void MyPlayerRevial()
    {
        _deTuLogic = Enum_DeTuLogic.IsAutoAtack;
    }
    


    /// <summary>
    /// Applies a full companion snapshot. BiThuat cooldowns are rebuilt from scratch. Slot skills
    /// are rebuilt from data.skillSlotMap when it is non-empty, otherwise only missing ids are
    /// appended. The snapshot then resets the attack window and, unless the player is dead, chooses
    /// the mode and target.
    /// </summary>
    public override void UpdateData(DeTuData data)
    {
        _cfgId = (int)data.ueThoConfigId;
        _skillBiThuatOder = data.listBiThuat;
        _isSilent = data.Silence;
        // Every update restarts the BiThuat models from fresh ones. The inner search only drops
        // ids repeated within data.listBiThuat.
        _CooldownBiThuat.Clear();
        for (int i = 0; i < data.listBiThuat.Length; i++)
        {
            int id = data.listBiThuat[i];
            if (id == 0)
            {
                continue;
            }

            bool found = false;
            foreach (CooldownSkillModel skill in _CooldownBiThuat)
            {
                if (skill._ID == id)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                ObjectLevel ue = new ObjectLevel();
                Dictionary<int, long> dataa = new Dictionary<int, long>();
                // A throwaway SkillProperties, with a no-op callback, empty stats and a new
                // ObjectLevel, is built only to read the configured cooldown in seconds.
                // Multiplying by 1000 gives ms, so 3 becomes 3000.
                SkillProperties prop = new SkillProperties(id, sid => { }, ueThoId, ue, dataa);
                _CooldownBiThuat.Add(new CooldownSkillModel(id, prop.GetDataData().cooldown * 1000, 0, 5));
            }
        }

        // Unity's bool conversion is false for both null and destroyed objects.
        if (_myHealthBarUI)
        {
            this._myHealthBarUI._nameText.text = data.ueThoName;
            // HP comes from the data, while the mana bar is filled to its maximum.
            this._myHealthBarUI.UpdateDetuAttackSlider(data.ueThoHp, data.ueThoMaxHp, 0,true);
            this._myHealthBarUI.UpdateDetuManaSlider(data.ueThoMaxMana, data.ueThoMaxMana);
        }
        
        // A non-empty slot map takes priority over listSkill and keeps remaining cooldowns for ids
        // that stay.
        Dictionary<int, int> src = data.skillSlotMap;
        if (src != null && src.Count > 0)
        {
            RebuildCooldownSkillsFromMap(src, preserveCooldown: true);
        }
        else 
        {

            // Reads listSkill[1..10] and skips index 0, so the array needs at least 11 entries.
            // The loop index becomes the slot index. Models already present keep their state, and
            // ids no longer listed stay in _CooldownSkills.
            for (int i = 1; i <= 10; i++)
            {
                int id = data.listSkill[i];
                if (id == 0)
                {
                    continue;
                }

                bool found = false;
                foreach (CooldownSkillModel skill in _CooldownSkills)
                {
                    if (skill._ID == id)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    ObjectLevel ue = new ObjectLevel();
                    Dictionary<int, long> dataa = new Dictionary<int, long>();
                    SkillProperties prop = new SkillProperties(id, sid => { }, ueThoId, ue, dataa);
                
                    _CooldownSkills.Add(new CooldownSkillModel(id, prop.GetDataData().cooldown * 1000, 0, i));
                }
            }
        
            if (_myHealthBarUI)
            {
                this._myHealthBarUI._nameText.text = data.ueThoName;
                this._myHealthBarUI.UpdateDetuAttackSlider(data.ueThoHp, data.ueThoMaxHp,0,true);
                this._myHealthBarUI.UpdateDetuManaSlider(data.ueThoMaxMana, data.ueThoMaxMana);
            }
        }
        
        
        // With the window at 0, the next CheckUseSkill sees now > timeNextAtack and goes straight
        // to PickFallbackNormalAttack.
        timeNextAtack = 0L;
        if (_deTuLogic == Enum_DeTuLogic.ErrorStackToPlayer) return;
        // mei 1 selects auto attack. Any other value selects manual mode.
        _deTuLogic = data.mei == 1 ? Enum_DeTuLogic.IsAutoAtack : Enum_DeTuLogic.NotAutoAtack;
        if (_deTuLogic == Enum_DeTuLogic.IsAutoAtack)
        {
            userRun.SetDestination(this.transform.position, false);
            
            // In auto mode the target becomes a Character-type target carrying this companion's
            // own id. The existing target model is updated in place when there is one.
            TargetUIInfo targetUIInfo = new TargetUIInfo(data.ueThoId, TypeTarget.Character, 0, 4);
            if (this.myDataTargetCurrent != null)
            {
                this.myDataTargetCurrent.ChangeDataTarget(targetUIInfo);
            }
            else
            {
                this.myDataTargetCurrent = new UeTho_Target_Model(targetUIInfo);
            }
            
            // The second argument is true only for Enemy targets.
            this._animation.SetTargetLook(this.myDataTargetCurrent.Id, this.myDataTargetCurrent.TypeTtarget == TypeTarget.Enemy);
        }

        
        if (!_isSilent)
        {
            MessageDeTuSilence message = new MessageDeTuSilence()
            {
                ueThoIndex = ueThoId,
                Silence = false,
            };
            GameMessageHandler.SendToGate(message);
        }
    }
    
    /// <summary>
    /// Rebuilds _CooldownSkills and _skillSlotMap from a slot-to-skill map. With preserveCooldown,
    /// a skill id that stays keeps its remaining cooldown. Ids missing from the map are dropped.
    /// </summary>
    private void RebuildCooldownSkillsFromMap(Dictionary<int, int> slotToSkillId, bool preserveCooldown)
    {
        if (_CooldownSkills == null)
        {
            _CooldownSkills = [];
        }

        // A null map returns before anything is cleared, so the current models stay.
        if (slotToSkillId == null)
        {
            return;
        }

        // keep old state for same skill id so we don't lose remaining cooldown / ready state
        Dictionary<int, CooldownSkillModel> oldById = [];
        for (int i = 0; i < _CooldownSkills.Count; i++)
        {
            CooldownSkillModel m = _CooldownSkills[i];
            // keep one instance per id (prefer the larger remaining cd)
            if (!oldById.TryGetValue(m._ID, out CooldownSkillModel oldm) || m.RemainCd > oldm.RemainCd)
            {
                oldById[m._ID] = m;
            }
        }

        // Cleared only after oldById has captured the old models.
        _CooldownSkills.Clear();
        _skillSlotMap?.Clear();

        // A single ObjectLevel is shared by all the config lookups in the loop.
        ObjectLevel ue = new ObjectLevel();
        // Models are added in slot order. For {3: A, 1: B}, B is added before A.
        foreach (KeyValuePair<int, int> kv in slotToSkillId.OrderBy(x => x.Key))
        {
            int slotId = kv.Key;
            int skillId = kv.Value;

            SkillProperties prop = new SkillProperties(skillId, _ => { }, ueThoId, ue, new Dictionary<int, long>());
            int cdMs = prop.GetDataData().cooldown * 1000;

            CooldownSkillModel model = new CooldownSkillModel(skillId, cdMs, 0, slotId);

            // For example, an old model of skill 7 with RemainCd 1500 gives the new model RemainCd
            // 1500 and the CdMax from the current config. Without preserveCooldown every model is
            // fresh.
            if (preserveCooldown && oldById.TryGetValue(skillId, out CooldownSkillModel oldModel))
            {
                model.RemainCd = oldModel.RemainCd;
                model.CdMax = cdMs; // take the max cooldown from the current config
            }

            _CooldownSkills.Add(model);

            int slot = slotId;
            // Slots outside 1..10 still get a cooldown model but no entry in _skillSlotMap.
            if (slot >= 1 && slot <= 10)
            {
                _skillSlotMap ??= [];
                _skillSlotMap[slot] = skillId;
            }
        }
    }

    /// <summary>
    /// CheckNewLogic overwrites this saved target for enemy targets and for character targets that
    /// are not blocked.
    /// </summary>
    public override void UpdateInfoAttackByPlayerSelect(UeTho_Target_Model target)
    {
        _infoTargetSave = target;
    }
    
    /// <summary>
    /// Entry point of a combat step. It validates and resolves the current target into
    /// _infoTargetSave, then calls CheckUseSkill at most once per throttle window.
    /// </summary>
    public override void CheckNewLogic()
    {
        // Runs only when the player controller does not report the companion as silenced and the
        // mode is one of the two attack modes.
        if(!GetPlayerController().PlayerGetDetuSlient() && (_deTuLogic == Enum_DeTuLogic.IsAutoAtack || _deTuLogic == Enum_DeTuLogic.NotAutoAtack))
        {
            if (this.myDataTargetCurrent == null)
            {
                Debug.Log("local de tu is null");
                return;
            }

            if (this.myDataTargetCurrent.TypeTtarget == TypeTarget.Enemy)
            {
                // Enemy targets are looked up by index through the manager. The saved target is
                // rebuilt from the resolved info.Id with type Enemy.
                MainTargetInfo info = this.UeThoManager.GetTargetEnemyPlayerByIndex((int)this.myDataTargetCurrent.Id);
                if (info == null)
                {
                    Debug.Log("local de tu is null target enemy 1");
                    return;
                }
                this._infoTargetSave = new UeTho_Target_Model(new TargetUIInfo((long)info.Id, TypeTarget.Enemy, 0, 2));
            }
            else
            {
                // A Character target ends the check while detuStackPlayer is in its attack state.
                if (this.myDataTargetCurrent.TypeTtarget == TypeTarget.Character && this.UeThoManager.detuStackPlayer != null && this.UeThoManager.detuStackPlayer.IsCurrentAttack(Enum_DeTuStackPlayer.attack))
                {
                    Debug.Log("local de tu is null target detu 2");
                    return;
                }

                // Targets that are not enemies are saved as the same instance as
                // myDataTargetCurrent, so later ChangeDataTarget calls also change the saved
                // target.
                this._infoTargetSave = this.myDataTargetCurrent;
                if (this.myDataTargetCurrent.TypeTtarget == TypeTarget.Character)
                {
                    UeThoView detu = this.UeThoManager.GetDeTuById(this.myDataTargetCurrent.Id);
                    
                    if(detu != null)
                    {
                        // When the targeted companion is dead, the target is reset to that
                        // companion's id as a Character target and the check ends.
                        if (detu.isAlive == false)
                        {
                            this.myDataTargetCurrent.ChangeDataTarget(new TargetUIInfo(detu.ueThoId, TypeTarget.Character, 0, 4));
                            
                            Debug.Log("local de tu is null target detu " + detu.isAlive);

                            return;
                        }
                    }
                }
            }

            if (this._infoTargetSave == null)
            {
                Debug.Log("local de tu is null this._infoTargetSave");
                return;
            }
            
            // The timestamp is compared as whole seconds. It is moved past the random delay before
            // the check, so later frames wait until that delay has passed.
            if (Time.realtimeSinceStartup >= lastCheckSendAttackDeTu)
            {
                var checkDelay = this.RandomTimeDelayBetween();
                // Example: at 10.3 s with a delay of 1.5 s, the ceiling of 11.8 is 12, so checks
                // stay blocked until 12 s unless the tween below runs first.
                lastCheckSendAttackDeTu = (long)Math.Ceiling(Time.realtimeSinceStartup + checkDelay);
                this.CheckUseSkill(_infoTargetSave);
                // After the delay the stamp becomes the truncated current time, which is never
                // ahead of the clock, so the next frame passes the check again.
                GeneralUiTween.delayOneSecondWithTimeScale(checkDelay, () =>
                    {
                        lastCheckSendAttackDeTu = (long)Time.realtimeSinceStartup;
                    }
                );
            }
        }
    }
    
    /// <summary>
    /// Runs one cast attempt against target. allowApproachTeleport is false when
    /// CheckTargetSendSuccess retries, so an approach then only sends the move message without
    /// snapping the local position.
    /// </summary>
    private void CheckUseSkill(UeTho_Target_Model target, bool allowApproachTeleport = true)
    {
        var currentTime = (long)TimeExtension.TimeMs();

        GlobalEvent.Log($"de tu check :{currentTime}");

        // The first call after a mode change only records the mode and reschedules.
        if (this._CachedeTuLogic != this._deTuLogic)
        {
            this._CachedeTuLogic = this._deTuLogic;
            this.ScheduleCheckNewLogicAfterCooldown(currentTime);
            return;
        }

        if (this._deTuLogic != Enum_DeTuLogic.IsAutoAtack &&
            this._deTuLogic != Enum_DeTuLogic.NotAutoAtack)
        {
            return;
        }

        long characterId = (long)this._GetId();

        LocalMainCharacter localCharacter = SyveNix.Game.GameMonoManager.I.Player.localMainCharacter;
        // When the local character is alive with mei 1, TryRequestLocalAutoAtk is called and the
        // target-alive check is skipped. Otherwise a dead target ends the check.
        if (localCharacter != null && localCharacter.hp > 0 && localCharacter.mei == 1)
        {
            this.TryRequestLocalAutoAtk(target, characterId);
        }
        else if (!this.IsTargetAlive(target, characterId))
        {
            return;
        }

        TypeTarget targetType = target.TypeTtarget;
        long targetId = (long)target.Id;

        Vector2 MyPosition = this._GetPositionInWorld();
        Vector2 targetPosition = this.GetTargetPositionWorld(targetId, targetType);

        // Inside the attack window the equipped skill id is preferred. Outside it, only the
        // fallback is used.
        int preferredSkillId = currentTime <= this.timeNextAtack ? this.curentSkillEquipId : 0;

        CooldownSkillModel skillAttackRaw;
        if (preferredSkillId > 0)
        {
            skillAttackRaw = this.PickReadyNhanThuat(currentTime) ?? this.PickFallbackNormalAttack();
        }
        else
        {
            skillAttackRaw = this.PickFallbackNormalAttack();
        }

        if (skillAttackRaw == null)
        {
            this.ScheduleCheckNewLogicAfterCooldown(currentTime);
            return;
        }

        // _TypeSkill 1 marks a BiThuat, and id 30000 is treated as the normal attack.
        bool isBiThuat = skillAttackRaw._TypeSkill == 1;
        bool isNormalAttack = !isBiThuat && skillAttackRaw._ID == 30000;

        // A secret art only approaches when it is the same id stored by the previous approach. A
        // normal skill approaches when it is out of range.
        bool needApproach = isBiThuat && this.cooldownSkillEquipId == skillAttackRaw._ID;
        if (!isBiThuat)
        {
            needApproach = Vector2.Distance(MyPosition, targetPosition) > this.rangeNormalAttack;
        }

        if (needApproach)
        {
            // The approach point is sent to the gate as a move and, when allowed, applied locally
            // at once.
            Vector3 approachTarget = this.GetApproachPosition(targetPosition);
            this.SendMoveToTarget(approachTarget);
            if (allowApproachTeleport)
            {
                this.userRun.SetPosition(approachTarget);
            }

            // A BiThuat approach records its id and opens a 4000 ms window, then ends this check
            // without casting.
            if (isBiThuat)
            {
                this.cooldownSkillEquipId = skillAttackRaw._ID;
                if (isBiThuat)
                {
                    this.timeNextAtack = TimeExtension.TimeMs() + 4000L;
                }

                return;
            }
        }
        else
        {
            // In range, a slot skill pins the local position, while a BiThuat reports the current
            // position to the gate.
            if (!isBiThuat)
            {
                this.userRun.SetPosition(MyPosition);
            }
            else
            {
                this.SendUpdatePosition();
            }
        }

        CooldownSkillModel skillAttack = skillAttackRaw;

        int skillId = skillAttack._ID;
        bool isValidId = skillId != 30000;
        if (isValidId || skillId != 0)
        {
            // The cooldown callback resets the model with the given id in both lists.
            SkillProperties entity = SkillHelper.CreateSkillEntity(skillId, ueThoId, this.ueThoTeam, sid =>
            {
                if (this._CooldownBiThuat.FirstOrDefault(x => x._ID == sid) is var b && b != null)
                    b.ResetCooldown();
                if (this._CooldownSkills.FirstOrDefault(x => x._ID == sid) is var n && n != null)
                    n.ResetCooldown();
            }, ueThoId, myLevel, this._myInfo.dataChiSo);

            bool isSelfTargetSkill = false;
            if (!isBiThuat)
            {
                var skillDataForSelf = entity.GetDataData();
                // mainTarget 2 or 5 counts as a self-target skill, which may cast with target id
                // 0. Any other slot skill with id 0 reschedules instead.
                isSelfTargetSkill = skillDataForSelf.mainTarget == 2 || skillDataForSelf.mainTarget == 5;

                if (!isSelfTargetSkill && ((float)targetId == 0f))
                {
                    this.ScheduleCheckNewLogicAfterCooldown(currentTime);
                    return;
                }
            }

            var skillProperties = entity;
            if (skillProperties != null)
            {
                // Example: speedAttack 4 gives 250 ms. A normal attack or speedAttack 0 gives 0,
                // which the next line raises to 200 ms.
                int cooldownMs = this.ResolveNhanThuatCooldownMs(skillProperties, isNormalAttack);
                if (cooldownMs <= 0)
                {
                    cooldownMs = 200;
                }

                if (isNormalAttack)
                {
                    // The normal attack only rechecks its model and opens the window. It passes no
                    // send gate.
                    if (this._CooldownSkills.FirstOrDefault(x => x._ID == skillId) is { } model)
                    {
                        model.CheckReset((long)TimeExtension.TimeMs());
                        this.timeNextAtack = TimeExtension.TimeMs() + (long)cooldownMs;
                    }
                }
                else
                {
                    CooldownSkillModel cs = this._CooldownSkills.FirstOrDefault(x => x._ID == skillId);
                    // A skill cast without a model gets one with slot -1.
                    if (cs == null)
                    {
                        long nowMs = TimeExtension.TimeMs();
                        cs = new CooldownSkillModel(skillId, Mathf.RoundToInt(skillProperties.GetDataData().cooldown * 1000f), 0, -1);
                        this._CooldownSkills.Add(cs);
                        this.RebuildCooldownSkillsFromMap(_skillSlotMap, preserveCooldown: false);
                        cs.CheckReset((long)nowMs);
                    }

                    // With isCreateBullet false this gate uses _nextHitSuccessMsBySkill, so a
                    // refused skill leaves its cooldown model untouched and only reschedules.
                    if (!this.TryAuthorizeDeTuCombatSend(skillId, isBiThuat, false, out SkillProperties preAuthorized, out string preBlockReason))
                    {
                        GlobalEvent.Log($"[MyUeTho] skipped cast {skillId} before dodge: {preBlockReason}");
                        this.ScheduleCheckNewLogicAfterCooldown(currentTime);
                        return;
                    }

                    // The cooldown starts only after the gate has passed. The timer and the end
                    // event run on skillProperties.
                    cs.ResetCooldown();
                    skillProperties.CoolDownTimer(skillProperties.GetDataData().cooldown)?.Forget();
                    this.timeNextAtack = TimeExtension.TimeMs() + (long)cooldownMs;
                    skillProperties.TriggerCooldownEndEvent();
                }

                SkillProperties.ResetAllCooldowns();

                SkillDataData dataDataData = skillProperties.GetDataData();
                int speedAttack = dataDataData.speedAttack;
                var p = new { skillProperties, castSkillId = skillId, targetId, targetType };
                int maxAttemptCount = 3;
                // The attempt interval is in milliseconds and comes from attack speed. For
                // example, speedAttack 4 gives 250 ms, so the attempts fire at 0, 250 and 500 ms.
                // A speedAttack of 0 uses the cooldown delay instead.
                float timeInterval = speedAttack > 0 ? 1.0f / speedAttack * 1000f : cooldownMs;

                for (int attemptCount = 0; attemptCount < maxAttemptCount; attemptCount++)
                {
                    int attempt = attemptCount;
                    float delay = timeInterval * (float)attempt;
                    // Three timers fire at 0, 1 and 2 intervals. Only the last calls
                    // CheckTargetSendSuccess, using the target position captured when the cast
                    // began.
                    WaitTimeCache.Borrow(delay, delegate
                    {
                        if (attempt == maxAttemptCount - 1)
                        {
                            this.CheckTargetSendSuccess(p.targetId, p.targetType, p.skillProperties, targetPosition);
                        }
                    });
                }

                // The delay is given in seconds, so a 250 ms interval gives 0.75 s.
                GeneralUiTween.delayOneSecondWithTimeScale(timeInterval * (float)maxAttemptCount / 1000f, () =>
                {
                    this.timeBulletSuccess = (float)TimeExtension.TimeMs();
                });

                // Reset to 0 first, so the value stays 0 until startAnimTime has passed for this
                // cast.
                this.timeAnimCreateBullet = 0f;
                WaitTimeCache.Borrow(dataDataData.startAnimTime, delegate
                {
                    this.timeAnimCreateBullet = (float)TimeExtension.TimeMs();
                });
            }
        }
        
    }

    /// <summary>
    /// Re-enters CheckNewLogic once the attack window ends, but only in auto mode. Example: a
    /// window that ends 800 ms from now gives 0.8 s. A window already past gives the 1 ms minimum.
    /// </summary>
    private void ScheduleCheckNewLogicAfterCooldown(long currentTimeTicks)
    {
        var delayMs = this.timeNextAtack - currentTimeTicks;
        if (delayMs < 1L)
            delayMs = 1L;
        GeneralUiTween.delayOneSecondWithTimeScale(delayMs / 1000f, () =>
        {
            if (_deTuLogic == Enum_DeTuLogic.IsAutoAtack)
            {
                this.CheckNewLogic();
            }
        });
    }

    /// <summary>
    /// Returns the first ready skill of data type 1 (RemainCd &lt;= 0 after CheckReset). It returns
    /// null when IsInValidState is true or nothing is ready. Models are sorted by slot, and the
    /// _SlotIndex returned by RebuildSkillAttackForward bounds two scans over array positions.
    /// </summary>
    private CooldownSkillModel PickReadyNhanThuat(long currentTime)
    {
        if (IsInValidState())
        {
            return null;
        }

        CooldownSkillModel[] slotSkills = _CooldownSkills == null
            ? Array.Empty<CooldownSkillModel>()
            : _CooldownSkills.OrderBy(m => m._SlotIndex).ToArray();

        SkillDataData[] dataArrForward = slotSkills.Select((CooldownSkillModel skill) => skill.MyData).ToArray();
        if (RebuildSkillAttackForward(this.curentSkillEquipId, dataArrForward) is var skillAttackNormal)
        {
            int skillNormalIndex = skillAttackNormal._SlotIndex;
            // The forward scan covers array positions 1 up to that slot index. These are positions
            // in the slot-sorted array, not slot numbers.
            for (int i = 1; i <= skillNormalIndex; i++)
            {
                var targetModel = slotSkills[i];
                if (targetModel is { MyData: { type: 1 } })
                {
                    targetModel.CheckReset(currentTime);
                    if(targetModel.RemainCd <= 0)
                    {
                        return targetModel;
                    }
                }
            }
        }

        SkillDataData[] dataArrBackward = slotSkills.Select(skill => skill.MyData).ToArray();
        if (RebuildSkillAttackForward(this.curentSkillEquipId, dataArrBackward) is var skillAttackBiThuat)
        {
            int skillBiThuatIndex = skillAttackBiThuat._SlotIndex;
            // The backward scan runs from the last element down to just past the returned slot
            // index.
            for (int i = slotSkills.Length; i > skillBiThuatIndex; i--)
            {
                var targetModel = slotSkills[i - 1];
                if (targetModel is { MyData: { type: 1 } })
                {
                    targetModel.CheckReset(currentTime);
                    if (targetModel.RemainCd <= 0)
                    {
                        return targetModel;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the model with the lowest slot number in 1..10 whose data type is nonzero, or null.
    /// Models with slot -1 are never chosen.
    /// </summary>
    private CooldownSkillModel PickFallbackNormalAttack()
    {
        if (IsInValidState())
        {
            return null;
        }

        CooldownSkillModel[] slotSkills = _CooldownSkills == null
            ? Array.Empty<CooldownSkillModel>()
            : _CooldownSkills.OrderBy(m => m._SlotIndex).ToArray();

        int maxForward = 10;
        for (int slot = 1; slot <= maxForward; slot++)
        {
            CooldownSkillModel s = slotSkills.FirstOrDefault(x => x._SlotIndex == slot);
            if (s == null)
            {
                continue;
            }
            if (s.MyData == null || s.MyData.type == 0)
            {
                continue;
            }

            return s;
        }

        return null;
    }
    
    
    /// <summary>
    /// The normal attack always gives 0, and the caller raises that to 200 ms. Other skills use
    /// round(1000 / speedAttack), so speedAttack 3 gives 333.
    /// </summary>
    private int ResolveNhanThuatCooldownMs(SkillProperties skillProperties, bool isNormalAttack)
    {
        int cooldownMs = 0;
        if (!isNormalAttack)
        {
            int speedAttack = skillProperties.GetDataData().speedAttack;
            if (speedAttack > 0)
            {
                cooldownMs = Mathf.RoundToInt(1000f / speedAttack);
            }
            else
            {
                cooldownMs = 0;
            }
        }

        return cooldownMs;
    }
    
    /// <summary>
    /// Stops movement when stunned or while TanSat is already active, even when the stun is being
    /// cleared.
    /// </summary>
    public override void CallStun(bool set)
    {
        if (_statusTag == null) return;
        this._statusTag.UpdateStatusKhongCheTai(set);
        if (set == true)
        {
            this.StopMove();
        }

        if (this._statusTag.isStatusTanSat == true)
        {
            this.StopMove();
        }
    }


    /// <summary>
    /// Turns the tan sat status on or off.
    /// </summary>
    public override void UpdateStatusTanSat(bool on)
    {
        if (_statusTag == null) return;
        // Movement stops only on the change from neither status to either. If KhongCheTai is
        // already on and TanSat turns on, nothing stops.
        bool beforeTanSat = this._statusTag.isStatusTanSat || this._statusTag.isStatusKhongCheTai;
        this._statusTag.UpdateStatusTanSat(on);
        bool afterTanSat = this._statusTag.isStatusTanSat || this._statusTag.isStatusKhongCheTai;
        if (!beforeTanSat && afterTanSat)
        {
            this.StopMove();
        }
    }
    
    public override void UpdateStatusFollow(bool on)
    {
        if (_statusTag == null) return;
        this._statusTag.UpdateStatusFollow(on);
    }

    public override void CallSlient(bool set)
    {
    }
    
    /// <summary>
    /// Goes idle only in run state, outside a not-moving animation and on the ground. It then
    /// stops, returns to the initial position and plays the idle animation.
    /// </summary>
    public override void CallIdle()
    {
        if (IsInValidState())
        {
            return;
        }
        if (!this.userRun.IsOnGround())
        {
            return;
        }

       this.StopMove();
        ReturnToInitialPosition();
        this._animation.SetAnimIdle();
    }

    /// <summary>
    /// True means the companion cannot act now: its status is not run, or it is in a not-moving
    /// animation.
    /// </summary>
    private bool IsInValidState()
    {
        if (this.GetStatus() != UeTho_Status.run)
        {
            return true;
        }
        if (this._IsNotMovingAnim())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// async void: waits one real second with Task.Delay, which ignores Unity's time scale, and
    /// then repeats the combat guards. An enemy that moved more than 2 units from the cast position
    /// causes a retry without teleport instead of a hit report.
    /// </summary>
    private async void CheckTargetSendSuccess(long mainTarget, TypeTarget typeTarget, SkillProperties properties, Vector3 posTarget)
    {
        List<long> listCharacter = [];
        List<int> listEnemy = [];
        List<long> listDeTuId = [];
        // Only the list for the target's type gets the main target. The companion list stays
        // empty.
        if (typeTarget == TypeTarget.Enemy)
        {
            listEnemy.Add((int)mainTarget);
        }
        else
        {
            listCharacter.Add(mainTarget);
        }

        await Task.Delay(1000);
        if (!this.GetPlayerController().PlayerGetDetuSlient() && (this._deTuLogic == Enum_DeTuLogic.IsAutoAtack || this._deTuLogic == Enum_DeTuLogic.NotAutoAtack))
        {
            if (typeTarget != TypeTarget.Character)
            {
                Enemy enemy = GameMonoManager.I.EnemyMap.Get((uint)mainTarget);
                if (enemy != null)
                {
                    Vector2 enemyPosition = enemy.CurrentPosition;
                    float distance = Vector2.Distance(posTarget, enemyPosition);
                    if (distance > 2f)
                    {
                        this.CheckUseSkill(this._infoTargetSave, false);
                        return;
                    }
                }
            }

            // The lists are capped to the skill's target limits before the hit is sent.
            CapDeTuHitLists(properties, mainTarget, listEnemy, listCharacter, listDeTuId);
            this.TrySendDeTuHitSuccess(properties, mainTarget, listEnemy, listCharacter, listDeTuId, false);
        }
    }

    /// <summary>
    /// Decides whether a skill may be sent now. It checks ownership, builds a valid skill entity in
    /// up to six tries, makes sure a bag entry exists and applies the per-skill deadline. On false,
    /// failReason names the last check that failed.
    /// </summary>
    private bool TryAuthorizeDeTuCombatSend(
        int idSkill,
        bool isBiThuat,
        bool isCreateBullet,
        out SkillProperties prop,
        out string failReason)
    {
        prop = null;
        failReason = null;

        if (!this.OwnsNhanThuatSkill(idSkill))
        {
            failReason = $"skill_not_owned:{idSkill}";
            return false;
        }

        SkillDataData data = null;
        // Each try that fails overwrites failReason, and a successful try clears it.
        for (int i = 0; i < 6; i++)
        {
            SkillProperties candidate = SkillHelper.CreateSkillEntity(
                idSkill,
                this.ueThoId,
                this.ueThoTeam,
                null,
                this.ueThoId,
                this.myLevel,
                this._myInfo.dataChiSo);
            if (candidate == null)
            {
                failReason = $"skill_entity_null:{idSkill}";
                continue;
            }

            SkillDataData d = candidate.GetDataData();
            if (d == null)
            {
                failReason = $"skill_data_null:{idSkill}";
                continue;
            }

            // A create-bullet send needs speedBullet > 0. A BiThuat is refused when its data has
            // status set.
            if (isCreateBullet && d.speedBullet <= 0)
            {
                failReason = $"no_bullet_metadata:{idSkill}";
                continue;
            }

            if (isBiThuat && d.status)
            {
                failReason = $"bi_thuat_no_destroy:{idSkill}";
                continue;
            }

            prop = candidate;
            data = d;
            failReason = null;
            break;
        }

        if (prop == null || data == null)
        {
            return false;
        }

        // With no "bag_" entry for the skill id in myData.dic_size, the bag is requested from the
        // gate and this send is refused.
        string bagKey = "bag_" + data.id;
        if (!this.myData.dic_size.ContainsKey(bagKey))
        {
            MessageDeTuGetBag message = new MessageDeTuGetBag
            {
                skillId = data.id,
                idUeTho = ueThoId
            };
            GameMessageHandler.SendToGate(message);
            failReason = $"bag_missing:{idSkill}";
            return false;
        }

        int gapMs = Math.Max(0, ResolveDeTuSendGapMs(prop, isBiThuat));
        long nowMs = TimeExtension.TimeMs();

        // The deadline is written only on success. Example: a gap of 2000 at 10000 ms sets 12000,
        // and a call at 11500 fails with 500ms_remaining.
        Dictionary<int, long> deadlineMap = isCreateBullet ? this._nextCreateBulletMsBySkill : this._nextHitSuccessMsBySkill;
        if (deadlineMap.TryGetValue(idSkill, out long deadlineMs) && nowMs < deadlineMs)
        {
            failReason = $"skill_cooldown:{idSkill}:{deadlineMs - nowMs}ms_remaining";
            return false;
        }

        deadlineMap[idSkill] = nowMs + (long)gapMs;
        return true;
    }

    /// <summary>
    /// True when either cooldown list has a model with this id. Null entries are skipped.
    /// </summary>
    private bool OwnsNhanThuatSkill(int idSkill)
    {
        if (this._CooldownSkills != null)
        {
            for (int i = 0; i < this._CooldownSkills.Count; i++)
            {
                if (this._CooldownSkills[i]?._ID == idSkill)
                {
                    return true;
                }
            }
        }

        if (this._CooldownBiThuat != null)
        {
            for (int i = 0; i < this._CooldownBiThuat.Count; i++)
            {
                if (this._CooldownBiThuat[i]?._ID == idSkill)
                {
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Interval between two sends of the same skill to the server.
    /// </summary>
    private static int ResolveDeTuSendGapMs(SkillProperties prop, bool isBiThuat)
    {
        int gapMs = 0;
        if (isBiThuat)
        {
            if (prop != null)
            {
                SkillDataData data4 = prop.GetDataData();
                if (data4 != null && data4.cooldown > 0)
                {
                    gapMs = data4.cooldown * 1000;
                }
                else if(data4 != null)
                {
                    int spd = data4.speedAttack;
                    if (spd > 0)
                    {
                        gapMs = (1000 / spd);
                    }
                }
                else
                {
                    gapMs = 500;
                }
            }
            else
            {
                gapMs = 500;
            }
        }
        else {
            gapMs = 2000;
        }

        if (gapMs <= 0)
        {
            gapMs = 200;
        }
        return gapMs;
    }

    /// <summary>
    /// Removes duplicates from the three lists in place, then trims each to the matching limit on
    /// prop. A limit of 0 or a null prop means no cap.
    /// </summary>
    private static void CapDeTuHitLists(
        SkillProperties prop,
        long mainTarget,
        List<int> listEnemy,
        List<long> listCharacter,
        List<long> listDeTuId)
    {
        DedupIntList(listEnemy);
        DedupLongList(listCharacter);
        DedupLongList(listDeTuId);

        int maxEnemy = prop?.maxEnemyTarget ?? 0;
        if (maxEnemy > 0)
        {
            int overflow = listEnemy.Count - maxEnemy;
            if (overflow > 0)
            {
                TrimListPreferKeepMain(listEnemy, mainTarget, ref overflow);
            }
        }

        int maxChar = prop?.maxCharacterTarget ?? 0;
        if (maxChar > 0)
        {
            int overflow = listCharacter.Count - maxChar;
            if (overflow > 0)
            {
                TrimListPreferKeepMain(listCharacter, mainTarget, ref overflow);
            }
        }

        int maxDeTu = prop?.maxDeTuTarget ?? 0;
        if (maxDeTu > 0)
        {
            int overflow = listDeTuId.Count - maxDeTu;
            if (overflow > 0)
            {
                TrimListPreferKeepMain(listDeTuId, mainTarget, ref overflow);
            }
        }
    }

    /// <summary>
    /// Keeps the first occurrence of each value. It works from the back so removals never shift the
    /// lower indices still to be visited. Example: [5, 3, 5, 3] becomes [5, 3]. Cost is quadratic
    /// in the list length.
    /// </summary>
    private static void DedupIntList(List<int> list)
    {
        if (list.Count <= 1)
        {
            return;
        }

        for (int i = list.Count - 1; i > 0; i--)
        {
            int value = list[i];
            for (int j = 0; j < i; j++)
            {
                if (list[j] != value)
                {
                    continue;
                }

                list.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Same first-occurrence removal as DedupIntList, for long values.
    /// </summary>
    private static void DedupLongList(List<long> list)
    {
        if (list.Count <= 1)
        {
            return;
        }

        for (int i = list.Count - 1; i > 0; i--)
        {
            long value = list[i];
            for (int j = 0; j < i; j++)
            {
                if (list[j] != value)
                {
                    continue;
                }

                list.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// The first pass removes entries other than mainTarget, from the end. The second pass removes
    /// from the end, including mainTarget, only if overflow remains. Example: [1, 2, 9, 3] with
    /// main 9 and overflow 2 loses 3 and 2, leaving [1, 9].
    /// </summary>
    private static void TrimListPreferKeepMain<T>(List<T> list, long mainTarget, ref int overflow) where T : struct
    {
        if (overflow <= 0)
        {
            return;
        }

        for (int i = list.Count - 1; i >= 0 && overflow > 0; i--)
        {
            // Convert.ToInt64 accepts both the int and the long lists passed in.
            long id = Convert.ToInt64(list[i]);
            if (id == mainTarget)
            {
                continue;
            }

            list.RemoveAt(i);
            overflow--;
        }

        for (int i = list.Count - 1; i >= 0 && overflow > 0; i--)
        {
            list.RemoveAt(i);
            overflow--;
        }
    }

    /// <summary>
    /// Sends the end-of-bullet hit report. A null prop or a mainTarget &lt;= 0 sends nothing. The
    /// lists are deduplicated again, so callers that skip CapDeTuHitLists still send unique ids.
    /// </summary>
    private void TrySendDeTuHitSuccess(
        SkillProperties properties,
        long mainTarget,
        List<int> listEnemy,
        List<long> listCharacter,
        List<long> listDeTuId,
        bool isBiThuat)
    {
        if (properties == null)
        {
            return;
        }

        if (mainTarget <= 0L)
        {
            GlobalEvent.LogError("[MyUeTho] HitSuccess skipped: invalid mainTarget=0");
            return;
        }

        DedupIntList(listEnemy);
        DedupLongList(listCharacter);
        DedupLongList(listDeTuId);

        int skillId = properties.skillId;
        MessageUeThoEndBullet message = new MessageUeThoEndBullet
        {
            id = this.GenerateRandomMessageId(),
            idDeTu = ueThoId,
            time = TimeExtension.TimeMsDouble(),
            idSkill = skillId,
            listPosition = [],
            listEnemyTarget = listEnemy,
            listTargetDeTu = listDeTuId,
            listCharacterTarget = listCharacter
        };
        // mainTarget is passed as an extra argument to SendToGate next to the message.
        GameMessageHandler.SendToGate(message, mainTarget);
    }
    
    /// <summary>
    /// de tu create bullet
    /// </summary>
    /// <param name="myId"></param>
    /// <param name="idSkill"></param>
    /// <param name="enemyTarget"></param>
    /// <param name="characterTarget"></param>
    /// <param name="deTuTarget"></param>
    private void SendCreateBulletDeTu(long myId, int idSkill, int enemyTarget, long characterTarget, long deTuTarget)
    {
        MessageUeThoCreateBullet message = new MessageUeThoCreateBullet()
        {
            id = this.GenerateRandomMessageId(),
            idDeTu = ueThoId,
            time = TimeExtension.TimeMsDouble(),
            idSkill = idSkill,
            listEnemyTarget = [-1],
            listTargetDeTu = [deTuTarget],
            listCharacterTarget = [characterTarget]
        };
        GameMessageHandler.SendToGate(message);
    }
    
    /// <summary>
    /// Unlike the slot-skill variant, this one puts enemyTarget into the enemy list.
    /// </summary>
    private void SendCreateBulletBiThuatDeTu(long myId, int idSkill, int enemyTarget, long characterTarget, long deTuTarget)
    {
        MessageBiThuatCreateBullet message = new MessageBiThuatCreateBullet()
        {
            id = this.GenerateRandomMessageId(),
            idDeTu = ueThoId,
            time = TimeExtension.TimeMsDouble(),
            idSkill = idSkill,
            listEnemyTarget = [enemyTarget],
            listTargetDeTu = [deTuTarget],
            listCharacterTarget = [characterTarget]
        };
        GameMessageHandler.SendToGate(message);
    }
    
    /// <summary>
    /// Starts a move to pos, with all three target fields set to -1.
    /// </summary>
    private void SendMoveToTarget(Vector3 pos)
    {
        MessageUeThoBeginMove message = new MessageUeThoBeginMove()
        {
            id = this.GenerateRandomMessageId(),
            idDeTu = ueThoId,
            time = TimeExtension.TimeMsDouble(),
            position = pos,
            charTarget = -1,
            enemyTarget = -1,
            deTuTarget = -1
        };
        GameMessageHandler.SendToGate(message);
    }
    
    private void SendTeleportToTarget(Vector3 pos)
    {
        MessageUeThoUpdatePosition message = new MessageUeThoUpdatePosition()
        {
            id = this.GenerateRandomMessageId(),
            idDeTu = ueThoId,
            time = TimeExtension.TimeMsDouble(),
            position = pos
        };
        GameMessageHandler.SendToGate(message);
    }
    
    /// <summary>
    /// Reports the position from _GetPositionInWorld2 as a position update.
    /// </summary>
    private void SendUpdatePosition()
    {
        Vector3 myPosition = this._GetPositionInWorld2();

        MessageUeThoUpdatePosition ueThoUpdatePosition = new MessageUeThoUpdatePosition()
        {
            id = this.GenerateRandomMessageId(),
            idDeTu = ueThoId,
            time = TimeExtension.TimeMsDouble(),
            position = myPosition
        };
        GameMessageHandler.SendToGate(ueThoUpdatePosition);
    }
    
    /// <summary>
    /// Stat key 1005 supplies the attack speed percent, and 0 is used when it is absent.
    /// </summary>
    public override void UpdateChiSo(Dictionary<int, long> Props)
    {
        this._myInfo.dataChiSo = Props;
        this._attackSpeedPercent = Props.TryGetValue(1005, out var attackSpeedPercent)  ? attackSpeedPercent : 0;
    }
    
    /// <summary>
    /// When the BiThuat is listed in myData.listBiThuat but has no model, one is created with slot
    /// 5. Any model found is then reset.
    /// </summary>
    public override void CoolDownSkillBiThuatDeTu(int biThuatId, int timeCooldown)
    {
        var skill = this._CooldownBiThuat.FirstOrDefault(x => x._ID == biThuatId);
        bool isValid = this.myData.listBiThuat.Contains(biThuatId);
        if (isValid && skill == null)
        {
            var fakeCsdl = new Dictionary<int, long>();
            var fakeProp = new SkillProperties(biThuatId, id => { }, this.ueThoId, new ObjectLevel(), fakeCsdl);
            
            _CooldownBiThuat.Add(new CooldownSkillModel(biThuatId, fakeProp.GetDataData().cooldown * 1000, 0, 5));
        }
        
        if (this._CooldownBiThuat.FirstOrDefault(x => x._ID == biThuatId) is { } model)
        {
            model.ResetCooldown();
        }

        this.UpdateSkillEquipUeTho(this._skillSkillMap);
    }
    
    /// <summary>
    /// Resets the model with this id if one exists. Unknown ids change nothing.
    /// </summary>
    public override void CoolDownSkillDeTu(int Id, int timeCooldown)
    {
        if (this._CooldownSkills.FirstOrDefault(x => x._ID == Id) is { } model)
            model.ResetCooldown();
        this.UpdateSkillEquipUeTho(this._skillSkillMap);
    }

    /// <summary>
    /// Starts the given remaining cooldown on every model in either list whose id appears in Props.
    /// Ids not in Props keep their state, and an id in both lists gets the same value.
    /// </summary>
    public override void StartAllCoolDownSkillBiThuatDeTu(Dictionary<int, long> Props)
    {
        if (Props == null || Props.Count == 0)
        {
            GlobalEvent.LogError("[MyUeTho] StartAllCoolDownSkillBiThuatDeTu received null or empty Props");
            return;
        }

        Dictionary<int, long> cooldownRemainingMsById = [];
        foreach (KeyValuePair<int, long> kv in Props)
        {
            cooldownRemainingMsById[kv.Key] = kv.Value;
        }

        if (this._CooldownBiThuat != null)
        {
            for (int i = 0; i < this._CooldownBiThuat.Count; i++)
            {
                CooldownSkillModel skill = this._CooldownBiThuat[i];
                if (cooldownRemainingMsById.TryGetValue(skill._ID, out var cooldownMs))
                {
                    skill.StartCooldown(cooldownMs);
                }
            }
        }

        if (this._CooldownSkills != null)
        {
            for (int i = 0; i < this._CooldownSkills.Count; i++)
            {
                CooldownSkillModel skill = this._CooldownSkills[i];
                if (!cooldownRemainingMsById.TryGetValue(skill._ID, out var cooldownMs))
                    continue;

                skill.StartCooldown(cooldownMs);
            }
        }

        this.UpdateSkillEquipUeTho(this._skillSkillMap);
    }
    
    public override void UpdateListSkillDeTu(int[] array)
    {
        // A null array makes the lifted comparison false, so nothing changes. Arrays of up to 11
        // entries rebuild the list, and every old remaining cooldown is lost.
        if (array?.Length <= 11)
        {
            if (this._CooldownSkills == null)
            {
                _CooldownSkills = [];
            }

            this._CooldownSkills?.Clear();
            
            // Index 0 is skipped and the array index becomes the slot. Zero ids are not filtered
            // here.
            for (int i = 1; i <= 10 && i < array.Length; i++)
            {
                if (SkillHelper.CreateSkillEntity(array[i], 0L, this.ueThoTeam, null, 0L, 1, this._myInfo.dataChiSo) is var fakeProps)
                {
                    var modelBi = new CooldownSkillModel(array[i], fakeProps.GetDataData().cooldown * 1000, 0, i);
                    this._CooldownSkills.Add(modelBi);
                }
            }
            GlobalEvent.Log($"[MyUeTho] List Skill updated for {this.myData?.ueThoName}: " + string.Join(", ", array.Select((int val, int idx) => $"Slot{idx}:{val}")));
            this.UpdateSkillEquipUeTho(this._skillSkillMap);
        }
    }
    
    public override void UpdateListBiThuatDeTu(int[] array)
    {
        // Accepts up to 12 ids, skips zeros and gives every model slot 5.
        if (array?.Length <= 12)
        {
            if (this._CooldownBiThuat == null)
            {
                _CooldownBiThuat = [];
            }

            this._CooldownBiThuat?.Clear();
            
            foreach (int skillID in array)
            {
                if (skillID == 0)
                {
                    continue;
                }

                if (SkillHelper.CreateSkillEntity(skillID, 0L, this.ueThoTeam, null, 0L, 1, this._myInfo.dataChiSo) is var fakeProps)
                {
                    var modelBi = new CooldownSkillModel(skillID, fakeProps.GetDataData().cooldown * 1000, 0, 5);
                    this._CooldownBiThuat.Add(modelBi);
                }
            }
            
            this.UpdateSkillEquipUeTho(this._skillSkillMap);
        }
    }
    
    /// <summary>
    /// Ids in slot order, so models with slot -1 come first. An empty list is returned when the
    /// list is null.
    /// </summary>
    public override List<int> GetListSkillDeTu()
    {
        if (this._CooldownSkills == null) return [];

        return this._CooldownSkills
            .OrderBy(x => x._SlotIndex)
            .Select(x => x._ID)
            .ToList();
    }
    
    /// <summary>
    /// Ids in list order.
    /// </summary>
    public override List<int> GetListBiThuatDeTu()
    {
        if (this._CooldownBiThuat == null) return [];
        
        return this._CooldownBiThuat.Select(x => x._ID).ToList();
    }

    /// <summary>
    /// Only the bar changes. Max HP is read from myData.
    /// </summary>
    public override void UpdateHpDeTu(long currentValue)
    {
        
        if (this._myHealthBarUI != null)
        {
            this._myHealthBarUI.UpdateDetuAttackSlider(currentValue, this.myData.ueThoMaxHp, 0,true);
        }
        
    }
    
    /// <summary>
    /// Uses the HP stored in myData with the new maximum.
    /// </summary>
    public override void UpdateMaxHpDeTu(long MaxHp)
    {
        if (this._myHealthBarUI != null)
        {
            this._myHealthBarUI.UpdateDetuAttackSlider(this.myData.ueThoHp, MaxHp,0,true);
        }
    }
    
    public override void UpdateManaDeTu(long currentValue)
    {
        if (this._myHealthBarUI != null)
        {
            this._myHealthBarUI.UpdateDetuManaSlider(currentValue, this.myData.ueThoMaxMana);
        }
    }
    
    public override void handleMove(Vector3 target)
    {
    }
    
    public override void handleActtack(int indexSkill, float cooldown, int typeSkill = 0, int heType = 0)
    {
    }

    /// <summary>
    /// Brings the companion back at its stored position, refills the HP bar, shows its visuals,
    /// resets scale and direction and reapplies the stored info and stats.
    /// </summary>
    public override void HandleRespawn()
    {
        this.SetAlive(true);
        base.SetPositionAndRun(this._myInfo.currentPosition);
        this._myHealthBarUI.SetHp();
        this._animation.gameObject.SetActive(true);
        this._holderInfomationUeTho.gameObject.SetActive(true);
        this._holderInfomationUeTho.localScale = Vector3.one;
        this._myInfo.Direction = 0f;
        this.UpdateDataInfomation(this._myInfo.info, this._myInfo.info.ueThoChiSo);
    }
    
    public override void Dispose(bool hopthe = false)
    {
        base.Dispose(hopthe);
    }
    
    /// <summary>
    /// Updates the existing target model in place when there is one, so _infoTargetSave, when it
    /// holds that same instance, follows the click.
    /// </summary>
    public void EventMainClickTarget(TargetUIInfo data)
    {
        if (this.myDataTargetCurrent == null)
        {
            this.myDataTargetCurrent = new UeTho_Target_Model(data);
        }
        else
        {
            this.myDataTargetCurrent.ChangeDataTarget(data);
        }
        
        this._animation.SetTargetLook(this.myDataTargetCurrent.Id, this.myDataTargetCurrent.TypeTtarget == TypeTarget.Enemy);
    }
    
    private void UpdateSkillEquipUeTho(Dictionary<int, long> dataa)
    {
    }
    
    public override void ShowVisual(bool iShow)
    {
    }
}
