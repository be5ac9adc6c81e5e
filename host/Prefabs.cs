/*
 * Creates the fight's prefabs as bare GameObjects and registers each under a Resources path, so
 * that loads by those paths return them. Effects, the damage-text template, the dragon pet and the
 * skill objects come first; heroes and bosses follow, one for each name listed in the datagame
 * JSON. Each builder adds the components, child points, tags and animation events that its
 * prefab's scripts read. Order inside Register matters, because every boss loads the damage-text
 * prefab registered earlier.
 */
using EnergyBarToolkit;
using LitJson;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The prefab files of the fight: heroes, bosses, skills and effects, registered with Resources.
public static class Prefabs
{
    // Made inside Engine.Build so that no script of a prefab is ever woken.
    public static void Register()
    {
        Engine.Build(() =>
        {
            Plain("Pre_Effect/Hit_Normal");
            Plain("Pre_Effect/Hit_Special");
            Plain("Pre_Effect/Hit_Death");
            Plain("Pre_Effect/Hit_Melee");
            Plain("Pre_Effect/Coins");
            Plain("Pre_Effect/RegenHealth");
            Plain("Pre_Effect/TransformKid");
            Plain("Pre_Effect/Coin");
            // The damage text is registered before any enemy, since Enemy loads it by this path.
            GameObject txt = new GameObject("TxtDame");
            Add<Text>(txt);
            Resources.RegisterPrefab("Pre_Effect/TxtDame", txt);
            Pet();
            // Boss skill prefabs 0-2, each with a BossSkill and a circle collider, registered as
            // Pre_Skill/Boss_i.
            for (int i = 0; i < 3; i++)
            {
                GameObject skill = new GameObject("BossSkill_" + i);
                Add<BossSkill>(skill);
                Add<CircleCollider2D>(skill);
                Resources.RegisterPrefab("Pre_Skill/Boss_" + i, skill);
            }
            PlayerSkills();

            // One hero prefab per entry in datagame's character array and one boss per entry in
            // levelEnemy, registered as Pre_Hero/name and Pre_Enemy/name.
            JsonData data = JsonMapper.ToObject(Resources.Load("datagame").ToString());
            for (int i = 0; i < data["character"].Count; i++)
            {
                Hero(data["character"][i]["name"].ToString());
            }
            for (int i = 0; i < data["levelEnemy"].Count; i++)
            {
                Enemy(data["levelEnemy"][i]["name"].ToString());
            }
        });
    }

    static void Plain(string path)
    {
        // The object is named after the part following the first slash, so "Pre_Effect/Hit_Normal"
        // gives "Hit_Normal". A path with no slash keeps its whole name, since IndexOf returns -1
        // and -1 + 1 is 0.
        Resources.RegisterPrefab(path, new GameObject(path.Substring(path.IndexOf('/') + 1)));
    }

    // The hero's skill objects by IndexSkill, tagged as EnemyView.OnCollisionEnter2D reads them:
    // 0 multi, 1 single, 2-4 specials 1-3, 5 melee, 6 transform (never fired, no collider).
    static void PlayerSkills()
    {
        // tags and sizes run parallel by IndexSkill. Special 3 gets a 3 by 3 box, and index 6's
        // size is never read.
        string[] tags = { "player_skillMuti", "player_skillsingle", "player_skillspecial1", "player_skillspecial2", "player_skillspecial3", "player_atkMelee", "Untagged" };
        float[] sizes = { 1f, 1f, 1.5f, 1.5f, 3f, 1.5f, 1f };
        for (int i = 0; i < tags.Length; i++)
        {
            GameObject skill = new GameObject("PlayerSkill_" + i);
            skill.tag = tags[i];
            // Indices 0-5 get colliders; only 0 and 1 get InforDameSkill, and only 1 gets
            // SkillCollisioControl.
            if (i < 6)
            {
                Add<BoxCollider2D>(skill).size = new Vector2(sizes[i], sizes[i]);
            }
            if (i < 2)
            {
                Add<InforDameSkill>(skill);
            }
            if (i == 1)
            {
                Add<SkillCollisioControl>(skill);
            }
            Resources.RegisterPrefab("Pre_Skill/Player_" + i, skill);
        }
    }

    // Boss 19's dragon: attacks three times, two seconds apart, with boss skill 0 (idSkill); its
    // attack clip calls StartSkill half-way, then BackIdle at its end.
    static void Pet()
    {
        GameObject pet = new GameObject("Pet_Dragon");
        PetAction action = Add<PetAction>(pet);
        Set(action, "_timesAttack", 3f);
        Set(action, "_timeRepeatAttack", 2f);
        Set(action, "_timeDestroySkill", 3f);
        // The skill start point sits one unit left of the dragon.
        Set(action, "posStart_Skill", Point(pet.transform, "posStart_Skill", -1f, 0f));
        Animator anim = Add<Animator>(pet);
        anim.DefineState("attack", ("StartSkill", 0.5f), ("BackIdle", 1f));
        Set(action, "anim", anim);
        Set(action, "audioSource", Add<AudioSource>(pet));
        action.str_Idle = "idle";
        action.str_Attack = "attack";
        Resources.RegisterPrefab("Pre_Effect/Pet_Dragon", pet);
    }

