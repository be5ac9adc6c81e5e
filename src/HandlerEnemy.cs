/*
 * Runs an enemy's skills by pairing animation requests with named Spine animation events.
 * HandlerSkill plays a cast sound, turns on hand or boss effects, sets flags on the EnemyView and
 * schedules attack animations through a coroutine. The event listener registered in Start then
 * reacts when those animations emit "attack_N" events, spawning each skill's effect at a per-enemy
 * position. On "to_idle" it clears the effects and the isSkill, isChange and isUseSkillSpecial
 * flags. MoveNormal tweens the enemy and restores an animation only when isSkill is clear, so it
 * relies on that reset.
 */
using UnityEngine;
using System.Collections;
using Spine;
using DG.Tweening;

public class HandlerEnemy : MonoBehaviour
{
    /// <summary>
    /// Cached in Start and read by every other method here, so none of them can run before Start.
    /// </summary>
    EnemyView enemyView;
    void Start()
    {
        enemyView = gameObject.GetComponent<EnemyView>();
        // Subscribes HandleEvent to every event the skeleton's animation state fires; nothing here
        // unsubscribes it.
        enemyView.skeleton.state.Event += new Spine.AnimationState.TrackEntryEventDelegate(HandleEvent);
    }
    #region skill
    /// <summary>
    /// index picks the skill to begin (0, 1 or 2); any other value does nothing. The skill's effect
    /// is not spawned here but later, when the animation queued here fires its matching "attack_N"
    /// event.
    /// </summary>
    public void HandlerSkill(int index)
    {
        Enemy enemy = enemyView.enemy;
        switch (index)
        {
            case 0:
                {
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(0);
                    // Enemy id 100 takes its own path: it loops animation 5, enables the first
                    // child effects and queues animation 4 without setting isSkill or
                    // isUseSkillSpecial.
                    if (enemyView.enemy.id == 100)
                    {
                        enemyView.ChangeAnimation(5, true);
                        enemyView.posCenterHand.transform.GetChild(0).gameObject.SetActive(true);
                        enemyView.camShake.transform.GetChild(0).gameObject.SetActive(true);
                        StartCoroutine(IEDeplayChangeAnim(1f, 4, 1));
                        break;
                    }
                    enemyView.isUseSkillSpecial = true;
                    enemyView.isSkill = true;
                    enemyView.ActiveEffHand(true);
                    StartCoroutine(IEDeplayChangeAnim(1f, 4, 1));
                    break;
                }
            case 1:
                {
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(0);
                    if(enemyView.ID == 1){
                        enemyView.isUseSkillSpecial = true;
                    }
                    // Reads the second skill, so lstSkill needs at least two entries.
                    Skill skill = enemy.lstSkill[1];
                    enemyView.isSkill = true;
                    enemyView.ActiveEffHand(true);
                    // Animation 6 repeats CountAction times, e.g. CountAction 3 plays it at 1s,
                    // 1.6s and 2.2s after this call.
                    StartCoroutine(IEDeplayChangeAnim(1f, 6, skill.coreSkill.CountAction));
                    break;
                }
            case 2:
                {
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(0);
                    enemyView.ChangeAnimation(5, true);
                    enemyView.ActiveEffHand(true);
                    // Child 1 of posCenterHand is switched off again for these IDs when "attack_3"
                    // arrives.
                    if(enemyView.ID == 4 || enemyView.ID==16)
                    {
                        enemyView.posCenterHand.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    if (enemyView.ID == 17||enemyView.ID==28)
                    {
                        // Also switched off for the same IDs in the "attack_3" handler.
                        enemyView.eff_skill_boss.SetActive(true);
                    }
                    enemyView.isUseSkillSpecial = true;
                    StartCoroutine(IEDeplayChangeAnim(0.5f, 7, 1));
                    break;
                } 
            default:
                break;
        }
    }
    /// <summary>
    /// Waits t seconds, then plays idAnim without looping countAction times, 0.6s apart; a
    /// countAction of zero or less plays nothing. Later calls do not stop earlier runs, so
    /// overlapping calls interleave their animations.
    /// </summary>
    IEnumerator IEDeplayChangeAnim(float t,int idAnim,int countAction)
    {
        yield return new WaitForSeconds(t);
        for (int i = 0; i < countAction; i++)
        {
            enemyView.ChangeAnimation(idAnim,false);
            yield return new WaitForSeconds(0.6f);
        }
    }
    #endregion
    void HandleEvent(TrackEntry entry, Spine.Event e)
    {
        Enemy enemy = enemyView.enemy;

        // The reset runs before the switch; "to_idle" then matches no case and falls to default.
        if (e.Data.Name == "to_idle") // detect chuyển anim
        {
            // This is the effect the id 100 branch of HandlerSkill enabled.
            enemyView.camShake.transform.GetChild(0).gameObject.SetActive(false);
            enemyView.ChangeAnimation(1,true);
            enemyView.ActiveEffHand(false);
            if (enemyView.isUseSkillSpecial)
            {
                enemyView.isUseSkillSpecial = false;
            }
            // Clearing isSkill lets MoveNormal's tween callback change the animation again.
            enemyView.isChange = false;
            enemyView.isSkill = false;
        }
        switch (e.Data.Name)
        {
            #region skil_1
            case "attack_1":
                {
                    Skill skill = enemy.lstSkill[0];
                    Vector3 posEff;
                    // The effect position depends on the enemy, e.g. id 10 spawns 2.5 units left
                    // of and 0.3 below posCenterHand and also shakes the camera; the fallback uses
                    // posHandSkill unchanged.
                    if (enemyView.enemy.id == 10)
                    {
                        enemyView.camShake.ShakeCamera(6, 2);
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x - 2.5f, enemyView.posCenterHand.transform.position.y-0.3f, 0);
                    }
                    else if (enemyView.enemy.id == 16)
                    {
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x - 2.2f, enemyView.posCenterHand.transform.position.y+0.5f, 0);
                    }
                    else if(enemyView.ID==21){
                        posEff = new Vector3(enemyView.posHandSkill.transform.position.x - 1, enemyView.posHandSkill.transform.position.y + 0.3f, 0);
                    }
                    else
                    {
                        posEff = enemyView.posHandSkill.transform.position;
                    }
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(1);
                    enemyView.gameView.gameManager.voiceEnemy.PlaySound(1);
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(1);
                    // Hands the position and the first skill's index, TimeDir and CountAction to
                    // ActionSkillBoss, which spawns the effect.
                    enemyView.gameView.actionSkill.ActionSkillBoss(enemy.id, skill.coreSkill.IndexSkill, posEff, skill.coreSkill.TimeDir, skill.coreSkill.CountAction);
                    break;
                }
            #endregion

            #region skill_2
            case "attack_2":
                {
                    Skill skill = enemy.lstSkill[1];
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(2);
                    enemyView.gameView.gameManager.voiceEnemy.PlaySound(1);
                    Vector3 posEff;
                    if (enemyView.ID == 17 || enemyView.ID == 22)
                    {
                        posEff = enemyView.posCenterHand.transform.position;
                    }
                    else if(enemyView.ID==18||enemyView.ID==20){
                        // IDs 18 and 20 spawn at x 0, eight units above the main camera, not at
                        // the hand.
                        posEff = new Vector3(0, Camera.main.transform.position.y + 8f, 0);
                    }
                    else
                    {
                        posEff = enemyView.posHandSkill.transform.position;
                    }
                    // firePoints stays 0 unless idGroup is 2 and the ID is 18 or 20 (giving 6) or
                    // 22 (giving 4).
                    int firePoints = 0;
                    if (skill.coreSkill.idGroup == 1)
                    {
                        enemyView.gameView.actionSkill.ActionSkillBoss(enemy.id, skill.coreSkill.IndexSkill, posEff, skill.coreSkill.TimeDir, skill.coreSkill.CountAction);
                    }
                    else if(skill.coreSkill.idGroup==2)
                    {
                        if(enemyView.ID==20||enemyView.ID==18){
                            firePoints=6;
                        }else if(enemyView.ID==22){
                            firePoints = 4;
                        }
                    }
                    // Runs for every idGroup, so an idGroup 1 skill triggers both ActionSkillBoss
                    // and ActionSkillBoss_Down.
                    enemyView.gameView.actionSkill.ActionSkillBoss_Down(skill.coreSkill.IndexSkill, skill.coreSkill.TimeDelay, firePoints, posEff);
                    break;
                }
            #endregion

            #region skill_3
            case "attack_3":
                {
                    // Reads the third skill, so lstSkill needs at least three entries.
                    Skill skill = enemy.lstSkill[2];
                  
                    Vector3 posEff;
                    // Each ID branch offsets from posCenterHand, posHandSkill or eff_skill_boss;
                    // unlisted IDs fall through to 1.48 units left of posCenterHand at the same
                    // height.
                    if (enemyView.ID==2||enemyView.ID==11||enemyView.ID==12)
                    {
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x, enemyView.posCenterHand.transform.position.y, 0);
                    }else if(enemyView.ID==5)
                    {
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x-1.6f, enemyView.posCenterHand.transform.position.y + 0.5f, 0);
                    }
                    else if (enemyView.ID == 9)
                    {
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x - 0.4f, enemyView.posCenterHand.transform.position.y + 0.6f, 0);
                    }
                    else if (enemyView.ID == 15)
                    {
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x - 1.48f, enemyView.posCenterHand.transform.position.y - 0.6f, 0);
                    }
                    else if (enemyView.ID == 17 || enemyView.ID == 28)
                    {
                        posEff = new Vector3(enemyView.posHandSkill.transform.position.x - 1.48f, enemyView.posHandSkill.transform.position.y - 0.6f, 0);
                    }
                    else if(enemyView.ID==22)
                    {
                        posEff = enemyView.eff_skill_boss.transform.position;
                    }
                    else if (enemyView.ID == 25)
                    {
                        posEff = new Vector3(enemyView.posHandSkill.transform.position.x + 0.3f, enemyView.posHandSkill.transform.position.y +0.2f, 0);
                    }
                    else if (enemyView.ID == 27)
                    {
                        posEff = new Vector3(enemyView.posHandSkill.transform.position.x - 0.6f, enemyView.posHandSkill.transform.position.y+0.4f, 0);
                    }
                    else
                    {
                        posEff = new Vector3(enemyView.posCenterHand.transform.position.x - 1.48f, enemyView.posCenterHand.transform.position.y, 0);
                    }
                    // Turns off the effects that HandlerSkill's case 2 enabled for these IDs.
                    if (enemyView.ID == 4 || enemyView.ID == 16)
                    {
                        enemyView.posCenterHand.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    if (enemyView.ID == 17 || enemyView.ID == 28)
                    {
                        enemyView.eff_skill_boss.SetActive(false);
                    }
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(3);
                    // idGroup 1 spawns at posEff; idGroup 3 ignores posEff and passes the
                    // posCenterHand and eff_skill_boss positions; any other group spawns nothing
                    // here.
                    if (skill.coreSkill.idGroup == 1)
                    {
                        enemyView.gameView.actionSkill.ActionSkillBoss(enemy.id, skill.coreSkill.IndexSkill, posEff, skill.coreSkill.TimeDir, skill.coreSkill.CountAction);
                    }
                    else if(skill.coreSkill.idGroup == 3)
                    {
                        enemyView.gameView.actionSkill.ActionSkill_BossPoints(skill.coreSkill.IndexSkill, enemyView.posCenterHand.transform.position, enemyView.eff_skill_boss.transform.position);
                }
                    break;
                }
            #endregion

            #region method
            case "to_regenhealth":
                {
                    // The regen effect appears one unit below the enemy and is destroyed after one
                    // second.
                    Vector3 posEffYellow = new Vector3(transform.position.x, transform.position.y - 1, 0);
                    GameObject go = Instantiate(enemyView.gameView.actionSkill.eff_RegenHealth, posEffYellow, Quaternion.identity);
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound(3);
                    Destroy(go, 1f);
                    Skill skill = enemy.lstSkill[0];
                    // The heal amount is the first skill's Dame truncated to int and capped at
                    // healthDefault, e.g. heath 80, healthDefault 100, Dame 30.7 adds 30 to give
                    // 110, which is capped to 100.
                    int healthAdd = (int)skill.coreSkill.Dame;
                    enemyView.heath += healthAdd;
                    if (enemyView.heath >= enemyView.healthDefault)
                    {
                        enemyView.heath = enemyView.healthDefault;
                    }
                    break;
                }
            #endregion
            default:
                break;
        }
    }

    /// <summary>
    /// Moves trans to posDir linearly over 0.3 seconds.
    /// </summary>
    public void MoveNormal(Vector3 posDir)
    {
        enemyView.trans.DOMove(posDir, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
        {
            // A skill that started during the move keeps its animation.
            if (enemyView.isSkill)
                return;
            enemyView.isChange = false;
            // Compares y exactly: ending at lstPosEnemy[0].y picks animation 0, any other height
            // picks animation 1, looped either way.
            enemyView.ChangeAnimation((enemyView.trans.position.y != enemyView.gameView.lstPosEnemy[0].y) ? 1 : 0, true);
        });
    }
}
