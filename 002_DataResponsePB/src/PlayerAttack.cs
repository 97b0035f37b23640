/*
 * Tracks attack cooldown timing for each skill slot of a player and turns attack input into
 * AttackRequest packets. Init reads the player's skill slots, the skill table and the shoot table
 * to fill the cooldown and last-attack maps, which are keyed by slot index. HandleMyAtk sends a
 * request when a target is in range and stamps the room's current tick. HandleOtherAtk only stamps
 * the tick. Both report through the Attacked event, and Init must run again after Dispose before
 * either handler is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using S2SProto;
using UnityEngine;

public class PlayerAttack : MonoBehaviour, IObject
{
    private int _fixedFrame;
    private Player _parent;
    [Tooltip("Thời gian hồi của skill")]
    private Dictionary<int, int> _attackFrameCooldown;// map ID, Value = AttackFrameCooldow
    private Dictionary<int, int> _frameLastAttacked;// map ID, Value = FrameLastAttacked
    /// <summary>
    /// Backing delegate for Attacked; it is invoked with a skill id and a second value that differs
    /// by call path.
    /// </summary>
    private Action<int, float> ack;

    public event Action<int, float> Attacked
    {
        add
        {
            // Removing first means adding the same handler twice still leaves it subscribed once.
            ack -= value;
            ack += value;
        }
        remove
        {
            ack -= value;
        }
    }

    public void Init(params object[] data)
    {
        // The first argument must be the owning Player; its PbPlayer.SkillId list decides which
        // slots get entries.
        _parent = data[0] as Player;
        var srcData = SourceData.ParseFromFileJson<SkillSource_TB>(Config.SRC_SkillSource_TB);
        var shootSrcData = SourceData.ParseFromFileJson<ShootSource_TB>(Config.SRC_ShootSource_TB);
        _frameLastAttacked = new Dictionary<int, int>();
        _attackFrameCooldown = new Dictionary<int, int>();
        for (var t = 0; t < _parent.PbPlayer.SkillId.Count; t++)
        {
            long actorTypeId = _parent.PbPlayer.SkillId[t];

            // An empty slot gets no cooldown or last-attack entry.
            if (actorTypeId == 0)
            {
                continue;
            }

            // The skill table is keyed by the slot index as a string; the shoot table by the actor
            // type stored in the slot.
            var id = t;

            if (E_ACTOR_TYPE.ActorType_Melee == (E_ACTOR_TYPE) actorTypeId)
            {
                var skill = srcData[id.ToString()];
                if (!_attackFrameCooldown.ContainsKey(id))
                    _attackFrameCooldown.Add(id, skill.AttackFrameCooldown);
                // Backdating the last attack by one cooldown makes the skill ready at once: tick
                // 100 with cooldown 30 stores 70. Before a full cooldown has passed, the value is
                // clamped: tick 10 stores 0.
                _frameLastAttacked.Add(id, Mathf.Max((int) MainEntry.Instance.MainRoom.TickCounter - skill.AttackFrameCooldown, 0));
            }
            else if (E_ACTOR_TYPE.ActorType_Ranged == (E_ACTOR_TYPE) actorTypeId)
            {
                var shoot = shootSrcData[actorTypeId.ToString()];
                if (!_attackFrameCooldown.ContainsKey(id))
                    _attackFrameCooldown.Add(id, shoot.AttackFrameCooldown);
                _frameLastAttacked.Add(id, Mathf.Max((int) MainEntry.Instance.MainRoom.TickCounter - shoot.AttackFrameCooldown, 0));
            }
        }
    }

    public void Dispose()
    {
        _frameLastAttacked = null;
        _attackFrameCooldown = null;
    }

    private void FixedUpdate()
    {
    }
    
    public void HandleMyAtk(int indexSkill)
    {
        // The argument itself is compared with the melee actor type, not the slot's contents; any
        // other value takes the ranged path and is used as a slot index.
        if (E_ACTOR_TYPE.ActorType_Melee == (E_ACTOR_TYPE) indexSkill)
        {
            // mặc định skill đánh thường là 1
            var srcDataSkill = SourceData.ParseFromFileJson<SkillSource_TB>(Config.SRC_SkillSource_TB);
            var skillRange = srcDataSkill["1"];
            var data =
                MainEntry.Instance.MainRoom.GetNearObjectsInCircle(_parent.transform.position, skillRange.Range,
                    _parent.PbPlayer.Team);
            // Stops when nothing is found or the first entry lies outside the range, comparing
            // squared lengths against the squared range.
            if (data.Count == 0 || data[0].sqrMagnitude > skillRange.Range * skillRange.Range) return;
            // gửi request attack lên server;
            NetworkService.Instance.SendPacket(new AttackRequest()
            {
                PlayerID = _parent.PbPlayer.PlayerId,
                IsAttack = false,
                SkillID = 1
            });
            
            _parent.PbPlayer.PlayerControl.StatusUsing = E_STATUS_USING.Is_Using;
            // The tick is stored under the argument, which here equals the melee type's value.
            _frameLastAttacked[indexSkill] = (int) MainEntry.Instance.MainRoom.TickCounter;
            ack?.Invoke(1, 0);
        }
        else
        {
            var shoot = SourceData.ParseFromFileJson<ShootSource_TB>(Config.SRC_ShootSource_TB);
            ShootSource_TB skillRange = null;
            var playerSkillId = _parent.PbPlayer.SkillId[indexSkill];
            if (shoot.ContainsKey(playerSkillId.ToString())) skillRange = shoot[playerSkillId.ToString()];
            if (skillRange == null) return;

            if (_parent.PbPlayer == null || _parent.PbPlayer.PlayerControl == null) return;
            // A ranged attack is sent only while the control status is Is_Continue.
            if (_parent.PbPlayer.PlayerControl.StatusUsing != E_STATUS_USING.Is_Continue) return;
            // Expects a child transform named Shoot plus the slot index, such as Shoot2, as the
            // origin of the range query.
            var shootPoint = _parent.transform.Find("Shoot" + indexSkill);
            var datas = MainEntry.Instance.MainRoom.GetNearObjectsInCircle(shootPoint.position, skillRange.Range,
                _parent.PbPlayer.Team);
            if (datas.Count == 0) return;
            // The loop returns on its first pass, so only one request is sent however many objects
            // are near.
            for (var i = 0; i < datas.Count; i++)
            {
                // The push type is 1000 minus the slot index, so slot 2 gives 998.
                NetworkService.Instance.SendPacket(new AttackRequest()
                {
                    PushActorRequestType = (E_ACTOR_TYPE) (1000 - indexSkill),
                    BulletSkillId = (ushort) playerSkillId,
                    PlayerID = _parent.PbPlayer.PlayerId,
                    IsAttack = true,
                    IndexAttack = indexSkill
                });
                ack?.Invoke((int) playerSkillId, indexSkill);
                _frameLastAttacked[indexSkill] = (int) MainEntry.Instance.MainRoom.TickCounter;
                return;
            }
        }
    }

    /// <summary>
    /// Records another player's attack on this slot at the current tick and notifies listeners with
    /// 1 as the second value; unlike HandleMyAtk it sends nothing.
    /// </summary>
    public void HandleOtherAtk(int indexSkill)
    {
        if (!_frameLastAttacked.ContainsKey(indexSkill)) _frameLastAttacked[indexSkill] = 0;
        _frameLastAttacked[indexSkill] = (int) MainEntry.Instance.MainRoom.TickCounter;

        ack?.Invoke(indexSkill, 1);
    }
}