    static void Hero(string name)
    {
        GameObject hero = new GameObject(name);
        hero.tag = "Player";
        SkeletonAnimation sk = Add<SkeletonAnimation>(hero);
        // Each call gives the animation's length and the events it raises; skill_2, for example,
        // lasts 0.7 with attack at 0.3 and to_idle at 0.6. The names SpineController receives
        // below must match these.
        sk.DefineAnimation("skill_more", 0.6f, ("attack", 0.2f), ("to_idle", 0.5f));
        sk.DefineAnimation("skill_kame", 0.6f, ("attack", 0.2f), ("to_idle", 0.5f));
        sk.DefineAnimation("skill_2", 0.7f, ("attack", 0.3f), ("to_idle", 0.6f));
        sk.DefineAnimation("skill_3", 0.7f, ("attack", 0.3f), ("to_idle", 0.6f));
        sk.DefineAnimation("skill_4", 0.9f, ("attack", 0.4f), ("to_idle", 0.8f));
        sk.DefineAnimation("atk_1", 0.4f, ("attack", 0.1f), ("to_idle", 0.3f));
        sk.DefineAnimation("atk_2", 0.4f, ("attack", 0.1f), ("to_idle", 0.3f));
        sk.DefineAnimation("atk_3", 0.4f, ("attack", 0.1f), ("to_idle", 0.3f));
        // transform raises only to_idle and no attack event.
        sk.DefineAnimation("transform", 1.1f, ("to_idle", 1f));
        SpineController spine = Add<SpineController>(hero);
        spine.idle = "idle";
        spine.skillMore = "skill_more";
        spine.skillKame = "skill_kame";
        spine.skill2 = "skill_2";
        spine.skill3 = "skill_3";
        spine.skill4 = "skill_4";
        spine.skillMelee_1 = "atk_1";
        spine.skillMelee_2 = "atk_2";
        spine.skillMelee_3 = "atk_3";
        spine.transform = "transform";
        // The hero's hitbox is 1.5 wide and 3 tall.
        CapsuleCollider2D coll = Add<CapsuleCollider2D>(hero);
        coll.size = new Vector2(1.5f, 3f);
        PlayerView view = Add<PlayerView>(hero);
        view.capsulecoll = coll;
        view.handlerPlayer = Add<HandlerPlayer>(hero);
        // Child 0 is the hand (ButtonManager and FormCoins read GetChild(0)).
        view.posCenterHand = Point(hero.transform, "posCenterHand", 0.8f, 0.5f).gameObject;
        // The shield effect sits at the hero's origin and starts inactive.
        view.eff_khienbaove = Point(hero.transform, "eff_khienbaove", 0f, 0f, false).gameObject;
        Resources.RegisterPrefab("Pre_Hero/" + name, hero);
    }

    // A boss: its skill_N animations raise attack_N, then to_idle (HandlerEnemy).
    static void Enemy(string name)
    {
        GameObject enemy = new GameObject(name);
        enemy.tag = "Enemy";
        SkeletonAnimation sk = Add<SkeletonAnimation>(enemy);
        // skill_2 repeats every 0.6 s, so only its last play reaches to_idle.
        sk.DefineAnimation("skill_1", 1f, ("attack_1", 0.3f), ("to_idle", 0.9f));
        sk.DefineAnimation("skill_2", 1f, ("attack_2", 0.3f), ("to_idle", 0.9f));
        sk.DefineAnimation("skill_3", 1f, ("attack_3", 0.3f), ("to_idle", 0.9f));
        // Switched on by GameView (wave 1) or NextWave.
        CapsuleCollider2D coll = Add<CapsuleCollider2D>(enemy);
        coll.size = new Vector2(2f, 3.5f);
        coll.enabled = false;
        EnemyView view = Add<EnemyView>(enemy);
        view.skeleton = sk;
        view.handlerEnemy = Add<HandlerEnemy>(enemy);
        view.aiStates = Add<AIStates>(enemy);
        // The health bar, full; EnemyView finds it on obj_Health.
        view.obj_Health = Point(enemy.transform, "obj_Health", 0f, 2.2f).gameObject;
        Add<EnergyBar>(view.obj_Health).valueCurrent = 100;
        view.pointtxtdameTrans = Point(enemy.transform, "pointtxtdame", 0f, 2.6f);
        view.txtrenderUGUI = Child<TextRenderUGUI>(enemy.transform, "txtrenderUGUI");
        // This load depends on TxtDame being registered earlier in Register.
        view.txtrenderUGUI.txtPrefab = Resources.Load<GameObject>("Pre_Effect/TxtDame");
        // The hand's children 0 and 1 are the skill effects HandlerEnemy switches.
        Transform hand = Point(enemy.transform, "posCenterHand", -1f, 0.5f);
        Point(hand, "eff_hand_0", 0f, 0f, false);
        Point(hand, "eff_hand_1", 0f, 0f, false);
        view.posCenterHand = hand.gameObject;
        view.posHandSkill = Point(enemy.transform, "posHandSkill", -1.5f, 0.5f).gameObject;
        view.eff_Hand_L = Point(enemy.transform, "eff_Hand_L", -1f, 0.3f, false).gameObject;
        view.eff_Hand_R = Point(enemy.transform, "eff_Hand_R", 1f, 0.3f, false).gameObject;
        view.eff_skill_boss = Point(enemy.transform, "eff_skill_boss", -1f, 2.5f, false).gameObject;
        view.pos_Pet = Point(enemy.transform, "pos_Pet", 1.5f, 1.5f);
        Resources.RegisterPrefab("Pre_Enemy/" + name, enemy);
    }

    /// <summary>
    /// Creates a child at local position (x, y, 0), active unless active is passed as false.
    /// </summary>
    static Transform Point(Transform parent, string name, float x, float y, bool active = true)
    {
        Transform t = Obj(name, parent, active).transform;
        t.localPosition = new Vector3(x, y, 0f);
        return t;
    }
}
